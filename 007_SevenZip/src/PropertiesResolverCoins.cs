/// <summary>
/// Static store of coin tunables whose setters clamp to a floor. The combo, per-combo, count and
/// per-coin multipliers are kept at least 1; the multiplier base and per-tap coins are kept at
/// least 0. ResetValues restores those defaults and also runs once at static initialization. It
/// leaves ValueHermesCoinMultiplier and coinMultipler as they are.
/// </summary>
public static class PropertiesResolverCoins
{
    static int valueComboMultiplier = 1;
    public static int ValueMultiplier
    {
        get { return valueComboMultiplier; }
        // No upper bound is applied; setting 0 or -5 stores 1.
        set { valueComboMultiplier = value < 1 ? 1 : value; }
    }

    static float valueHermesCoinMultiplier = 1.0f;
    public static float ValueHermesCoinMultiplier
    {
        get { return valueHermesCoinMultiplier; }
        // Not clamped, so any value, including negative, is stored as given.
        set { valueHermesCoinMultiplier = value; }
    }

    static int valueMultiplierBase = 2;
    public static int ValueMultiplierBase
    {
        get { return valueMultiplierBase; }
        set { valueMultiplierBase = value < 0 ? 0 : value; }
    }

    static int valuePerComboMultiplier = 1;
    public static int ValuePerComboMultiplier
    {
        get { return valuePerComboMultiplier; }
        set { valuePerComboMultiplier = value < 1 ? 1 : value; }
    }

    /// <summary>
    /// Public field without a property, so no clamping applies.
    /// </summary>
    public static float coinMultipler = 0;

    static int valueCoinsCountMultiplier = 1;
    public static int ValueCoinsCountMultiplier
    {
        get { return valueCoinsCountMultiplier; }
        set { valueCoinsCountMultiplier = value < 1 ? 1 : value; }
    }

    static int valueFunGermesCoinsPerTap = 10;
    public static int ValueFunGermesCoinsPerTap
    {
        get { return valueFunGermesCoinsPerTap; }
        set { valueFunGermesCoinsPerTap = value < 0 ? 0 : value; }
    }

    static int valueFunGermesCoinsPerCoin = 1;
    public static int ValueFunGermesCoinsPerCoin
    {
        get { return valueFunGermesCoinsPerCoin; }
        set { valueFunGermesCoinsPerCoin = value < 1 ? 1 : value; }
    }

    #region Static Initialization & Reset
    /// <summary>
    /// Calls ResetValues during static field initialization.
    /// </summary>
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valueFunGermesCoinsPerTap = 10;
        valueFunGermesCoinsPerCoin = 1;

        valueComboMultiplier = 1;
        valueMultiplierBase = 2;
        valuePerComboMultiplier = 1;
        valueCoinsCountMultiplier = 1;
        return 0;
    }
    #endregion
}
