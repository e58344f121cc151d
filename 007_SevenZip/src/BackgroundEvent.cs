/// <summary>
/// What happened to a background: put up afresh for a run (Initilized, before its Showed), shown, or hidden.
/// </summary>
public enum BackgroundEvent
{
	Initilized,
	Showed,
	Hided,
}
