public interface IPlayerSheepRider
{
	/// <summary>
	/// Run and Jump mirror IPlayer, and CollisionWith below takes the same tag and down-jump flag.
	/// </summary>
	void Run();

	/// <summary>
	/// Перевод
	/// из состояния Run в состояние Jump,
	/// а так же
	/// ив состояния Fall в состояние Jump.
	/// </summary>
	void Jump();

	void Die();

	void LandGround();

	void ChangeToPlayer();

	void InHole();
	
	/// <summary> Столкнувшись с объектом. </summary>
	/// <param name="tag"> Тэг объекта. </param>
	/// <param name="isJumpDown"> Произошел ли быстрый прыжок вниз перед столкновением? </param>
	void CollisionWith(string tag, bool isJumpDown);
}
