/// <summary>
/// Coin magnet values. The magnet works while a magnet helmet or a collected magnet bonus is on;
/// the helmet and the bonus each set their own part.
/// </summary>
public static class PropertiesResolverMagnet
{
    static bool valueUseHelmet = false;
    public static bool ValueUseHelmet
    {
        get { return valueUseHelmet; }
        set { valueUseHelmet = value; }
    }

    static bool valueUseBonus = false;
    public static bool ValueUseBonus
    {
        get { return valueUseBonus; }
        set { valueUseBonus = value; }
    }

    public static bool ValueUseTotal
    {
        get { return valueUseHelmet || valueUseBonus; }
    }

    /// <summary>
    /// Pushes coins away instead of pulling them; nothing turns it on.
    /// </summary>
    public static bool ValueUseAntiMagnet
    {
        get { return false; }
    }

    public static float ValueRadiusTotal
    {
        get { return 6.0f; }
    }

    /// <summary>
    /// Percent added to the active time of the magnet bonus, e.g. 50 makes 10 seconds 15.
    /// </summary>
    static float valueActiveTimeBonusIncreasePersent = 0.0f;
    public static float ValueActiveTimeBonusIncreasePersent
    {
        get { return valueActiveTimeBonusIncreasePersent; }
        set { valueActiveTimeBonusIncreasePersent = value < 0.0f ? 0.0f : value; }
    }

    /// <summary>
    /// Percent added by a helmet to the chance of the magnet bonus showing up.
    /// </summary>
    static int valueViewChanceHelmet = 0;
    public static int ValueViewChanceHelmet
    {
        get { return valueViewChanceHelmet; }
        set { valueViewChanceHelmet = value < 0 ? 0 : value; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valueUseHelmet = false;
        valueUseBonus = false;
        valueActiveTimeBonusIncreasePersent = 0.0f;
        valueViewChanceHelmet = 0;
        return 0;
    }
    #endregion
}
