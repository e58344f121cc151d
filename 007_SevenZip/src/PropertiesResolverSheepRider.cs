/// <summary>
/// Sheep ride values: the rider's lives, the speed a sheep adds, and how the happy sheep and the
/// Hermes chase behave with a rider.
/// </summary>
public static class PropertiesResolverSheepRider
{
    /// <summary>
    /// Hits a sheep rider takes before falling off; the last one throws him off.
    /// </summary>
    static int sheepRiderLifes = 1;
    public static int SheepRiderLifes
    {
        get { return sheepRiderLifes; }
        set { sheepRiderLifes = value < 1 ? 1 : value; }
    }

    /// <summary>
    /// Added to the hero's velocity while he rides a sheep.
    /// </summary>
    static float sheepAdditionalVelocity = 0.0f;
    public static float SheepAdditionalVelocity
    {
        get { return sheepAdditionalVelocity; }
        set { sheepAdditionalVelocity = value < 0.0f ? 0.0f : value; }
    }

    /// <summary>
    /// Multiplies the delay before the happy sheep slams down.
    /// </summary>
    static float happySheepAccelerationCoef = 1.0f;
    public static float HappySheepAccelerationCoef
    {
        get { return happySheepAccelerationCoef; }
        set { happySheepAccelerationCoef = value < 0.0f ? 0.0f : value; }
    }

    /// <summary>
    /// Multiplies the speed the happy sheep gains.
    /// </summary>
    static float happySheepAccelerationMultiplier = 1.0f;
    public static float HappySheepAccelerationMultiplier
    {
        get { return happySheepAccelerationMultiplier; }
        set { happySheepAccelerationMultiplier = value < 0.0f ? 0.0f : value; }
    }

    /// <summary>
    /// Multiplies the speed Hermes flies with while the hero rides a sheep.
    /// </summary>
    static float hermesOvertakeMultiplier = 1.0f;
    public static float HermesOvertakeMultiplier
    {
        get { return hermesOvertakeMultiplier; }
        set { hermesOvertakeMultiplier = value < 0.0f ? 0.0f : value; }
    }

    #region Static Initialization & Reset
    static int _init = ResetValues();

    public static int ResetValues()
    {
        sheepRiderLifes = 1;
        sheepAdditionalVelocity = 0.0f;
        happySheepAccelerationCoef = 1.0f;
        happySheepAccelerationMultiplier = 1.0f;
        hermesOvertakeMultiplier = 1.0f;
        return 0;
    }
    #endregion
}
