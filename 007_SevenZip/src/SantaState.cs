/// <summary> Состояния Санты. </summary>
public enum SantaState
{
	/// <summary> Летящий и размахивающий Санта. </summary>
	Fly,

	/// <summary> Сражающийся и размахивающий Санта. </summary>
	Fight,

	/// <summary> Сражающийся и расталкивающий Санта. </summary>
	Fall,

	/// <summary> Спрятанный Санта. </summary>
	Hide
}
