/// <summary>
/// Player revival phases: revive started, then revived.
/// </summary>
public enum PlayerRevivalEvent
{
    ReviveStarted,
    Revived
}
