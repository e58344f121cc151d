/// <summary>
/// Result states: None plus coins, combo coins, additional coins, distance and stamp.
/// </summary>
public enum GameResultState
{
    None,

    Coins,

    ComboCoins,

    AdditionalCoins,

    Distance,

    Stamp
}
