/// <summary>
/// The Hermes battle's state while the player plays it, by the name the sheep controller checks it
/// with.
/// </summary>
public static class GameState
{
	public const Cmp_BattleGermesGame.State PLAYER_PLAY = Cmp_BattleGermesGame.State.PLAYER_PLAY;
}
