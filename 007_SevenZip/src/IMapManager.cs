/// <summary> Интерфейс для ввода Loader'ом префабов на карту. </summary>
public interface IMapManager
{
    /// <summary> Запуск появления на экране. </summary>
    void MapShow();

    /// <summary> Проверка и добавление нового префаба. </summary>
    /// <param name="mapItem"> Новый префаб. </param>
    /// <returns> Если true - успешное добавление префаба, иначе - префаб был удален. </returns>
    bool SubmitMapItemPrefab(MapItem mapItem);
}
