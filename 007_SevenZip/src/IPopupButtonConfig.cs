/// <summary>
/// Button ids are strings; listeners get the same id back in IPopupButtonEvent.
/// </summary>
public interface IPopupButtonConfig
{
	/// <summary> Вернуть ID кнопки. </summary>
    string GetButtonId();
}
