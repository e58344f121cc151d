/*
 * Animates the floating battle model. Each frame, Update bobs and tilts the transform along a sine
 * and cosine path, whose speed and size come from a multiplier plus a decaying hit offset, and it
 * times out a temporary arrow fixed to the hit target. Initialize(true) wires the animation
 * events, caches named anchor points and subscribes to the parent's Cmp_BattleGermesGame, while
 * every Initialize call resets the motion state. Selected ModelSheme animation events are relayed
 * to listeners added with AddListener, and battle events record curEvent and can stop the motion.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Cmp_BattleVisual : ComponentBase, IAnimEventListener, IBattleGermesListener {
	/// <summary>
	/// Battle bobs with an eased extra tilt, FinalScene eases the bob and tilt to zero, and Stop
	/// holds both at zero.
	/// </summary>
	protected enum FlyMode {
		Battle,
		FinalScene,
		Stop
	}

	private const string MODEL_BATTLE_NAME = "BattleModel";
	public const string ANIM_BATTLE_IDLE_NAME = "idle";
	protected const string ANIM_BATTLE_DAMAGE_NAME = "damage";
	public const string ANIM_BATTLE_FINALSCENE_NAME = "finalScene";
	
	public const string ANIM_EVENT_FINAL_SCENE_STARTED = "started";
	public const string ANIM_EVENT_PREFINALHIT = "preFinalHit";
	public const string ANIM_EVENT_DAMAGE = "dmg";
	public const string ANIM_EVENT_FINALHIT = "finalHit";

	[SerializeField]
	private float sinMultiPlayerMax = 4.5f;
	[SerializeField]
	private float sinMultiPlayerMin = 2f;
	[SerializeField]
	private AnimationCurve degreeLerp;
	[SerializeField]
	protected ModelSheme m_battle;
	[SerializeField]
	protected Cmp_BattleCameraSticker battleCamera;
	[SerializeField]
	protected CoinControl coinGermesPrefab;

	public ParticleSystem hit_effect;
	public ParticleSystem coinsEffect;

	[SerializeField]
	private exSpriteAnimation ex_Cloack;

	private List<IAnimEventListener> listener;

	private float elapsedTime;
	private float sinMultiPlayerCurrent;
	/// <summary>
	/// Sideways offset and speed boost added on a hit; Update decays it to 0.
	/// </summary>
	protected float sinHitFactor = 1f;
	private float degreeT;
	private float degreeFrom = 0f;
	private float degreeTo = 0f;

	private Transform selfTransform;
	protected Transform perseyHitTarget;
	protected Transform perseyDropPoint;

	[SerializeField]
	private ParticleSystem arrowFade;
	private GameObject arrowObj;
	private float arrowFadePause = 0.25f;
	private float arrowTimer = 1f;
	
	protected Cmp_BattleVisual.FlyMode flyMode;

	public static Vector3 CurrentPosition;

	protected Cmp_BattleGermesGame.BattleEvent curEvent;

	#region implemented abstract members of ComponentBase

	/// <summary>
	/// Initialize(true) requires the parent transform to carry a Cmp_BattleGermesGame component and
	/// m_battle to expose at least two named objects.
	/// </summary>
	public override void Initialize(bool firstInit = false) {
		if (firstInit == true) {
			m_battle.Initialize();
			m_battle.AddEvent(ANIM_EVENT_DAMAGE, ANIM_BATTLE_DAMAGE_NAME, this);
			
			m_battle.AddCycleEvent(ANIM_BATTLE_DAMAGE_NAME, this);
			m_battle.AddCycleEvent(ANIM_BATTLE_IDLE_NAME, this);
			m_battle.AddCycleEvent(ANIM_BATTLE_FINALSCENE_NAME, this);
			selfTransform = transform;
			perseyHitTarget = GetTargetPoint();
			m_battle.AddObjectToParent(ex_Cloack.transform, 1);
			ex_Cloack.GetComponent<Cmp_BattleCloack>().SetAnchor(m_battle.GetNamedObjects()[1]);
			selfTransform.parent.GetComponent<Cmp_BattleGermesGame>().AddListener(this);
		} else {
			SheepocabraOnHeadController.Instance.RemoveParents();
			SheepocabraOnHeadController.Instance.AddSheepocabra(m_battle, true);
			SheepocabraOnHeadController.Instance.KillAllSheepocabras(true);
		}

		// The motion restarts at the minimum multiplier with a hit offset of 1, so the model
		// starts shifted 1 unit along x and drifts back as the offset decays.
		sinMultiPlayerCurrent = sinMultiPlayerMin;
		sinHitFactor = 1f;
		degreeFrom = 0f;
		degreeT = 0f;
		degreeTo = 0f;

		ex_Cloack.PlayDefault();
		hit_effect.Clear(true);

		// The cloak's renderer follows PlayerCloakLife.CloakLost, shown only while the cloak has
		// not been lost.
		if (PlayerCloakLife.CloakLost == true) {
			ex_Cloack.renderer.enabled = false;
		} else {
			ex_Cloack.renderer.enabled = true;
		}

		flyMode = FlyMode.Battle;
		// Unity's overloaded == makes a destroyed arrow compare equal to null, so Update stops
		// timing it.
		Destroy(arrowObj);
	}
	
	#endregion

	/// <summary>
	/// Worked values: with a multiplier of 2 and no hit, the phase advances 2 rad/s and the bob
	/// amplitude is 2/2 = 1 unit. The tilt is cos(phase) × 57.3 × 0.4, so it swings up to about
	/// ±22.9 degrees.
	/// </summary>
	void Update () {
		float dt = Time.deltaTime;
		if (sinHitFactor > 0) {
			// The decay rate is random between 1 and 2 per second, so a hit factor of 1 fades in
			// roughly 0.5 to 1 second.
			sinHitFactor -= dt * UnityEngine.Random.Range(1f, 2f);
		} else {
			sinHitFactor = 0;
		}
		float multi = sinMultiPlayerCurrent + sinHitFactor;
		elapsedTime += dt * (multi);
		float yPos = Mathf.Sin(elapsedTime) * multi / 2;
		float deg = Mathf.Cos(elapsedTime);

		float degTheta = deg * Mathf.Rad2Deg * .4f;

		switch(flyMode) {
			case FlyMode.Battle:
				degreeT += dt;
				if (degreeT < 1) {
					float lerp = degreeLerp.Evaluate(degreeT);
					// degreeFrom is fed back into each frame's lerp, so it closes in on degreeTo
					// step by step rather than along a fixed path.
					degreeFrom = MathUtil.Lerp(degreeFrom, degreeTo, lerp);
				}
				degTheta -= degreeFrom;
				break;
			case FlyMode.FinalScene:
				// At 1.25× speed, degreeT reaches 1 after about 0.8 seconds, and from then on the
				// bob and tilt are held at zero.
				degreeT += dt * 1.25f;
				if (degreeT < 1) {
					yPos = MathUtil.Lerp(yPos, 0, degreeT);
					float tmpDegTheta = MathUtil.Lerp(degTheta, 0, degreeT);
					degTheta = tmpDegTheta;
				} else {
					yPos = 0;
					degTheta = 0;
				}
				break;
			case FlyMode.Stop:
				yPos = 0;
				degTheta = 0;
				break;
		}

		selfTransform.localRotation = Quaternion.AngleAxis(degTheta, Vector3.forward);
		float zPos = selfTransform.localPosition.z;
		// x carries only the hit offset, and the existing z is kept.
		selfTransform.localPosition = new Vector3(sinHitFactor, yPos, zPos);

		if (arrowObj != null) {
			arrowTimer += dt;
			if (arrowTimer > arrowFadePause) {
				DestroyArrow();
			}
		}
		// A static field, overwritten by every instance that updates, so with several instances
		// the last one to run wins.
		CurrentPosition = selfTransform.position;
	}

	public virtual void BurstCoints(int quantity) {
		Germes.AddCoinToStat(quantity);
		GameInfo.GetInstance().AddCoin(quantity);
		GameInfo.GetInstance().HermesCoinCount += quantity;
	}

	public void ChangeSinFactor(float t) {
		// Example: t = 0 gives 2, t = 1 gives 4.5 and t = 0.5 gives 3.25 with the default range.
		// degreeT is reset so the Battle-mode tilt eases toward a new random target between 5 and
		// 30 degrees.
		sinMultiPlayerCurrent = MathUtil.Lerp(sinMultiPlayerMin, sinMultiPlayerMax, t);

		degreeT = 0;
		degreeTo = UnityEngine.Random.Range(5f, 30f);
		// Calling Update directly applies the change at once but also runs an extra step using the
		// current Time.deltaTime.
		Update();
	}

	protected void ProceedBattleAnim(string battleAnimName) {
		// The switch has only a default branch, so the animation plays whatever the current state
		// is.
		switch (m_battle.GetCurAnimStateName()) {
			default:
				PlayAnimation(battleAnimName);
				break;
		}
	}

	public virtual void SetWinHitSequance(int num, bool isFinalBattle) {
		
	}

	public virtual void SetLoseHitSequance(int num) {
		
	}

	public virtual void PlayFinalScene() {
		// Restarts the degreeT timer that FinalScene mode eases with; it does not change flyMode
		// itself.
		degreeT = 0;
	}

	protected void PlayAnimation(string animName) {
		m_battle.Play(animName);
	}
	
	#region IAnimEventListener implementation

	/// <summary>
	/// Only the "dmg" event, registered on the damage animation, is relayed.
	/// </summary>
	public virtual void AnimEvent(string evName, ModelSheme mdScheme) {
		switch (evName) {
			case ANIM_EVENT_DAMAGE:
				SendEventToListeners(evName, mdScheme);
				break;
		}
	}

	/// <summary>
	/// Cycle ends of idle and finalScene are relayed to listeners' AnimEvent, with the animation
	/// name as the event name; the damage cycle is registered but not relayed.
	/// </summary>
	public virtual void AnimCycleEvent(string animName, ModelSheme mdScheme) {
		switch (animName) {
			case ANIM_BATTLE_IDLE_NAME:
				SendEventToListeners(animName, mdScheme);
				break;
			case ANIM_BATTLE_FINALSCENE_NAME:
				SendEventToListeners(animName, mdScheme);
				break;
		}
	}
	#endregion

	/// <summary>
	/// Named object 0 of m_battle; Initialize(true) fills it, and SetArrow reads the field
	/// directly, so it relies on that call having run.
	/// </summary>
	public Transform GetTargetPoint() {
		if (perseyHitTarget == null) {
			perseyHitTarget = m_battle.GetNamedObjects()[0];
		}
		return perseyHitTarget;
	}

	/// <summary>
	/// Named object 2 of m_battle, fetched on first use.
	/// </summary>
	public Transform GetPerseyDropPoint() {
		if (perseyDropPoint == null) {
			perseyDropPoint = m_battle.GetNamedObjects()[2];
		}
		return perseyDropPoint;
	}

	/// <summary>
	/// Any previous arrow is faded out first. The new one is parented to the hit target, 0.05 units
	/// forward in z. The -90° turn about Y maps the arrow's local +X onto the look direction, so +X
	/// points from the hit target toward devilPos in the XY plane.
	/// </summary>
	public void SetArrow(GameObject arrow, Vector3 devilPos) {
		DestroyArrow();
		arrowObj = arrow;
		arrowObj.layer = gameObject.layer;
		Transform arrowTrans = arrowObj.transform;
		Vector3 direction = devilPos - perseyHitTarget.position;
		direction.z = 0;
		Quaternion rotation = Quaternion.LookRotation(direction, Vector3.up) * Quaternion.AngleAxis(-90, Vector3.up);
		arrowTrans.parent = perseyHitTarget;
		arrowTrans.localPosition = new Vector3(0, 0, .05f);
		arrowTrans.rotation = rotation;
		
		float xScale = 1f;
		// Only the sign of the x scale survives, so a mirrored arrow stays mirrored while every
		// magnitude becomes 1.
		if (arrowTrans.localScale.x < 0) {
			xScale = -1f;
		}
		arrowTrans.localScale = new Vector3(xScale, 1f, 1f);
	}

	/// <summary>
	/// The arrow must have at least one child. Its fade burst of 30 particles is placed at that
	/// child, moved 3 units toward negative z, and the timer reset gives the next arrow its full
	/// 0.25 seconds.
	/// </summary>
	private void DestroyArrow() {
		if (arrowObj == null) {
			arrowTimer = 0f;
			return;
		}
		Transform t = arrowObj.transform.GetChild(0);
		Vector3 pos = t.position;
		pos.z -= 3f;
		Quaternion rot = t.rotation;
		ParticleEffectManager.EmitParticle(arrowFade, 30, pos, rot, 1f, Camera.mainCamera.transform);
		Destroy(arrowObj);
		arrowTimer = 0f;
	}

	#region IBattleGermesListener implementation

	/// <summary>
	/// curEvent is recorded for every event; of the events handled here, only Over changes state,
	/// by freezing the motion.
	/// </summary>
	public virtual void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) {
		curEvent = battleEvent;
		switch(battleEvent) {
			case Cmp_BattleGermesGame.BattleEvent.DamageStart:
				
				break;
			case Cmp_BattleGermesGame.BattleEvent.Ready:
				
				break;
			case Cmp_BattleGermesGame.BattleEvent.Over:
				flyMode = FlyMode.Stop;
				break;
			case Cmp_BattleGermesGame.BattleEvent.Final:

				break;
		}
	}

	#endregion

	/// <summary>
	/// Throws if no listener was ever added or after OnDestroy has nulled the list. The count is
	/// read once, before the loop.
	/// </summary>
	protected void SendEventToListeners(string eventName, ModelSheme msSchema) {
		for (int i =0, n = listener.Count; i < n; ++i) {
			ModelSheme schema = msSchema;
			listener[i].AnimEvent(eventName, schema);
		}
	}

	/// <summary>
	/// The list is created on first use, and a listener already in it is not added again.
	/// </summary>
	public void AddListener(IAnimEventListener animListener) {
		if(listener == null) {
			listener = new List<IAnimEventListener>();
		}
		if (listener.Contains(animListener)) {
			return;
		}
		listener.Add(animListener);
	}

	void OnDestroy() {
		listener = null;
	}
}
