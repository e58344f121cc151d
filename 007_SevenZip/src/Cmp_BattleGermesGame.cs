using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Hermes battle, played once Hermes is caught in the run; its listeners show and voice what
/// happens. GameReady sends Ready, and after readyTime the countdown Steady, SteadySheep and
/// SheepsOut (three, two, one) and then Fight come countdownTime apart. In the fight Hermes sends
/// henchmen at the hero one at a time, henchmanDelay after the fight starts or the last one is gone
/// (SheepArrived). A tap within a henchman's radius strikes it (SheepTap): the hero attacks
/// (AttakStart, Attak) and Hermes loses the hero's power in teeth; the hero's lightning recharges
/// for tapCooldown seconds after every tap, and a tap beside the henchman is a miss (SheepMiss).
/// A henchman not struck within its attack time hits the hero (DamageStart, Damage), who loses
/// Hermes's power in teeth less what his helmet holds off. Hermes out of teeth is a Win (the win
/// that makes finalBattleNumber won battles is the final one), the hero out of teeth a Lose. The
/// battle visual then plays the finishing blows or kicks; its final hit ends the battle (Over),
/// after the final scene for the final battle, and the hero is dropped back into the run.
/// </summary>
public class Cmp_BattleGermesGame : ComponentBase, IAnimEventListener
{
	/// <summary>
	/// What a listener gets as data: the tap's viewport point for SheepTap and SheepMiss, Hermes's
	/// share of teeth left before the hit (a float) for AttakStart, the teeth taken (an int) for
	/// Attak and Damage, and the result (Win, Final or Lose as an int) for FinalBattleWinAnim and
	/// Over; null for the others.
	/// </summary>
	public enum BattleEvent
	{
		NONE,
		Ready,
		Steady,
		SteadySheep,
		SheepsOut,
		Fight,
		SheepArrived,
		SheepTap,
		SheepMiss,
		SheepTapEnd,
		AttakStart,
		Attak,
		DamageStart,
		Damage,
		Kick,
		Win,
		Lose,
		PreFinalHit,
		Final,
		FinalBattleWinAnim,
		Over
	}

	/// <summary>
	/// Which henchmen Hermes sends: devil sheep, or devil amours.
	/// </summary>
	public enum BattleType
	{
		Sheep,
		Amour
	}

	/// <summary>
	/// NONE while there is no battle, READY during the countdown, PLAYER_PLAY while the hero fights
	/// and FINISH while the finishing blows play.
	/// </summary>
	public enum State
	{
		NONE,
		READY,
		PLAYER_PLAY,
		FINISH
	}

	private enum Phase
	{
		Ready,
		Steady,
		SteadySheep,
		SheepsOut,
		WaitHenchman,
		HenchmanAttack,
		Finish
	}

	[SerializeField]
	private BattleType battleType;
	[SerializeField]
	private Cmp_BattleVisual battleVisual;
	[SerializeField]
	private Cmp_BattleLifeBar lifeBar;

	/// <summary>
	/// Teeth of the hero and of Hermes at the start of a battle.
	/// </summary>
	[SerializeField]
	private int perseyLifes = 6;
	[SerializeField]
	private int germesLifes = 10;

	[SerializeField]
	private float readyTime = 1.5f;
	[SerializeField]
	private float countdownTime = 1f;
	[SerializeField]
	private float henchmanDelay = 1f;
	/// <summary>
	/// The part of the screen, in viewport coordinates, where henchmen arrive.
	/// </summary>
	[SerializeField]
	private Rect henchmanArea = new Rect(0.55f, 0.3f, 0.35f, 0.5f);
	[SerializeField]
	private float tapCooldown = 0.3f;

	/// <summary>
	/// Coins Hermes lets go at each hit, before the Hermes coin multiplier.
	/// </summary>
	[SerializeField]
	private int coinsPerHit = 10;
	[SerializeField]
	private int winHitCount = 3;
	[SerializeField]
	private int loseKickCount = 3;
	/// <summary>
	/// The won battle that is the final one: with 3, the third win of a run.
	/// </summary>
	[SerializeField]
	private int finalBattleNumber = 3;

	private static Cmp_BattleGermesGame instance;
	private static BattleType type;

	private List<IBattleGermesListener> listeners = new List<IBattleGermesListener>();

	private Phase phase;
	private float phaseTime;
	private float tapCooldownLeft;
	private bool isTapping;
	private int perseyLifesLeft;
	private int germesLifesLeft;
	private BattleEvent result;

	public static Cmp_BattleGermesGame Instance
	{
		get { return instance; }
	}

	public static BattleType Type
	{
		get { return type; }
	}

	public State curState { get; private set; }

	/// <summary>
	/// Battles won in this run.
	/// </summary>
	public int battleCount { get; private set; }

	/// <summary>
	/// The henchman on screen, or null.
	/// </summary>
	public BattleHenchman CurrentHenchman { get; private set; }

