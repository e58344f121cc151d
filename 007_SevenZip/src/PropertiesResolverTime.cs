/// <summary>
/// Time bonus values.
/// </summary>
public static class PropertiesResolverTime
{
    /// <summary>
    /// Percent added by a helmet to the chance of the time bonus showing up.
    /// </summary>
    static int valueViewChanceHelmet = 0;
    public static int ValueViewChanceHelmet
    {
        get { return valueViewChanceHelmet; }
        set { valueViewChanceHelmet = value < 0 ? 0 : value; }
    }

    /// <summary>
    /// Percent added to the active time of the time bonus, e.g. 50 makes 10 seconds 15.
    /// </summary>
    static float valueActiveTimeBonusIncreasePersent = 0.0f;
    public static float ValueActiveTimeBonusIncreasePersent
    {
        get { return valueActiveTimeBonusIncreasePersent; }
        set { valueActiveTimeBonusIncreasePersent = value < 0.0f ? 0.0f : value; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valueViewChanceHelmet = 0;
        valueActiveTimeBonusIncreasePersent = 0.0f;
        return 0;
    }
    #endregion
}
