/// <summary>
/// Leaderboard social buttons with fixed values: Facebook 0 and GC 1.
/// </summary>
public enum LeaderboardSocialButtonType
{
    Facebook = 0,

    GC = 1
}
