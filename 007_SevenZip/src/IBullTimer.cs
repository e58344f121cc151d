/// <summary> Таймер, высвечивающийся после пробития быкомена насквозь. </summary>
public interface IBullTimer
{
	/// <summary>
	/// TickTime receives whole seconds as an int, so the caller rounds any fractional time.
	/// </summary>
	void TickTime(int seconds);
	void Hide();
}
