/// <summary>
/// The result screen's state while the game is being played: nothing shown.
/// </summary>
public static class RSCommonState
{
	public const ResultScreenState Play = ResultScreenState.Hide;
}
