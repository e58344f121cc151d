/// <summary> Интерфейс для объектов, представляющих из себя животное. </summary>
public interface ISheep
{
	/// <summary> Садится на спину какого-либо препятствия. </summary>
	void Ride();

	/// <summary> Бежим. </summary>
    void Run();

	/// <summary> Прыгаем. </summary>
    void Jump();

	/// <summary> Умираем. </summary>
    void Die();

	/// <summary> Свалились. </summary>
    void LandGround();
}
