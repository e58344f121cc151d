/// <summary> Интерфейс для Диаманетовой Плиты. </summary>
public interface IPowerLifter
{
	/// <summary> Реагировать на смерть игрока. </summary>
	void Die();

	/// <summary> Остановиться. </summary>
	void Stay();
}
