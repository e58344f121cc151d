/// <summary> Интерфейс для оповещения о создании нового ансамбля сцены. </summary>
public interface IBackgroundStageListener
{
	/// <summary>
	/// Receives the newly created stage; uses the same interface-named method pattern as other
	/// listeners.
	/// </summary>
	void IBackgroundStageListenerEvent(BackgroundStage bgStage);
}
