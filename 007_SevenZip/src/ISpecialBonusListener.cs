/// <summary> Интерфейс для специальных бонусов. </summary>
public interface ISpecialBonusListener
{
    /// <summary> Реакция на коллекционирование. </summary>
    void OnCollect();
}
