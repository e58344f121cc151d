/// <summary>
/// The result screen's state before the player has settled on a revival: nothing shown.
/// </summary>
public static class RevivalSolutionState
{
	public const ResultScreenState NONE = ResultScreenState.Hide;
}
