/// <summary>
/// Start is 0; both members start a slow scaling, and MidStart starts a larger one.
/// </summary>
public enum MenuBackAnimState
{
	/// <summary> Запуск медленного масштабирования. </summary>
	Start,

	/// <summary> Запуск увеличенного медленного масштабирования. </summary>
	MidStart
}
