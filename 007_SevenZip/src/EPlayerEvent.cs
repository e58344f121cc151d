/// <summary> Перечисление событий игрока. </summary>
public enum EPlayerEvent
{
    /// <summary>
    /// The default value is LevitationEnd (0), not a neutral event.
    /// </summary>
    LevitationEnd,
    LevitationStart,
    LevitationNoCloak,
    JumpHard,
    Fly,
    DamageRun,
    DamageJump,
	LostSheep,
    Fluttering
}
