/// <summary>
/// Result-screen states by the names the market and shop code compare RSManager.CurState with.
/// </summary>
public static class RSState
{
	/// <summary>
	/// The run is over and its results card is up.
	/// </summary>
	public const ResultScreenState GAME_OVER = ResultScreenState.ShowResultScreen;

	public const ResultScreenState DeathScreen = ResultScreenState.ShowResultScreen;
}
