/// <summary>
/// States of the daily reward bag: closed, open or animating.
/// </summary>
public enum DailyRewardBagState
{
	Close,
	Open,
	Animate
}
