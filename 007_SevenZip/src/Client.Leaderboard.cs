/// <summary>
/// Client's link to the leaderboard panel, apart so that the client builds before the panel does.
/// </summary>
public partial class Client
{
	partial void ShowLeaderboard()
	{
		if (LeaderboardManager.Instance != null)
			LeaderboardManager.Instance.ShowLeaderboard();
	}
}
