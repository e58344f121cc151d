/// <summary>
/// Static holder for bull distance-scale modifiers, each clamped to 0..1. The ValueDistanceScale
/// getter returns the helmet value plus the base value. That total is recomputed only when
/// ValueDistanceScale is set, so the helmet value should be set first; example: helmet 0.3, then
/// scale 0.5, reads 0.8.
/// </summary>
public static class PropertiesResolverBull
{
    static float valueDistanceScaleHelmet = 0.0f;
    public static float ValueDistanceScaleHelmet
    {
        get { return valueDistanceScaleHelmet; }
        set { valueDistanceScaleHelmet = value < 0.0f ? 0.0f : value > 1.0f ? 1.0f : value; }
    }

    static float valueDistanceScale = 0.0f;
    public static float ValueDistanceScale
    {
        get { return valueDistanceScaleTotal; }
        set
        {
            valueDistanceScale = value < 0.0f ? 0.0f : value > 1.0f ? 1.0f : value;
            valueDistanceScaleTotal = valueDistanceScaleHelmet + valueDistanceScale;
        }
    }

    static float valueDistanceScaleTotal = 0.0f;

    #region Static Initialization & Reset
    /// <summary>
    /// Runs ResetValues as part of static field initialization.
    /// </summary>
    static int _init = ResetValues();

    public static int ResetValues()
    {
        valueDistanceScaleHelmet = 0.0f;
        valueDistanceScale = 0.0f;
        valueDistanceScaleTotal = 0.0f;
        return 0;
    }
    #endregion
}
