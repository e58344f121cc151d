/// <summary>
/// Client's link to the daily rewards, apart so that the client builds before they do.
/// </summary>
public partial class Client
{
	partial void CheckDailyRewards(long lastDate, int lastDay, long serverTime)
	{
		DailyRewards.Check(lastDate, lastDay, serverTime);
	}
}
