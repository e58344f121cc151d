/// <summary>
/// The hero's speed and run values. The speed multiplier is 1 when nothing raises it; a speed
/// helmet sets its part and the run reads the total.
/// </summary>
public static class PropertiesResolverPlayer
{
    static float valueSpeedMultiplierHelmet = 1.0f;
    public static float ValueSpeedMultiplierHelmet
    {
        get { return valueSpeedMultiplierHelmet; }
        set { valueSpeedMultiplierHelmet = value < 1.0f ? 1.0f : value; }
    }

    /// <summary>
    /// The multiplier the hero's velocity is computed with.
    /// </summary>
    public static float ValueSpeedMultiplier
    {
        get { return valueSpeedMultiplierHelmet; }
    }

    static float valueAdditionalVelocityHappySheep = 0.0f;
    public static float ValueAdditionalVelocityHappySheep
    {
        get { return valueAdditionalVelocityHappySheep; }
        set { valueAdditionalVelocityHappySheep = value < 0.0f ? 0.0f : value; }
    }

    /// <summary>
    /// Added to the top velocity; only the happy sheep ride adds to it.
    /// </summary>
    public static float ValueAdditionalVelocity
    {
        get { return valueAdditionalVelocityHappySheep; }
    }

    /// <summary>
    /// While enabled, runners near the hero panic and run faster; nothing enables it.
    /// </summary>
    public static bool ValueCrazyEnable
    {
        get { return false; }
    }

    public static float ValueCrazyRunnerDistance
    {
        get { return 10.0f; }
    }

    public static float ValueCrazyRunnerVelocity
    {
        get { return 3.0f; }
    }

    /// <summary>
    /// Upward push of the mid-air flutter; 0 means the hero cannot flutter.
    /// </summary>
    public static float ValueFlutterImpulse
    {
        get { return 0.0f; }
    }

    public static float ValueFlutterCulldown
    {
        get { return 0.0f; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valueSpeedMultiplierHelmet = 1.0f;
        valueAdditionalVelocityHappySheep = 0.0f;
        return 0;
    }
    #endregion
}
