/// <summary> Интерфейс для объектов, представляющих из себя бонусы. </summary>
public interface IBonus
{
    /// <summary> Начать активность бонуса. </summary>
    void ActivateBonus();

    /// <summary> Вызывается в момент завершения активности бонуса. </summary>
    void OnDeactivate();

    /// <summary> Удар о землю. </summary>
    void Pulse();

    /// <summary> Приравнивает текущий масштаб к его первоначальному до пульсации значению. </summary>
    void SetNormalScale();

    /// <summary> Метод цикла обновления. </summary>
    void OnUpdate();
}
