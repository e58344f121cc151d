using UnityEngine;

/// <summary>
/// Marks where the hero starts the run; objects placed ahead of the start are measured from here.
/// </summary>
public class PlayerSpawner : MonoBehaviour
{
	private static PlayerSpawner instance;

	public static PlayerSpawner Instance
	{
		get { return instance; }
	}

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
