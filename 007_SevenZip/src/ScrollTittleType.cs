/// <summary>
/// Scroll title kinds: coins, hearth and three cow variants.
/// </summary>
public enum ScrollTittleType
{
	Coins,

	Hearth,

	Cow1,

	Cow2,

	Cow3,
}
