/// <summary> Интерфейс для видения поведения мухи при овце. </summary>
public interface ISheepFly
{
    /// <summary> Стать свободной мухой. </summary>
    void Free();

    /// <summary> Упасть на землю. </summary>
    void LandGround();

    /// <summary> Начать падение вниз. </summary>
    void StartFall();
}
