/// <summary>
/// ShowUp is 0, so an unset state means showing rather than hiding.
/// </summary>
public enum InterpolationState
{
    /// <summary> Появиться. </summary>
    ShowUp,

    /// <summary> Скрыться. </summary>
    Hide,

    /// <summary> Зациклить бесконечную интерполяцию. </summary>
    Loop,

    End,

    Normal,

    ShowDown,

    HideDown,

    FullVisible
}
