/// <summary> Бегун. </summary>
public interface IRunner
{
	/// <summary> Бежать. </summary>
	void Run();

	/// <summary> Прыгнуть. </summary>
	void Jump();

	/// <summary> Умереть. </summary>
	void Die();

	/// <summary> Свалиться. </summary>
	void LandGround();

	/// <summary> Упасть на землю. </summary>
	void FallOnGround();
}
