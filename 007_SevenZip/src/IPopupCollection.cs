/// <summary> Интерфейс определения класса, содержащего префабы окон.  </summary>
public interface IPopupCollection
{
    /// <summary> Получить массив префабов данного типа. </summary>
    T[] GetPopupPrefabArray<T>() where T : Popup;

    /// <summary> Добавить всплывающее окно на сцену. </summary>
    /// <param name="popup"> Префаб всплывающего окна. </param>
    /// <returns> Индекс окна. </returns>
    int ShowPopup(Popup popup);
}
