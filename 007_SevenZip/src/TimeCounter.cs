using UnityEngine;

/// <summary>
/// The run's clock: counts game time in milliseconds while enabled. It starts disabled; the hero's
/// start enables it and the level's win disables it.
/// </summary>
public class TimeCounter : MonoBehaviour
{
	private static TimeCounter instance;

	private float milliseconds;

	public static TimeCounter Instance
	{
		get { return instance; }
	}

	public long GameMilliseconds
	{
		get { return (long)milliseconds; }
	}

	private void Awake()
	{
		instance = this;
		enabled = false;
	}

	private void Update()
	{
		milliseconds += Time.deltaTime * 1000f;
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
