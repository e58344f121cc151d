/// <summary>
/// Receives battle events from Cmp_BattleGermesGame with an untyped data payload.
/// </summary>
public interface IBattleGermesListener
{
    void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data);
}
