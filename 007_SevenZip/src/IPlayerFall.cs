/// <summary> Интерфейс состояния свободного падения для игрока. </summary>
public interface IPlayerFall
{
    /// <summary>
    /// Four independent callbacks; nothing here enforces the order in which they are called.
    /// </summary>
    void MoveStart();

    void MoveEnd();

    void LandGround();

    void End();
}