	private void Awake()
	{
		instance = this;
		type = battleType;
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			battleVisual.AddListener(this);
		}
		curState = State.NONE;
		CurrentHenchman = null;
	}

	public override void Deactivate()
	{
		curState = State.NONE;
		CurrentHenchman = null;
	}

	public void AddListener(IBattleGermesListener listener)
	{
		if (!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}

	public void RemoveListener(IBattleGermesListener listener)
	{
		listeners.Remove(listener);
	}

	/// <summary>
	/// Starts the battle; the battle object calls it when the storage hands it out.
	/// </summary>
	public void GameReady()
	{
		perseyLifesLeft = perseyLifes;
		germesLifesLeft = germesLifes;
		result = BattleEvent.NONE;
		tapCooldownLeft = 0f;
		isTapping = false;

		curState = State.READY;
		lifeBar.SetTooth(perseyLifes, germesLifes);
		SetPhase(Phase.Ready, readyTime);
		SendEvent(BattleEvent.Ready, null);
	}

	private void Update()
	{
		if (curState == State.NONE)
		{
			return;
		}

		float dt = Time.deltaTime;
		phaseTime -= dt;
		tapCooldownLeft -= dt;

		switch (phase)
		{
			case Phase.Ready:
				if (phaseTime <= 0f)
				{
					SetPhase(Phase.Steady, countdownTime);
					SendEvent(BattleEvent.Steady, null);
				}
				break;
			case Phase.Steady:
				if (phaseTime <= 0f)
				{
					SetPhase(Phase.SteadySheep, countdownTime);
					SendEvent(BattleEvent.SteadySheep, null);
				}
				break;
			case Phase.SteadySheep:
				if (phaseTime <= 0f)
				{
					SetPhase(Phase.SheepsOut, countdownTime);
					SendEvent(BattleEvent.SheepsOut, null);
				}
				break;
			case Phase.SheepsOut:
				if (phaseTime <= 0f)
				{
					curState = State.PLAYER_PLAY;
					SetPhase(Phase.WaitHenchman, henchmanDelay);
					SendEvent(BattleEvent.Fight, null);
				}
				break;
			case Phase.WaitHenchman:
				if (phaseTime <= 0f)
				{
					HenchmanArrive();
				}
				break;
			case Phase.HenchmanAttack:
				UpdateTap();
				// A tap may have struck the henchman this frame.
				if (phase == Phase.HenchmanAttack && phaseTime <= 0f)
				{
					HenchmanHitsPersey();
				}
				break;
		}

		if (isTapping && Input.GetMouseButtonUp(0))
		{
			isTapping = false;
			SendEvent(BattleEvent.SheepTapEnd, null);
		}
	}

	private void SetPhase(Phase newPhase, float time)
	{
		phase = newPhase;
		phaseTime = time;
	}

	private void UpdateTap()
	{
		if (!Input.GetMouseButtonDown(0) || tapCooldownLeft > 0f)
		{
			return;
		}
		// The cooldown upgrade takes its percent off: 0.3 s with 50 percent gives 0.15 s.
		tapCooldownLeft = tapCooldown * (1f - PropertiesResolverHermes.ValueCulldownDecreasePercent * 0.01f);
		isTapping = true;

		Camera cm = Camera.mainCamera;
		Vector3 screenPos = Input.mousePosition;
		Vector3 viewportPos = cm.ScreenToViewportPoint(screenPos);

		if (IsHenchmanStruck(cm.ScreenToWorldPoint(screenPos)))
		{
			// Sent while the henchman is still current: the lightning aims its side bolts by its
			// radius.
			SendEvent(BattleEvent.SheepTap, viewportPos);
			PerseyHitsGermes();
		}
		else
		{
			SendEvent(BattleEvent.SheepMiss, viewportPos);
		}
	}

	/// <summary>
	/// The bolt strikes where the tap is; with the lightning radius upgrade two side bolts also
	/// strike, one radius × ValueLightingRadius above the tap and one as far to its left (as
	/// Cmp_BattleTap draws them), and any of them within the henchman's radius strikes it.
	/// </summary>
	private bool IsHenchmanStruck(Vector3 tapWorldPos)
	{
		Vector2 henchmanPos = CurrentHenchman.PlayTransform.position;
		Vector2 tapPos = tapWorldPos;
		float radius = CurrentHenchman.Radius;

		if (MathUtil.Distance(tapPos, henchmanPos) <= radius)
		{
			return true;
		}

		if (PropertiesResolverHermes.ValueLightingRadius > 0)
		{
			float sideBolt = radius * PropertiesResolverHermes.ValueLightingRadius;
			if (MathUtil.Distance(tapPos + new Vector2(0, sideBolt), henchmanPos) <= radius ||
				MathUtil.Distance(tapPos + new Vector2(-sideBolt, 0), henchmanPos) <= radius)
			{
				return true;
			}
		}
		return false;
	}

	private void HenchmanArrive()
	{
		Camera cm = Camera.mainCamera;
		Vector3 viewportPos = new Vector3(UnityEngine.Random.Range(henchmanArea.xMin, henchmanArea.xMax),
			UnityEngine.Random.Range(henchmanArea.yMin, henchmanArea.yMax), 0f);
		Vector3 pos = cm.ViewportToWorldPoint(viewportPos);
		pos.z = transform.position.z;

		string keyName = Constants.KEY_NAME_BATTLE_GERMES_DEVILSHEEP;
		if (type == BattleType.Amour)
		{
			keyName = Constants.KEY_NAME_BATTLE_GERMES_AMOUR;
		}
		CurrentHenchman = (BattleHenchman)PlayObjectStorage.GetInstance().CreatePlayObjectByName(keyName, pos, Quaternion.identity, null, false);

		SetPhase(Phase.HenchmanAttack, CurrentHenchman.AttackTime);
		SendEvent(BattleEvent.SheepArrived, null);
	}

	private void HenchmanLeave()
	{
		PlayObjectStorage.GetInstance().DeactivatePlayObject(CurrentHenchman);
		CurrentHenchman = null;
	}

	private void PerseyHitsGermes()
	{
		HenchmanLeave();

		int damage = PropertiesResolverHermes.ValuePerseyPower + PropertiesResolverHermes.ValuePerseyPowerHelmet;
		SendEvent(BattleEvent.AttakStart, (float)germesLifesLeft / germesLifes);
		germesLifesLeft -= damage;
		SendEvent(BattleEvent.Attak, damage);
		battleVisual.BurstCoints(Germes.CalculateMultipliedCoin(coinsPerHit));

		if (germesLifesLeft <= 0)
		{
			Win();
		}
		else
		{
			SetPhase(Phase.WaitHenchman, henchmanDelay);
		}
	}

	private void HenchmanHitsPersey()
	{
		HenchmanLeave();

		int damage = PropertiesResolverHermes.ValueHermesPower - PropertiesResolverHermes.ValuePerseyDeffenceHelmet;
		SendEvent(BattleEvent.DamageStart, null);
		perseyLifesLeft -= damage;
		SendEvent(BattleEvent.Damage, damage);

		if (perseyLifesLeft <= 0)
		{
			Lose();
		}
		else
		{
			SetPhase(Phase.WaitHenchman, henchmanDelay);
		}
	}

	private void Win()
	{
		curState = State.FINISH;
		SetPhase(Phase.Finish, 0f);
		battleCount++;
		result = battleCount >= finalBattleNumber ? BattleEvent.Final : BattleEvent.Win;

		SendEvent(BattleEvent.Win, null);
		battleVisual.SetWinHitSequance(winHitCount, result == BattleEvent.Final);
	}

	private void Lose()
	{
		curState = State.FINISH;
		SetPhase(Phase.Finish, 0f);
		result = BattleEvent.Lose;

		SendEvent(BattleEvent.Lose, null);
		battleVisual.SetLoseHitSequance(loseKickCount);
	}

	private void Over()
	{
		curState = State.NONE;
		SendEvent(BattleEvent.Over, (int)result);

		// The hero is dropped back into the run where the battle model lets him go.
		Vector3 dropPoint = battleVisual.GetPerseyDropPoint().position;
		PlayObjectStorage.GetInstance().CreatePlayObjectByName(PlayStorageKeys.PLAYER, dropPoint, Quaternion.identity, null, false);
		PlayObjectStorage.GetInstance().DeactivatePlayObject(playObject);
	}

	/// <summary>
	/// Listeners added or removed by a listener take effect from the next event.
	/// </summary>
	private void SendEvent(BattleEvent battleEvent, object data)
	{
		IBattleGermesListener[] current = listeners.ToArray();
		for (int i = 0; i < current.Length; i++)
		{
			current[i].BattleGermesEvent(battleEvent, data);
		}
	}

	#region IAnimEventListener implementation

	/// <summary>
	/// The battle visual's events: Hermes's kicks, and the end of the finishing blows.
	/// </summary>
	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
		switch (eventName)
		{
			case Cmp_BattleVisualGermes.ANIM_EVENT_KICK:
			case Cmp_BattleVisualGermes.ANIM_EVENT_SEQUENCEKICK:
				SendEvent(BattleEvent.Kick, null);
				break;
			case Cmp_BattleVisual.ANIM_EVENT_PREFINALHIT:
				if (curState == State.FINISH)
				{
					SendEvent(BattleEvent.PreFinalHit, null);
				}
				break;
			case Cmp_BattleVisual.ANIM_EVENT_FINALHIT:
				if (curState == State.FINISH)
				{
					SendEvent(BattleEvent.FinalBattleWinAnim, (int)result);
					if (result == BattleEvent.Final)
					{
						SendEvent(BattleEvent.Final, null);
						battleVisual.PlayFinalScene();
					}
					else
					{
						Over();
					}
				}
				break;
			case Cmp_BattleVisual.ANIM_BATTLE_FINALSCENE_NAME:
				if (curState == State.FINISH && result == BattleEvent.Final)
				{
					Over();
				}
				break;
		}
	}

	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
	}

	#endregion
}
