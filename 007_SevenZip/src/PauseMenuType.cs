/// <summary>
/// Pause menu views: missions or leaderboard, valued 0 and 1.
/// </summary>
public enum PauseMenuType
{
	Missions,

	Leaderboard
}
