/// <summary>
/// Prices at the market before a run: the pirate helmet gives a discount.
/// </summary>
public static class PropertiesResolverStartMarket
{
    /// <summary>
    /// Multiplies the prices: 0.8 takes a fifth off.
    /// </summary>
    static float valueDiscountMultiplier = 1.0f;
    public static float ValueDiscountMultiplier
    {
        get { return valueDiscountMultiplier; }
        set { valueDiscountMultiplier = value < 0.0f ? 0.0f : value > 1.0f ? 1.0f : value; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valueDiscountMultiplier = 1.0f;
        return 0;
    }
    #endregion
}
