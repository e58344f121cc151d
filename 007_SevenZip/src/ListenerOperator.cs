using System.Collections.Generic;

/// <summary>
/// Keeps the listeners of one event type and sends each event to all of them, in the order they
/// were added. A listener is kept once however often it is added.
/// </summary>
public class ListenerOperator<T>
{
	private readonly List<IListener<T>> listeners = new List<IListener<T>>();

	public void AddListener(IListener<T> listener)
	{
		if (!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}

	public void RemoveListener(IListener<T> listener)
	{
		listeners.Remove(listener);
	}

	/// <summary>
	/// Sent to the listeners present when it starts, so a listener may add or remove listeners
	/// from inside its handler.
	/// </summary>
	public void SendEvent(T eventType)
	{
		foreach (IListener<T> listener in listeners.ToArray())
		{
			listener.Event(eventType);
		}
	}

	public void Clear()
	{
		listeners.Clear();
	}
}
