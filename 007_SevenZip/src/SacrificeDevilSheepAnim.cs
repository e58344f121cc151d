/*
 * Drives the devil sheep that flies in, shoots the falling hero and flies away. Initialize lays
 * out start, finish and target points around the object and sets the ToPersey state, in which
 * Update eases the sheep toward finishPos. KickPersey plays the hit clip, and the clip's attack
 * event places the arrow and plays the damage sound. The chain hit, aimIdle, idle then switches to
 * FromPersey, where the sheep climbs and spins until it passes its start height and is pooled.
 * KickSheep removes it at once, with a burst effect unless the hero is in a hole.
 */
using UnityEngine;

public class SacrificeDevilSheepAnim : PlayObject, IAnimEventListener
{
	private const string ANIM_IDLE_NAME = "idle";
	private const string ANIM_AIM_NAME = "aim";
	private const string ANIM_AIM_IDLE_NAME = "aimIdle";
	private const string ANIM_HIT_NAME = "hit";
	private const string ANIM_EVENT_SHEEP_HIT = "attack";
	private const string PERSY_DAMAGE_SOUNDS = "Hermes/PerseyGetDamage";
	private const string SHEEP_SHOW_SOUND = "Hermes/SheepShow";
	private const string SHEEP_HIDE_SOUND = "Hermes/SheepHide";
	
	private Vector3 targetPos;
	private Vector3 startPos;
	public Vector3 finishPos;
	private State state;
	private Transform selfTransform;
	public Transform arrowTransform;
	[SerializeField]
	private ModelSheme devilSheepAnim;
	
	public float speed = 8;
	
	private static SacrificeDevilSheepAnim instance;
	private int perseyDamageSoundIndex;
	private int sheepShowSoundIndex;
	private int sheepHideSoundIndex;
	
	public static SacrificeDevilSheepAnim GetInstance()
	{
		return instance;
	}
	
	public override string GetKeyName()
	{
		return "_minigame/SacrificeDevilSheep";
	}
	
