/// <summary> Относительное положение Гермеса и овечки Санты. </summary>
public enum SantaHermesSheepPos
{
	/// <summary>
	/// Values are -1 and 1, so default(SantaHermesSheepPos) is 0 and names no member.
	/// </summary>
	Down = -1,

	Up = 1
}
