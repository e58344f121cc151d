/*
 * Tracks the chase that builds up behind the player, as shared static state. Overtaking runners
 * join a queue and are spread out at growing distances. They raise a star count, and listeners
 * hear start, end, add and remove events. When the queue reaches Hades.PursuitStars, the runners
 * are sent away and a Hades object is spawned. LevelStart must run at the start of each level: it
 * resets the state and registers with the battle game, while Clear also drops every listener.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PursuitController
{
	public enum EventType
	{
		PursuitStart,
		PursuitEnd,
		RunnerAdd,
		RunnerRemove,
		PerseyHeadRotate,
		HadesShowed,
		HadesSetAggressive
	}

	public interface Listener
	{
		void Listen(EventType type, int runnersCount);
	}

	const int maxOvertakeRunners = 5; 
	const float minTargetDistance = 3f;
	const float deltaTargetDistance = 2f;
	
	class BattleGermesListener: IBattleGermesListener
	{
		public void BattleGermesEvent (Cmp_BattleGermesGame.BattleEvent battleEvent, object data) {
			switch(battleEvent) {
				case Cmp_BattleGermesGame.BattleEvent.Steady:
					break;
			}
		}
	}

	private static BattleGermesListener battleGermesListener = new BattleGermesListener();
	private static bool enabled = false;
	private static bool notAliveSound = false;
	private static List<Listener> listeners = new List<Listener>();
	private static List<OvertakeRunner> oRunners = new List<OvertakeRunner>(maxOvertakeRunners);
	private static void SendEvent(EventType type)
	{
		// Walks backward so that RemoveAt on a null entry does not shift any index still to be
		// visited.
		for (var i = listeners.Count - 1; i >= 0; --i)
		{
			if (listeners[i] != null)
				listeners[i].Listen(type, oRunners.Count);
			else
				listeners.RemoveAt(i);
		}
	}

	public static void SendEventHadesAggressive()
	{
		ReversePerseyHead(0.8f);
		SendEvent(EventType.HadesSetAggressive);
	}

	public static void SendEventHadesShowed()
	{
		ReversePerseyHead(2f);
		SendEvent(EventType.HadesShowed);
	}

	public static bool Enabled
	{
		get
		{
			return enabled;
		}
		set
		{
			if (enabled != value)
			{
				// Assigns the new value and branches on it; since it differs from the old value,
				// exactly one of start or end fires.
				if (enabled = value)
				{
					notAliveSound = true;
					SendEvent(EventType.PursuitStart);
				}
				else
				{
					// Ending the pursuit also hides Hades.
					Hades.Instance.Hide();
					SendEvent(EventType.PursuitEnd);
				}
			}
		}
	}
	public static bool CanSayNotAlive
	{
		get
		{
			return notAliveSound;
		}
		set
		{
			notAliveSound = value;
		}
	}

	public static void AddListener(Listener listener)
	{
		if (!listeners.Contains(listener))
			listeners.Add(listener);
	}
	public static void RemoveListener(Listener listener)
	{
		listeners.Remove(listener);
	}

	public static void Clear()
	{
		enabled = notAliveSound = false;
		listeners.Clear();
		oRunners.Clear();
	}
	
	public static void LevelStart()
	{
		// Writes the fields directly rather than through Enabled, so a reset at level start sends
		// no PursuitEnd event.
		enabled = notAliveSound = false;
		oRunners.Clear();

		__stars = 0;

		if (Hades.Instance != null && Hades.Instance.IsShowed)
		{
			// A Hades still shown from before stays only on the INFERNO background. There the
			// pursuit restarts with its aggression reset; elsewhere it is hidden.
			if (BackgroundController.Instance.CurrentBG == BackgroundType.INFERNO)
			{
				Enabled = true;
				Hades.Instance.ResetAggressive();
			}
			else
				Hades.Instance.Hide();
		}
		
		Cmp_BattleGermesGame.Instance.AddListener(battleGermesListener);
	}
	
	public static bool CanAddOvertakeRunner
	{
		get
		{
			// Blocked while Hades is shown, and once the queue holds PursuitStars runners.
			return oRunners.Count < Hades.PursuitStars && !Hades.Instance.IsShowed;
		}
	}
	
	private static void HeadReverseEvent()
	{
	}
	
	private static int __stars = 0;
	public static int Stars {
		get {
			// While Hades is shown, the full PursuitStars value is reported instead of the stored
			// count.
			return (Hades.Instance != null && Hades.Instance.IsShowed) ? 
				Hades.PursuitStars : __stars;
		}
	}
	
	/// <summary>
	/// Clamps the total to PursuitStars and returns the previous count; with 5 allowed and 4 held,
	/// AddStar(3) stores 5 and returns 4.
	/// </summary>
	public static int AddStar(int stars)
	{
		var old = __stars;
		__stars = MathUtil.Min(__stars + stars, Hades.PursuitStars);
		return old;
	}
	
	public static void AddOvertakeRunner(OvertakeRunner runner)
	{		
		oRunners.Add(runner);
		__stars = MathUtil.Max(__stars, oRunners.Count);
		runner.StartOvertake();
		// Slot n targets n*2+3, so the first runner aims for 5 and the second for 7.
		runner.SetTargetX(oRunners.Count * deltaTargetDistance + minTargetDistance);
		
		// Only the first runner flips the flag and sends PursuitStart.
		Enabled = true;
		
		SendEvent(EventType.RunnerAdd);
		ReversePerseyHead(1.25f, 1.1f);

		// RunnerAdd has already gone out with the full count before the queue is emptied and Hades
		// is spawned 7 units up.
		if (oRunners.Count == Hades.PursuitStars) {
			ClearOvertakeRunners();
			PlayObjectStorage.GetInstance().CreatePlayObjectByName("_minigame/Hades", Vector3.up * 7f, Quaternion.identity, null, false);
			return;
		}
	}
	public static void ReversePerseyHead(float delay, float delayBefore = 0f)
	{
		if (PlayerEmotionManager.GetCurrentEmotion() != PlayerEmotions.ANGRY)
			Cmp_PlayerHeadModel.ReverseHead(delay, delayBefore, HeadReverseEvent);
	}
	
	public static void DelOvertakeRunner(OvertakeRunner runner)
	{
		oRunners.Remove(runner);
		// Stars drop to the remaining runner count, even if AddStar had raised them higher.
		__stars = oRunners.Count;

		for (int i = 0; i < oRunners.Count; i++) {
			// Closes the gaps: the runner at index i moves to slot (i+1)*2+3.
			oRunners[i].SetTargetX((i + 1) * deltaTargetDistance + minTargetDistance);
		}
		
		// The pursuit ends only when no runners remain and Hades is not shown.
		if (oRunners.Count < 1 && !Hades.Instance.IsShowed)
		{
			Enabled = false;
		}
		
		SendEvent(EventType.RunnerRemove);
	}
	
	/// <summary>
	/// Moves the runner to the back of the queue and re-targets everyone; with even odds, the head
	/// turns unless the player is angry.
	/// </summary>
	public static void ToBackOvertakeRunner(OvertakeRunner runner)
	{
		if (oRunners.Contains(runner))
		{
			oRunners.Remove(runner);
			oRunners.Add(runner);
			for (int i = 0; i < oRunners.Count; i++) {
				oRunners[i].SetTargetX((i + 1) * deltaTargetDistance + minTargetDistance);
			}
			if (UnityEngine.Random.value > 0.5f && PlayerEmotionManager.GetCurrentEmotion() != PlayerEmotions.ANGRY)
				Cmp_PlayerHeadModel.ReverseHead(0.8f, 0f, HeadReverseEvent);
		}
	}
	
	/// <summary>
	/// Sends no event and leaves Enabled unchanged.
	/// </summary>
	public static void ClearOvertakeRunners()
	{
		for (int i = 0; i < oRunners.Count; i++)
		{
			oRunners[i].GoAway();
		}
		oRunners.Clear();
		__stars = 0;
	}

	public static float PursuitWeight
	{
		get
		{
			// Without Hades, the weight is the runner share of PursuitStars capped at 1; 2 of 5
			// gives 0.4.
			return Hades.Instance.IsShowed ? 
				Hades.CameraOffset :
				MathUtil.Min(1f, (float)oRunners.Count / (float)Hades.PursuitStars);
		}
	}
}
