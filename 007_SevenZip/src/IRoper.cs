/// <summary> Веревочный человек. </summary>
public interface IRoper
{
	/// <summary> Изменить размер. </summary>
	void ChangeScale();

	/// <summary> Начать двигаться. </summary>
	void StartMove();

	/// <summary> Умереть. </summary>
	void Dead();
}
