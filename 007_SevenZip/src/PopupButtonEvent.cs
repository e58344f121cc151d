/// <summary>
/// Popup button input events: None as the default, then down, up and click.
/// </summary>
public enum PopupButtonEvent
{
    None,

    Down,

    Up,

    Click
}
