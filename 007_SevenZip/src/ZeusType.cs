/// <summary>
/// Casual is 0, so an unset value reads as the ordinary Zeus.
/// </summary>
public enum ZeusType
{
	/// <summary> Обычный Зевс. </summary>
	Casual,

	/// <summary> Злой Зевс. </summary>
	Angry,

	/// <summary> Молния Зевса. </summary>
	Lightnig
}
