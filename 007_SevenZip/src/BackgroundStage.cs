/// <summary>
/// Which background of the run is on: the first, the one after the first switch, the one after the second.
/// </summary>
public enum BackgroundStage
{
	FIRST,
	SECOND,
	THIRD,
}
