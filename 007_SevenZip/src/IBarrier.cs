/// <summary> Препятствие. </summary>
public interface IBarrier
{
	/// <summary> Упасть на землю. </summary>
	void FallOnGround();
}
