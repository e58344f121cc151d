using System.Collections.Generic;

/// <summary>
/// The hero's emotion, shared by everything that shows or voices it. The hero's head sets it from how the run goes;
/// listeners hear of each change. The game unlocks it at the start of a level, at a win, at the hero's death and
/// when Hermes leaves.
/// </summary>
public static class PlayerEmotionManager
{
	/// <summary> Hears each change of the hero's emotion. </summary>
	public interface IListener
	{
		void OnChangeEmotion(PlayerEmotions emotion, PlayerEmotions prev);
	}

	private static PlayerEmotions currentEmotion = PlayerEmotions.HAPPY;
	private static readonly List<IListener> listeners = new List<IListener>();

	/// <summary>
	/// A locked emotion keeps the hero's face: heads then only record what the hero does.
	/// </summary>
	public static bool IsEmotionLocked { get; private set; }

	public static PlayerEmotions GetCurrentEmotion()
	{
		return currentEmotion;
	}

	public static void AddListener(IListener listener)
	{
		if (!listeners.Contains(listener))
			listeners.Add(listener);
	}

	/// <summary>
	/// Changes the emotion and tells the listeners; an emotion that is locked or already current stays as it is.
	/// Listeners whose objects are gone are dropped.
	/// </summary>
	public static void SetEmotion(PlayerEmotions emotion)
	{
		if (IsEmotionLocked || emotion == currentEmotion)
			return;

		PlayerEmotions prev = currentEmotion;
		currentEmotion = emotion;

		listeners.RemoveAll(l => l is UnityEngine.Object && !(UnityEngine.Object)l);
		foreach (IListener listener in listeners.ToArray())
			listener.OnChangeEmotion(emotion, prev);
	}

	public static void UnLockEmotion()
	{
		IsEmotionLocked = false;
	}
}
