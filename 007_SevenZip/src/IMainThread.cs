/// <summary>
/// Callbacks for level start and end and for player death or finish.
/// </summary>
public interface IMainThread
{
    void LevelStart();
    void LevelEnd();
    void PlayerDeath();
    void PlayerFinish();
    void PlayerDeathStart();
}
