/*
 * Drives a pooled head as a small state machine: it sits on a parent, is thrown, bounces,
 * explodes, or flies at Hades' wheel. Initialize caches components on first use and plays the tear
 * sound on reuse. Either way it returns to Fixed with a refilled position history. While Fixed,
 * FixedUpdate records recent positions so Throw can launch at the hand's velocity. Collisions turn
 * Throw into Free, and some player kinds kill it. The AttackHades flight runs from LateUpdate, and
 * WheelEjection reads IsAttackHades to kill it on contact.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class TearedHead : PlayObject, ISoundBundleLoader {
	const string SOUND_CHEW = "Objects/Sheepokabra";
	const string SOUND_TEAR = "Hades/zombie_head";
	const string SOUND_THROW = "";
	
	enum State {
		Fixed,
		Throw,
		Free,
		Dead,
		AttackHades
	}
	
	/*
	 * Local Fields
	 */
	GameObject	go;
	Transform	self;
	Rigidbody	body;
	GameInfo	gameInfo;
	int			layerBull, layerDeadBarrier, layerTransparentFX;
	State		state;
	AudioSource	source;
	SoundsPlayer	soundsPlayer;
	/// <summary>
	/// These folder indices stay -1 until the sound bundle reports it has loaded.
	/// </summary>
	int			sound_chew = -1, sound_tear = -1;
	
	[SerializeField]
	int skinID = 0;
	TearedHeadVisual	visual;

	RigidbodyConstraints
		freeConstrains = RigidbodyConstraints.FreezePositionZ |
			RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY;
	RigidbodyConstraints
		moveConstrains = RigidbodyConstraints.FreezePositionZ |
			RigidbodyConstraints.FreezeRotationZ |
			RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY;

	
	/// <summary>
	/// Position history, newest first, recorded only while Fixed; its span sets the throw velocity.
	/// </summary>
	Vector2[] oldPos = new Vector2[10];

	void ISoundBundleLoader.OnLoaded () {
		soundsPlayer = SoundsPlayer.Instance;
		sound_chew = soundsPlayer.GetFoldexIndex(SOUND_CHEW);
		sound_tear = soundsPlayer.GetFoldexIndex(SOUND_TEAR);
	}
	
	public override string GetKeyName () {
		// The key includes skinID, so each skin gets its own name.
		return "_minigame/TearedHead" + skinID;
	}
	
	public override void Initialize (bool firstInit) {
		if (firstInit) {
			go = gameObject;
			self = transform;
			body = rigidbody;
			gameInfo = GameInfo.GetInstance();
			layerBull = LayerMask.NameToLayer("_other/SheepFly");
			layerDeadBarrier = LayerMask.NameToLayer("DeadBarrier");
			layerTransparentFX = LayerMask.NameToLayer("TransparentFX");
			visual = GetComponentInChildren<TearedHeadVisual>();
			source = go.AddComponent<AudioSource>();
			soundsPlayer = SoundsPlayer.Instance;
			SoundsManager.Instance.AddListener(this);
		}
		else {
			soundsPlayer.PlayFolder(source, sound_tear, QueueType.NotEnqueueForce);
		}
		
		source.volume = 1f;
		go.layer = layerBull;
		body.interpolation = RigidbodyInterpolation.Interpolate;
		SetState(State.Fixed);
		Vector2 pos = self.position;
		// Filling every slot with the current position makes a throw right after reuse start at
		// rest, not from a stale spot.
		for (int i = 0; i < oldPos.Length; ++i)
			oldPos[i] = pos;
	}
	
	void FixedUpdate () {
		PlayObject player = gameInfo.Player;
		Vector3 pos = self.position;
		// The head is deactivated once it is 40 units behind the player or below y = -1. With no
		// player, only the state update runs.
		if (player != null && (pos.x < player.PlayTransform.position.x - 40f || pos.y < -1f)) {
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
		} else {
			if (Time.timeScale > 0f) {
				UpdateState();
			}
		}
	}
	
	void LateUpdate () {
		PlayObject player = gameInfo.Player;
		if (Time.timeScale > 0f) {
			UpdateState(false);
		}
	}
	
	void OnCollisionEnter (Collision collision) {
		if (state == State.Fixed) {
			return;
		}
		// Any hit outside Fixed plays the chew sound, whether it is the player or not.
		soundsPlayer.PlayFolder(source, sound_chew, QueueType.NotEnqueueForce);
		GameObject go = collision.gameObject;
		if (go.CompareTag("Player") ||
			go.CompareTag("PlayerBullRider") ||
			go.CompareTag("PlayerFall") ||
			go.CompareTag("PlayerSheepRider"))
		{
			CollisionWithPlayer();
			return;
		} else {
			if (state == State.Throw) {
				SetState(State.Free);
			}
			// Other heads don't bounce it; anything else sets its velocity to 5 right and
			// velocity_Y up.
			if (state == State.Free && !go.CompareTag("TearedHead")) {
				body.velocity = new Vector3(5f, velocity_Y, 0f);
			}
		}
	}
	
	void CollisionWithPlayer () {
		PlayObject player = gameInfo.Player;
		if (player != null) {
			// Only these two player kinds kill the head; other player tags end the handling with
			// no effect.
			if (player is PlayerFall || player is PlayerBullRider) {
				SetState(State.Dead);
			}
		}
	}
	
	const float	velocity_X = 5f, velocity_Y = 23f;
	void SetState (State newState) {
		switch (newState) {
		case State.Fixed:
			visual.SetTaleEnabled(false);
			body.constraints = RigidbodyConstraints.FreezeAll;
			break;
		case State.Throw:
			visual.SetTaleEnabled(true);
			body.constraints = freeConstrains;
			self.parent = null;
			Vector3 setPosTo = self.position;
			setPosTo.z = 0f;
			self.position = setPosTo;
			visual.Throw();
			Vector2 vel = Vector2.zero;
			int oldPosCount = oldPos.Length;
			// The differences telescope to oldPos[0] - oldPos[9], which is divided by 10 and then
			// by the step. Moving 0.1 per 0.02 s step gives 0.9 / 10 / 0.02 = 4.5 units per
			// second.
			for (int i = 0; i < oldPos.Length - 1; ++i) {
				vel += oldPos[i] - oldPos[i + 1];
			}
			// While paused, deltaTime is 0, so the fixed step is used instead.
			vel = vel / oldPosCount / (Time.timeScale > 0f ? Time.deltaTime : Time.fixedDeltaTime);
			body.velocity = new Vector3(vel.x, vel.y, 0f);
			body.angularVelocity = new Vector3(0f, 0f, -10f);
			break;
		case State.Free:
			visual.SetTaleEnabled(false);
			body.constraints = moveConstrains;
			break;
		case State.Dead:
			visual.SetTaleEnabled(false);
			body.constraints = RigidbodyConstraints.FreezeAll;
			go.layer = layerTransparentFX;
			visual.SetAnimationBoom();
			body.rotation = Quaternion.identity;
			break;
		case State.AttackHades:
			body.constraints = RigidbodyConstraints.FreezeAll;
			body.interpolation = RigidbodyInterpolation.Extrapolate;
			flyTime = 0f;
			// The start is stored as an offset from the wheel, so the flight follows the wheel if
			// it moves.
			startFlyPosition = self.position - Hades.Instance.WheelPosition;
			startFlyPosition.z = 0f;
			go.layer = layerDeadBarrier;
			rotateFrom = Quaternion2DHelper.RadiansFromRotation(body.rotation);
			rotateTo = Mathf.PI * 2f;
			visual.SetNearZ();
			visual.SetTaleEnabled(true);
			break;
		}
		state = newState;
	}

	float rotateFrom, rotateTo;
	Vector3	startFlyPosition;
	float flyTime = 0f;
	void UpdateState (bool isFixed = true) {
		switch (state) {
		case State.Fixed:
			if (isFixed) {
				for (int i = oldPos.Length - 1; i > 0; --i)
					oldPos[i] = oldPos[i - 1];
				oldPos[0] = self.position;
				Vector3 oldLocalPos = self.localPosition;
				oldLocalPos.z = 0f;
				// Eases back onto the parent's anchor at rate 10 per second, dropping z.
				self.localPosition = MathUtil.Lerp(oldLocalPos, Vector3.zero, Time.deltaTime * 10f);
				self.localRotation = MathUtil.Lerp(self.localRotation, Quaternion.identity, Time.deltaTime * 10f);
			}
			break;
		case State.Throw:
			break;
		case State.Free:
			if (isFixed && Time.deltaTime > 0f) {
				body.MoveRotation(MathUtil.Lerp(body.rotation, Quaternion.identity, Time.deltaTime * 4f));
			}
			break;
		case State.Dead:
			break;
		case State.AttackHades:
			if (!isFixed) {
				Vector3 heightPos = Hades.Instance.WheelPosition;
				heightPos.z = startFlyPosition.z;
				flyTime += Time.deltaTime;
				Vector3 femp = Vector3.zero - startFlyPosition;
				// At flyTime 0 this is the start point. At 2/3 s the linear term cancels
				// startFlyPosition and sin(pi) is 0, so the head reaches the wheel. On the way it
				// follows a vertical arc of half the start distance, peaking at 1/3 s.
				Vector3	targetPosition = startFlyPosition + heightPos + femp * (flyTime * 1.5f) + new Vector3(0f, Mathf.Sin(flyTime * Mathf.PI * 1.5f) * (MathUtil.magnitudeFast(startFlyPosition) * 0.5f), 0f);
				
				float dx = targetPosition.x - body.position.x;

				body.MovePosition(targetPosition);
				visual.MoveBones(PlayerVelocityInfo.Instance.GetVelocity() * Time.deltaTime);

				float	r = Quaternion2DHelper.RadiansFromRotation(self.rotation) + 30f * Time.deltaTime;
				// The angle goes from rotateFrom to 2 * pi over the same 2/3 s.
				body.MoveRotation(Quaternion2DHelper.RotationWithRadians(MathUtil.Lerp(rotateFrom, rotateTo, flyTime * 1.5f)));
			}
			break;
		}
	}
	
	public void Throw () {
		SetState(State.Throw);
	}
	
	public void SetVelocity (Vector2 velocity) {
		// Adds the player's current speed to x, so the launch velocity is relative to the moving
		// player.
		body.velocity = new Vector3(velocity.x + PlayerVelocityInfo.Instance.GetVelocity(), velocity.y, 0f);
	}
	
	public void Kill () {
		SetState(State.Dead);
	}
	
	public void AttackHades () {
		// If Hades is not showing, the head is killed instead.
		if (Hades.Instance.IsShowed) {
			SetState(State.AttackHades);
		} else {
			Kill();
		}
	}
	
	public bool IsAttackHades {
		get {
			return state == State.AttackHades;
		}
	}
}
