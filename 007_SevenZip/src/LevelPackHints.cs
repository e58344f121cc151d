/// <summary>
/// Numbered by position: RunnerDeath is 0 and CowthrowerFly, the last, is 16; the trailing comma is
/// legal.
/// </summary>
public enum LevelPackHints
{
    RunnerDeath,

    RunnerJump,

    BarrierDeath,

    BarrierJump,

    BarrierLevitation,

    SheepDeath,

    SheepDust,

    SheepRide,

    PowerlifterDeath,

    PowerlifterJump,

    /// <summary> Подкалывающие. </summary>
    PullersDeath,

    /// <summary> Подкалывающие центр. </summary>
    PullersJumpCenter,

    /// <summary> Подкалывающие боки. </summary>
    PullersJumpSide,

    /// <summary> Подкалывающие мегакоин. </summary>
    PullersMegacoin,

    CowthrowerDeath,

    CowthrowerJump,

    CowthrowerFly,
}
