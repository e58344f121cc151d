/// <summary>
/// The backgrounds a run goes through; NONE before the first one is shown.
/// </summary>
public enum BackgroundType
{
	NONE,
	STADION,
	FROZEN,
	INFERNO,
}
