/// <summary>
/// Hide is 0, so the presents start hidden when the value is unset.
/// </summary>
public enum SantaPresentsState
{
	/// <summary> Спрятанные подарки. </summary>
	Hide,

	/// <summary> Просыпавшиеся подарки. </summary>
	Fall
}
