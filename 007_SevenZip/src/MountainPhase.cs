/// <summary>
/// Hide is 0, so the default phase has both hands and body hidden.
/// </summary>
public enum MountainPhase
{
	/// <summary> Спрятанные руки и туловище. </summary>
	Hide,

	/// <summary> Спрятанные руки. </summary>
	Body,

	/// <summary> Ни в чем вещем не спрятанные. </summary>
	HeadHand
}
