/// <summary>
/// Direction of a difference: up, down, or no difference at all.
/// </summary>
public enum DifType
{
    Up,

    Down,

    NoDif
}
