using UnityEngine;

/// <summary>
/// The run's meter multiplier: how many meters one unit of the hero's way counts for. Each sheep
/// thrown into Hermes raises it a step, up to a top; a new run starts again from 1.
/// </summary>
public class MultiplierManager : MonoBehaviour, IMainThread
{
	private const float START_MULTIPLIER = 1f;
	private const float HIT_STEP = 0.1f;
	private const float MAX_MULTIPLIER = 3f;

	private static float localMultiplier = START_MULTIPLIER;

	public static float LocalMultiplier
	{
		get { return localMultiplier; }
	}

	public static void HermesHit(int hits)
	{
		localMultiplier = Mathf.Min(MAX_MULTIPLIER, localMultiplier + hits * HIT_STEP);
	}

	void Start()
	{
		MainThread.GetInstance().AddListener(this);
	}

	public void LevelStart()
	{
		localMultiplier = START_MULTIPLIER;
	}

	public void LevelEnd()
	{
	}

	public void PlayerDeath()
	{
	}

	public void PlayerFinish()
	{
	}

	public void PlayerDeathStart()
	{
	}
}
