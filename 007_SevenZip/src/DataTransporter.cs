using System.Collections.Generic;

/// <summary>
/// Data handed from one scene to the next: static, so it lasts across scene loads but not between
/// runs of the game.
/// </summary>
public static class DataTransporter
{
	private static Dictionary<DataTransKey, object> data = new Dictionary<DataTransKey, object>();

	public static void SetData(DataTransKey key, object value)
	{
		data[key] = value;
	}

	/// <summary>
	/// False, with the default value, when nothing of type T was set under the key.
	/// </summary>
	public static bool TryGetData<T>(DataTransKey key, out T value)
	{
		object stored;
		if (data.TryGetValue(key, out stored) && stored is T)
		{
			value = (T)stored;
			return true;
		}
		value = default(T);
		return false;
	}

	public static T GetData<T>(DataTransKey key)
	{
		T value;
		TryGetData(key, out value);
		return value;
	}
}
