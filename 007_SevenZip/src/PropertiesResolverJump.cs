/// <summary>
/// Jump values: the winged sandals power-up adds jump power and hold time, on foot and on a sheep.
/// </summary>
public static class PropertiesResolverJump
{
    static float valuePowerSandals = 0.0f;
    public static float ValuePowerSandals
    {
        get { return valuePowerSandals; }
        set { valuePowerSandals = value < 0.0f ? 0.0f : value; }
    }

    /// <summary>
    /// Added to the jump speed: with 2 a jump of 20 starts at 22.
    /// </summary>
    public static float ValuePowerTotal
    {
        get { return valuePowerSandals; }
    }

    /// <summary>
    /// Seconds added to the time a held jump keeps rising.
    /// </summary>
    static float valueTimeMaxJump = 0.0f;
    public static float ValueTimeMaxJump
    {
        get { return valueTimeMaxJump; }
        set { valueTimeMaxJump = value < 0.0f ? 0.0f : value; }
    }

    public static float ValueTimeMaxJumpSheep
    {
        get { return valueTimeMaxJump; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valuePowerSandals = 0.0f;
        valueTimeMaxJump = 0.0f;
        return 0;
    }
    #endregion
}
