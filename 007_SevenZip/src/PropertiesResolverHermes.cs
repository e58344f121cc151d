/// <summary>
/// Values of the Hermes chase and battle: the power-ups set the upgrade parts, the helmets the
/// helmet parts.
/// </summary>
public static class PropertiesResolverHermes
{
    /// <summary>
    /// Radius factor of the lightning strike; 0 means the hero has no lightning.
    /// </summary>
    static float valueLightingRadius = 0.0f;
    public static float ValueLightingRadius
    {
        get { return valueLightingRadius; }
        set { valueLightingRadius = value < 0.0f ? 0.0f : value; }
    }

    static float valueHitRadiusIncreasePercent = 0.0f;
    public static float ValueHitRadiusIncreasePercent
    {
        get { return valueHitRadiusIncreasePercent; }
        set { valueHitRadiusIncreasePercent = value < 0.0f ? 0.0f : value; }
    }

    static float valueCulldownDecreasePercent = 0.0f;
    public static float ValueCulldownDecreasePercent
    {
        get { return valueCulldownDecreasePercent; }
        set { valueCulldownDecreasePercent = value < 0.0f ? 0.0f : value > 100.0f ? 100.0f : value; }
    }

    static float valueCatchSpeed = 0.0f;
    public static float ValueCatchSpeed
    {
        get { return valueCatchSpeed; }
        set { valueCatchSpeed = value < 0.0f ? 0.0f : value; }
    }

    /// <summary>
    /// Multiplies the chance of Hermes dropping helmets; 1 without the helmet.
    /// </summary>
    static float valueHelmetsChanceCoefHelmet = 1.0f;
    public static float ValueHelmetsChanceCoefHelmet
    {
        get { return valueHelmetsChanceCoefHelmet; }
        set { valueHelmetsChanceCoefHelmet = value < 0.0f ? 0.0f : value; }
    }

    /// <summary>
    /// Teeth a Hermes hit takes from the hero, and the part of them a helmet holds off.
    /// </summary>
    public static int ValueHermesPower
    {
        get { return 2; }
    }

    static int valuePerseyDeffenceHelmet = 0;
    public static int ValuePerseyDeffenceHelmet
    {
        get { return valuePerseyDeffenceHelmet; }
        // The defence never takes more than a Hermes hit.
        set { valuePerseyDeffenceHelmet = value < 0 ? 0 : value > ValueHermesPower ? ValueHermesPower : value; }
    }

    /// <summary>
    /// Teeth a hero hit takes from Hermes, and what a helmet adds to them.
    /// </summary>
    public static int ValuePerseyPower
    {
        get { return 1; }
    }

    static int valuePerseyPowerHelmet = 0;
    public static int ValuePerseyPowerHelmet
    {
        get { return valuePerseyPowerHelmet; }
        set { valuePerseyPowerHelmet = value < 0 ? 0 : value; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valueLightingRadius = 0.0f;
        valueHitRadiusIncreasePercent = 0.0f;
        valueCulldownDecreasePercent = 0.0f;
        valueCatchSpeed = 0.0f;
        valueHelmetsChanceCoefHelmet = 1.0f;
        valuePerseyDeffenceHelmet = 0;
        valuePerseyPowerHelmet = 0;
        return 0;
    }
    #endregion
}
