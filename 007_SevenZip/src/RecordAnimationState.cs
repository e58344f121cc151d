/// <summary>
/// Record animation steps: show previous, increase, scroll, decrease and end.
/// </summary>
public enum RecordAnimationState
{
	ShowPrevios,

	Increase,

	Scroll,

	Decrease,

	End
}
