/// <summary>
/// Sheep ride values: the rider's lives, the speed a sheep adds, and how the happy sheep and the
/// Hermes chase behave with a rider.
/// </summary>
public static class PropertiesResolverSheepRider
{
    /// <summary>
    /// Hits a sheep rider takes before falling off; the last one throws him off.
    /// </summary>
    public static int SheepRiderLifes
    {
        get { return 1; }
    }

    /// <summary>
    /// Added to the hero's velocity while he rides a sheep.
    /// </summary>
    public static float SheepAdditionalVelocity
    {
        get { return 0.0f; }
    }

    /// <summary>
    /// Multiplies the delay before the happy sheep slams down.
    /// </summary>
    public static float HappySheepAccelerationCoef
    {
        get { return 1.0f; }
    }

    /// <summary>
    /// Multiplies the speed the happy sheep gains.
    /// </summary>
    public static float HappySheepAccelerationMultiplier
    {
        get { return 1.0f; }
    }

    /// <summary>
    /// Multiplies the speed Hermes flies with while the hero rides a sheep.
    /// </summary>
    public static float HermesOvertakeMultiplier
    {
        get { return 1.0f; }
    }
}
