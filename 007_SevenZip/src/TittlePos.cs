/// <summary>
/// Left is 0 and is the default, anchored at the lower-left edge.
/// </summary>
public enum TittlePos
{
    /// <summary> По левой нижней границе.</summary>
    Left,

    /// <summary> По левой верхней границе. </summary>
    LeftTop,

    /// <summary> По середине.</summary>
    Center
}
