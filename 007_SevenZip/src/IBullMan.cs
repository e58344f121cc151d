/// <summary> Гигантское быкоподобное препятствие. </summary>
public interface IBullMan
{
	/// <summary>
	/// Two commands with no return value, so callers get no confirmation that either took effect.
	/// </summary>
	void Die();
	void MakeAngry();
}
