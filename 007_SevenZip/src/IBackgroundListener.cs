/// <summary> Интерфейс для события о смещении игрока. </summary>
public interface IBackgroundListener 
{
	/// <summary>
	/// Named after the interface, so it cannot clash with other listener methods on one class.
	/// </summary>
	void IBackgroundListenerEvent(BackgroundType bgType, BackgroundEvent bgEvent);
}
