/// <summary>
/// Thief power-up values: the weights of what a robbed object drops, and the coin burst it gives.
/// The weights are relative, so only their ratio counts.
/// </summary>
public static class PropertiesResolverThief
{
    static int valueChanceDropBonusNothing = 20;
    public static int ValueChanceDropBonusNothing
    {
        get { return valueChanceDropBonusNothing; }
        set { valueChanceDropBonusNothing = value < 0 ? 0 : value; }
    }

    static int valueChanceDropBonusMagnet = 20;
    public static int ValueChanceDropBonusMagnet
    {
        get { return valueChanceDropBonusMagnet; }
        set { valueChanceDropBonusMagnet = value < 0 ? 0 : value; }
    }

    static int valueChanceDropBonusShield = 20;
    public static int ValueChanceDropBonusShield
    {
        get { return valueChanceDropBonusShield; }
        set { valueChanceDropBonusShield = value < 0 ? 0 : value; }
    }

    static int valueChanceDropBonusHeart = 10;
    public static int ValueChanceDropBonusHeart
    {
        get { return valueChanceDropBonusHeart; }
        set { valueChanceDropBonusHeart = value < 0 ? 0 : value; }
    }

    static int valueChanceDropBonusCoins = 30;
    public static int ValueChanceDropBonusCoins
    {
        get { return valueChanceDropBonusCoins; }
        set { valueChanceDropBonusCoins = value < 0 ? 0 : value; }
    }

    /// <summary>
    /// Coins shown flying to the panel in one burst, and the coins each of them adds.
    /// </summary>
    static int valueDropCoinsCountVisual = 10;
    public static int ValueDropCoinsCountVisual
    {
        get { return valueDropCoinsCountVisual; }
        set { valueDropCoinsCountVisual = value < 0 ? 0 : value; }
    }

    static int valueAddCoinsPerCoin = 1;
    public static int ValueAddCoinsPerCoin
    {
        get { return valueAddCoinsPerCoin; }
        set { valueAddCoinsPerCoin = value < 0 ? 0 : value; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valueChanceDropBonusNothing = 20;
        valueChanceDropBonusMagnet = 20;
        valueChanceDropBonusShield = 20;
        valueChanceDropBonusHeart = 10;
        valueChanceDropBonusCoins = 30;
        valueDropCoinsCountVisual = 10;
        valueAddCoinsPerCoin = 1;
        return 0;
    }
    #endregion
}
