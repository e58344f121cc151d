/// <summary>
/// Generic listener that receives one event value of type T.
/// </summary>
public interface IListener<T>
{
	void Event(T eventType);
}
