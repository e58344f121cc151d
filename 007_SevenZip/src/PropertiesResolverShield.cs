/// <summary>
/// Shield bonus values.
/// </summary>
public static class PropertiesResolverShield
{
    /// <summary>
    /// Percent added by a helmet to the chance of the shield bonus showing up.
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
        valueViewChanceHelmet = 0;
        return 0;
    }
    #endregion
}
