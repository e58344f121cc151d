/// <summary>
/// Dialog kinds, with None first so a default value means none.
/// </summary>
public enum DialogType
{
    None,

    FirstReally,

    SecondReally
}