	private void Awake()
	{
		instance = this;
	}
	
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			devilSheepAnim.AddCycleEvent(ANIM_IDLE_NAME, this);
			devilSheepAnim.AddCycleEvent(ANIM_HIT_NAME, this);
			devilSheepAnim.AddCycleEvent(ANIM_AIM_IDLE_NAME, this);
			devilSheepAnim.AddEvent(ANIM_EVENT_SHEEP_HIT, ANIM_HIT_NAME, this);
			selfTransform = this.transform;
			perseyDamageSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(SacrificeDevilSheepAnim.PERSY_DAMAGE_SOUNDS);
			sheepShowSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(SacrificeDevilSheepAnim.SHEEP_SHOW_SOUND);
			sheepHideSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(SacrificeDevilSheepAnim.SHEEP_HIDE_SOUND);
		}
		// The arrow is a copy of the sheep model's first named object; it is made only once and
		// reused on later initializations.
		if (arrowTransform == null)
		{
			Transform arrowMesh = devilSheepAnim.GetNamedObjects()[0];
			GameObject go = (GameObject)Instantiate(arrowMesh.gameObject);
			arrowTransform = go.transform;
		}
		arrowTransform.localScale = new Vector3(1f, 1f, 1f);
		// The negative x scale mirrors the sheep horizontally.
		Vector3 scale = new Vector3(-1.15f, 1.15f, 1.15f);
		selfTransform.localScale = scale;
		// Every point comes from the spawn position moved one unit right. Start is 14 left of and
		// 16 above that target, and finish is 4.8 left of and 6.7 above it.
		targetPos = selfTransform.position;
		++targetPos.x;
		startPos = targetPos;
		startPos.x -= 14f;
		startPos.y += 16;
		selfTransform.position = startPos;
		finishPos = targetPos;
		finishPos.x -= 4.8f;
		finishPos.y += 6.7f;
		// In a hole, all three points are far off-screen, so the sheep is not seen.
		if (Cmp_PlayerFallAnimationPlayer.inHole)
		{
			startPos = new Vector3(-100, -95, -100);
			finishPos = new Vector3(-100, -100, -100);
			targetPos = new Vector3(-100, -90, -100);			
		}
		state = State.ToPersey;
		arrowTransform.position = new Vector3(-100f, 0, 0);
	}
	
	public void Play()
	{
		devilSheepAnim.Play(ANIM_IDLE_NAME);
		if (!Cmp_PlayerFallAnimationPlayer.inHole)
		{
			SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.SheepShow
				, sheepShowSoundIndex, QueueType.NotEnqueueForce);
		}
	}
	
	public void KickPersey()
	{
		devilSheepAnim.Play(ANIM_HIT_NAME);
	}
	
	public void KickSheep()
	{
		PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
		if (Cmp_PlayerFallAnimationPlayer.inHole)
		{
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
			return;
		}
		DevilSheepBoom boom = (DevilSheepBoom)PlayObjectStorage.GetInstance().CreatePlayObjectByName("_minigame/DevilSheepBoom"
			, this.selfTransform.position, Quaternion.identity, null, false);
		boom.transform.localScale = this.selfTransform.localScale;
		boom.transform.Translate(-1.5f, 0f, 0f);
		boom.Play();
		SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.SheepHide, this.sheepHideSoundIndex
			, QueueType.NotEnqueueForce);
	}
	
	private void Update()
	{
		Vector3 pos = selfTransform.position;
		Quaternion rot = selfTransform.rotation;
		switch (state)
		{
			case State.ToPersey:
				{
				// Each frame moves the sheep by a fraction speed times deltaTime of the remaining
				// distance. With speed 8 at 60 frames per second that is about 13 percent, so the
				// sheep slows as it nears finishPos.
				pos += (finishPos - pos) * this.speed * Time.deltaTime;
				selfTransform.position = pos;
				Vector3 target = new Vector3(targetPos.x, pos.y, pos.z);
				// The angle is measured between the line to the target and the horizontal through
				// the sheep, which tilts the sheep toward the target.
				float angle = Vector3.Angle(targetPos - pos, target - pos);
				rot.eulerAngles = new Vector3(0, 0, -angle - 1f);
				selfTransform.rotation = rot;
				}
				break;
			case State.Ready:
				break;
			case State.FromPersey:
				// Climbs at twice speed units per second (16 with the default) while turning 10
				// times speed degrees per second.
				pos.y += 2f * speed * Time.deltaTime;
				selfTransform.position = pos;
				selfTransform.Rotate(new Vector3(0, 0, 10f * speed * Time.deltaTime));
				if (pos.y > startPos.y)
				{
					PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
				}
				break;
		}
	}
	
	private void PlayHitArrow()
	{
		if (Cmp_PlayerFallAnimationPlayer.Instance)
			Cmp_PlayerFallAnimationPlayer.Instance.PlayHitArrow();
	}
	
	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
		switch(eventName)
		{
			case ANIM_EVENT_SHEEP_HIT:
				// The arrow goes 1.85 left of and 0.25 below the target point; its z is then set
				// 0.1 less than the player model's.
				Vector3 target = targetPos - new Vector3(1.85f, 0.25f, 0f);
				PlayerFall player = GameInfo.GetInstance().Player as PlayerFall;
				// The second test also catches a destroyed Unity object that is not yet a true
				// null.
				if (player == null || !player)
				{
					return;
				}
				ModelSheme playerModel = player.GetComponentInChildren<ModelSheme>();
				if (playerModel == null)
				{
					// Every path after the player check ends in PlayHitArrow, so the fall
					// animation's arrow hit still plays when the model, the arrow or the sound
					// objects are missing.
					PlayHitArrow();
					return;
				}
				target.z = playerModel.transform.position.z - 0.1f;
				if (this.arrowTransform == null)
				{
					PlayHitArrow();
					return;
				}
				this.arrowTransform.position = target;
				this.arrowTransform.rotation = this.selfTransform.rotation;
				this.arrowTransform.Rotate(new Vector3(0, 0, 180));
				if (HermesSourcesStorage.Instance == null || SoundsPlayer.Instance == null)
				{
					PlayHitArrow();
					return;
				}
				if (!Cmp_PlayerFallAnimationPlayer.inHole)
				{
					SoundsPlayer.Instance.PlayFolder(HermesSourcesStorage.Instance.Hero
						, this.perseyDamageSoundIndex, QueueType.NotEnqueueForce);
				}
				PlayHitArrow();
				break;				
		}
	}
	
	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		switch (animName)
		{
			case ANIM_IDLE_NAME:
				// Restarting idle at each cycle end keeps it looping until KickPersey replaces it.
				devilSheepAnim.Play(ANIM_IDLE_NAME);
				break;
			case ANIM_HIT_NAME:
				devilSheepAnim.Play(ANIM_AIM_IDLE_NAME);
				break;
			case ANIM_AIM_IDLE_NAME:
				state = State.FromPersey;
				devilSheepAnim.Play(ANIM_IDLE_NAME);
				break;
		}
	}
	
	private enum State 
	{
		ToPersey = 0,
		Ready = 1,
		FromPersey = 2,
	}
}
