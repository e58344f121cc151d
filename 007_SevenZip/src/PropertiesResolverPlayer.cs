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
    /// While enabled, runners near the hero panic and run faster.
    /// </summary>
    public static bool ValueCrazyEnable { get; set; }

    static float valueCrazyRunnerDistance = 10.0f;
    public static float ValueCrazyRunnerDistance
    {
        get { return valueCrazyRunnerDistance; }
        // Runners divide by it, so it stays above zero.
        set { valueCrazyRunnerDistance = value < 0.1f ? 0.1f : value; }
    }

    static float valueCrazyRunnerVelocity = 3.0f;
    public static float ValueCrazyRunnerVelocity
    {
        get { return valueCrazyRunnerVelocity; }
        set { valueCrazyRunnerVelocity = value < 0.0f ? 0.0f : value; }
    }

    /// <summary>
    /// Upward push of the mid-air flutter; 0 means the hero cannot flutter.
    /// </summary>
    static float valueFlutterImpulse = 0.0f;
    public static float ValueFlutterImpulse
    {
        get { return valueFlutterImpulse; }
        set { valueFlutterImpulse = value < 0.0f ? 0.0f : value; }
    }

    static float valueFlutterCulldown = 0.0f;
    public static float ValueFlutterCulldown
    {
        get { return valueFlutterCulldown; }
        set { valueFlutterCulldown = value < 0.0f ? 0.0f : value; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valueSpeedMultiplierHelmet = 1.0f;
        valueAdditionalVelocityHappySheep = 0.0f;
        ValueCrazyEnable = false;
        valueCrazyRunnerDistance = 10.0f;
        valueCrazyRunnerVelocity = 3.0f;
        valueFlutterImpulse = 0.0f;
        valueFlutterCulldown = 0.0f;
        return 0;
    }
    #endregion
}
