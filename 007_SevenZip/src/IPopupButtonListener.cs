/// <summary>
/// Return false for ids this listener does not handle, so the event counts as unhandled.
/// </summary>
public interface IPopupButtonListener
{
	/// <summary> Обработчик события кнопки. </summary>
	/// <param name="popupButtonEvent"> Тип события кнопки. </param>
	/// <param name="popupButtonId"> Id события кнопки. </param>
	/// <returns> Если false - обработка кнопки не была выполнена. </returns>
    bool IPopupButtonEvent(PopupButtonEvent popupButtonEvent, string popupButtonId);
}
