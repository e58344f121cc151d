using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the bonuses. A bonus waits in the run (NONE) until the hero collects it; then it is
/// Activated: its visual flies to its place on the screen and its effect lasts its active time,
/// pulsing in the last seconds. When the time is up it is deactivated (FlyOut): the effect stops,
/// the visual flies away and the bonus goes back to the storage.
/// </summary>
public class Bonus : PlayObject
{
	public enum States
	{
		NONE,
		Activated,
		FlyOut
	}

	/// <summary>
	/// Stretches the active time of every bonus; a helmet raises it.
	/// </summary>
	public static float bonusTimeMultiplier = 1.0f;

	private static readonly List<Bonus> activeBonuses = new List<Bonus>();

	/// <summary>
	/// In its last seconds the bonus beats: a quarter of a second big, a quarter normal.
	/// </summary>
	private const float PULSE_BEAT = 0.25f;

	[SerializeField]
	private string keyName = "_obstacles/bonusCoin";
	[SerializeField]
	private float activeTime = 10f;
	[SerializeField]
	private float pulseTime = 3f;
	[SerializeField]
	private float timeBeforeDeavtivateAnimation = 0f;

	private readonly List<IBonus> listeners = new List<IBonus>();

	private Cmp_BonusVisual visual;
	private States state;
	private float timeLeft;
	private bool pulsed;

	public bool CanCollect { get; set; }

	public States State
	{
		get { return state; }
	}

	public Cmp_BonusVisual Visual
	{
		get { return visual; }
	}

	public float TimeBeforeDeavtivateAnimation
	{
		get { return timeBeforeDeavtivateAnimation; }
	}

	/// <summary>
	/// How long the effect lasts from the collection.
	/// </summary>
	protected virtual float ActiveTime
	{
		get { return activeTime * bonusTimeMultiplier; }
	}

	public override string GetKeyName()
	{
		return keyName;
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			visual = GetComponentInChildren<Cmp_BonusVisual>();
			foreach (Cmp_BonusCollision collision in GetComponentsInChildren<Cmp_BonusCollision>())
			{
				collision.Parent = this;
			}
		}

		// The components add themselves again on every initialize.
		listeners.Clear();

		state = States.NONE;
		CanCollect = true;
		timeLeft = 0f;
		pulsed = false;
	}

	public void AddListener(IBonus listener)
	{
		if (!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}

	/// <summary>
	/// The hero took the bonus: its effect starts, once.
	/// </summary>
	public virtual void OnCollected()
	{
		if (state != States.NONE)
		{
			return;
		}

		state = States.Activated;
		CanCollect = false;
		timeLeft = ActiveTime;
		activeBonuses.Add(this);

		StartEffect();

		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].ActivateBonus();
		}
	}

	/// <summary>
	/// What the bonus does while it is active, and the end of it.
	/// </summary>
	protected virtual void StartEffect()
	{
	}

	protected virtual void StopEffect()
	{
	}

	/// <summary>
	/// Ends the activity: the effect stops and the visual flies away.
	/// </summary>
	protected void FlyOut()
	{
		if (state != States.Activated)
		{
			return;
		}

		state = States.FlyOut;
		activeBonuses.Remove(this);

		StopEffect();

		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].SetNormalScale();
			listeners[i].OnDeactivate();
		}
	}

	/// <summary>
	/// The bonus is done with: it goes back to the storage, its effect stopped.
	/// </summary>
	public void DestroyThis()
	{
		FlyOut();

		if (gameObject.active)
		{
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
		}
	}

	public override void Deactivate()
	{
		base.Deactivate();

		// Taken away while active, e.g. when the storage clears the run.
		if (state == States.Activated)
		{
			activeBonuses.Remove(this);
			StopEffect();
		}
		state = States.NONE;
	}

	/// <summary>
	/// Ends every active bonus; without the animation they go back to the storage at once.
	/// </summary>
	public static void ForceDeactivate(bool animate)
	{
		foreach (Bonus bonus in new List<Bonus>(activeBonuses))
		{
			if (animate)
			{
				bonus.FlyOut();
			}
			else
			{
				bonus.DestroyThis();
			}
		}
	}

	protected virtual void Update()
	{
		if (state == States.Activated)
		{
			timeLeft -= Time.deltaTime;

			if (timeLeft <= 0f)
			{
				FlyOut();
			}
			else if (timeLeft <= pulseTime)
			{
				bool big = (int)(timeLeft / PULSE_BEAT) % 2 == 0;
				if (big != pulsed)
				{
					pulsed = big;
					for (int i = 0; i < listeners.Count; i++)
					{
						if (big)
						{
							listeners[i].Pulse();
						}
						else
						{
							listeners[i].SetNormalScale();
						}
					}
				}
			}
		}

		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].OnUpdate();
		}
	}
}
