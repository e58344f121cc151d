/// <summary>
/// Names three quotient modes for content: dynamic, minimum and fixed.
/// </summary>
public enum ContentQuotientType
{
    Dynamic,

    Minimum,

    Fixed
}
