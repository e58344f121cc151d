/// <summary> Интерфейс для различных типов игроков. </summary>
public interface IPlayer
{
    /// <summary>
    /// Created takes no arguments; the remaining members react to running, jumping, dying and
    /// collisions.
    /// </summary>
    void Created();

    /// <summary> Активировать звуки бега. </summary>
    void Run();

    /// <summary> Активировать звуки прыжка. </summary>
    void Jump();

    /// <summary> Активировать звуки смерти. </summary>
    void Die();
	
	/// <summary> Умереть от. </summary>
	/// <param name="killer"> Убийца. </param>
	void DieOf(PlayObject killer);

	/// <summary> Активировать звуки приземления. </summary>
	void LandGround();

	/// <summary> Активировать звуки активации левитации. </summary>
	void Levitation();

	/// <summary> Столкновение с каким-либо объектом. </summary>
	/// <param name="tag"> Тэг объекта, с которым столкнулся игрок. </param>
	/// <param name="isJumpDown"> Совершил ли игрок резкий прыжок вниз перед столкновением? </param>
	void CollisionWith(string tag, bool isJumpDown);

	void Invulnerable(float time);

	/// <summary>
	/// obj is untyped and its contents depend on plEvent, so implementers cast per event.
	/// </summary>
	void PlayerEvent(EPlayerEvent plEvent, object obj);

	void InHole();
}
