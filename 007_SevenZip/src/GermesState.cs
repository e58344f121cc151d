/// <summary>
/// States reported for Germes, NONE first, covering visibility, flight, teasing and hits.
/// </summary>
public enum GermesState
{
	NONE,

	ShowUpDistanceRecalcualted,

	Enabled,
	Disabled,

	FlyAway,
	CatchFly,

	TeaseIn,
	RunAway,
	TeaseAway,

	IcarusAway,
	Beaten,

	Hidden,

	Distance,
	SheepHit
}
