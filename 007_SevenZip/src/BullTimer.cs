using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The countdown shown after the bull-man was jumped on: when it runs out a bull flies in from
/// behind the hero, at riding height.
/// </summary>
public class BullTimer : PlayObject
{
	/// <summary>
	/// The bull starts this far behind the hero and this high above the ground, where a rider sits.
	/// </summary>
	private const float BULL_BEHIND = 8f;
	private const float BULL_HEIGHT = 5f;

	[SerializeField]
	private int seconds = 3;

	private readonly List<IBullTimer> listeners = new List<IBullTimer>();

	private PlayObjectStorage storage;
	private float timeLeft;
	private int shownSeconds;

	public override string GetKeyName()
	{
		return "_other/BullTimer";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			storage = PlayObjectStorage.GetInstance();
		}

		// The components add themselves again on every initialize.
		listeners.Clear();

		timeLeft = seconds;
		shownSeconds = seconds + 1;
	}

	public void AddListener(IBullTimer listener)
	{
		if (!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}

	/// <summary>
	/// Where a new bull for the hero starts: behind him, at riding height.
	/// </summary>
	public static Vector3 GetNewBullPosition()
	{
		Vector3 pos = GameInfo.GetInstance().Player.PlayTransform.position;
		pos.x -= BULL_BEHIND;
		pos.y = Ground.GetInstance().GetHeighGround() + BULL_HEIGHT;
		pos.z = 0f;
		return pos;
	}

	private void Update()
	{
		timeLeft -= Time.deltaTime;

		// Each whole second left is told once, counting down to 1.
		int left = Mathf.CeilToInt(timeLeft);
		if (left < shownSeconds && left > 0)
		{
			shownSeconds = left;
			for (int i = 0; i < listeners.Count; i++)
			{
				listeners[i].TickTime(left);
			}
		}

		if (timeLeft <= 0f)
		{
			for (int i = 0; i < listeners.Count; i++)
			{
				listeners[i].Hide();
			}

			if (GameInfo.GetInstance().Player != null)
			{
				storage.CreatePlayObjectByName(Constants.KEY_NAME_BULL, GetNewBullPosition(), Quaternion.identity, null);
			}
			storage.DeactivatePlayObject(this);
		}
	}
}
