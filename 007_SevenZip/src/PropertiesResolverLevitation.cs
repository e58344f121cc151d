/// <summary>
/// Gliding values. A helmet adds to the glide power (slower fall), the sandals power-up speeds up
/// the cape chase; a sheep rider gets no helmet glide.
/// </summary>
public static class PropertiesResolverLevitation
{
    static float valuePowerHelmet = 0.0f;
    public static float ValuePowerHelmet
    {
        get { return valuePowerHelmet; }
        set { valuePowerHelmet = value < 0.0f ? 0.0f : value; }
    }

    public static bool ValueIsPlayerSheepRider { get; set; }

    /// <summary>
    /// Added to the glide fall speed: 0.96 turns a fall of -2.5 into -1.54.
    /// </summary>
    public static float ValuePowerTotal
    {
        get { return ValueIsPlayerSheepRider ? 0.0f : valuePowerHelmet; }
    }

    /// <summary>
    /// How much sooner the cape comes and how much faster the hero catches it: 0.25 takes a
    /// quarter off the waiting time and adds a quarter to the catching speed.
    /// </summary>
    static float valueViewCloakSpeedPowerUpSandals = 0.0f;
    public static float ValueViewCloakSpeedPowerUpSandals
    {
        get { return valueViewCloakSpeedPowerUpSandals; }
        set { valueViewCloakSpeedPowerUpSandals = value < 0.0f ? 0.0f : value; }
    }

    public static float ValueViewCloakSpeedTotal
    {
        get { return valueViewCloakSpeedPowerUpSandals; }
    }

    public static float ValueViewInScreenCloakSpeedTotal
    {
        get { return valueViewCloakSpeedPowerUpSandals; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valuePowerHelmet = 0.0f;
        ValueIsPlayerSheepRider = false;
        valueViewCloakSpeedPowerUpSandals = 0.0f;
        return 0;
    }
    #endregion
}
