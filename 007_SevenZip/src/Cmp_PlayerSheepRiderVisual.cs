/*
 * Drives the visuals of the sheep-riding player. On first initialization it caches the cloak
 * sprite animation and the body model, registers as a listener on the rider and on the hand bullet
 * manager, and nests the head, head rotator and cloak under the body model. The rider then calls
 * Run, Jump, Die, CollisionWith, LandGround and ChangeToPlayer on it. Most of these only toggle
 * lockAnimationSpeed, which Update reads every frame to scale the body animation. A change in the
 * bullet count swaps which hand node is shown.
 */
using UnityEngine;

public class Cmp_PlayerSheepRiderVisual : Cmp_VisualBase , IAnimEventListener, HandBulletManager.IHandBulletEvents, IPlayerSheepRider {
	public enum JumpStates {
		Normal = 0,
		Serf = 1,
		Yahoo = 2,
		Count = 3
	}

	protected const string EX_ANIMATION_CLOAK = "anim_cloak_animal";
	protected const string EX_CLOAK_NAME = "exCloak";
	protected const string SOUND_FOLDER_NAME = "Hero/JumpOn";
	protected const string ANIMATION_EVENT_UNIQUE_JUMP = "inJump2";
	protected const string MODEL_BODY_NAME = "body";
	protected const string MODEL_CMP_HEAD_NAME = "head";
	protected const string MODEL_ANIM_HEAD_ONSHEEPRUN = "onBull";
	protected const string MODEL_ANIM_HEAD_ONSHEEPJUMP = "onSheepJump";
	
	/// <summary>
	/// Sound folder index, looked up once on first init; stays -1 until then.
	/// </summary>
	protected int folderIndex = -1;
	/// <summary>
	/// Reset to zero on every Initialize and after the jump sound plays; AnimEvent plays that sound
	/// only while this is above 2.
	/// </summary>
	protected int countUniqueJumpForSay = 0;
	
	protected exSpriteAnimation m_exCloak;
	
	protected PlayerSheepRider m_playerSheepRider;
	protected ModelSheme m_modelBody;
	
	[SerializeField] 
	protected Cmp_PlayerSheepRiderHead m_modelHead = null;
	
	[SerializeField] 
	protected ModelSheme cmp_HeadRotator = null;
	
	/// <summary>
	/// When true, Update pins the body animation speed to 1. Run clears it; Jump, Die,
	/// CollisionWith and ChangeToPlayer set it.
	/// </summary>
	protected bool lockAnimationSpeed = false;
	/// <summary>
	/// Static, so the jump state is shared by every instance; only derived classes can change it
	/// through the protected setter.
	/// </summary>
	protected static JumpStates _jumpState = JumpStates.Normal;
	public static JumpStates JumpState {
		get {
			return _jumpState;
		} 
		protected set {
			_jumpState = value;
		}
	}
	
	/// <summary>
	/// Assigned only on first initialization, so it points to the most recently first-initialized
	/// visual.
	/// </summary>
	protected static Cmp_PlayerSheepRiderVisual instance = null;
	public static Cmp_PlayerSheepRiderVisual Instance {
		get {
			return instance;
		}
	}

	public ModelSheme ModelBody {
		get {
			return m_modelBody;
		}
	}
	
	public override void Initialize(bool firstInit) {
		base.Initialize(firstInit);

		if(firstInit==true) {
			instance = this;

			m_exCloak = selfTransform.FindChild(EX_CLOAK_NAME).GetComponent<exSpriteAnimation>();
			
			m_playerSheepRider =  playObject as PlayerSheepRider;
			m_playerSheepRider.AddListener(this);

			m_modelBody = selfTransform.FindChild(MODEL_BODY_NAME).GetComponent<ModelSheme>();
			
			folderIndex = SoundsPlayer.Instance.GetFoldexIndex(SOUND_FOLDER_NAME);

			HandBulletManager.Instance.AddListener(this);
			
			// The head goes under the rotator before the rotator is attached to the body, so the
			// whole head chain follows the body model.
			cmp_HeadRotator.AddObjectToParent(m_modelHead.transform, 0);
			m_modelBody.AddObjectToParent(cmp_HeadRotator.transform, 0);
			m_modelBody.AddObjectToParent(m_exCloak.transform, 1);
		}
		
		countUniqueJumpForSay = 0;

		// Runs on every Initialize, not just the first, so the hand nodes match a bullet count
		// that may have changed while this was inactive.
		OnBulletsCountChange(HandBulletManager.Instance.HandBulletCount);
		
		Transform obj = m_modelBody.FindNode("nulPatrol"); 
		
		// Bullet models attach to the body's "nulPatrol" node, or to this transform if the body
		// has no such node.
		if(obj != null){
			HandBulletManager.Instance.SetActiveModelParentTransform(obj);
		}else{
			HandBulletManager.Instance.SetActiveModelParentTransform(selfTransform);
		}
	}
	
	/// <summary>
	/// A count above zero shows the "hendPatron" node and hides "hendOff"; zero or a negative count
	/// does the reverse. Each node missing from the body is skipped on its own.
	/// </summary>
	public void OnBulletsCountChange(int count){
		Transform patron = m_modelBody.FindNode("hendPatron");
		Transform hend = m_modelBody.FindNode("hendOff");

		if(count > 0){
			if(patron != null){
				patron.gameObject.SetActiveRecursively(true);
			} 
			if(hend != null){
				hend.gameObject.SetActiveRecursively(false);
			}
		}else{
			if(patron != null){
				patron.gameObject.SetActiveRecursively(false);
			} 
			if(hend != null){
				hend.gameObject.SetActiveRecursively(true);
			}
		}
	}
	
	public void AnimEvent(string eventName, ModelSheme mdScheme) {
		if(eventName == ANIMATION_EVENT_UNIQUE_JUMP) {
			if(countUniqueJumpForSay > 2) {
				SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceJump, folderIndex, QueueType.NotEnqueueForce);
				countUniqueJumpForSay = 0;
			}
		}
	}
	
	public void AnimCycleEvent(string animName, ModelSheme mdScheme) {
	}
	
	protected virtual void OnRun() {
		
	}
	
	/// <summary>
	/// Starts the cloak animation and stops the current body animation before the OnRun hook, so a
	/// subclass can start its own run animation. It then unlocks the velocity-scaled animation
	/// speed.
	/// </summary>
	public void Run() {
		m_exCloak.Play(EX_ANIMATION_CLOAK);
		
		m_modelBody.CurAnimStop();
		OnRun();
		
		lockAnimationSpeed = false;
	}
	
	public void InHole() {
	}

	public virtual void Jump() {
		lockAnimationSpeed = true;
	}
									  
	public void Die() {
		lockAnimationSpeed = true;
	}
	
	public virtual void CollisionWith(string tag, bool isJumpDown) {
		lockAnimationSpeed = true;
	}
	
	/// <summary>
	/// The dust splash spawns at the body position, and the cloud at the same x and z with y forced
	/// to 2. The rotation is then reset to upright.
	/// </summary>
	public void LandGround() {
		Vector3 pos = m_modelBody.transform.position;
		EffectManager.Instance.SpawDustSplash(pos, 13f/1000f,null,true);
		pos.y = 2;
		EffectManager.Instance.SpawDustCloud(pos, 9f/1000f, null);
		
		selfTransform.rotation = Quaternion.identity;
	}

	public void ChangeToPlayer() {
		lockAnimationSpeed = true;
	}
	
	/// <summary>
	/// Example: with a VelocityCoef of 2 the speed is 1 + 0.25 * 2 = 1.5; while locked it stays at
	/// 1.
	/// </summary>
	protected virtual void Update() {
		// Замедление анимации бега в воздухе
		m_modelBody.SetCurAnimSpeed((lockAnimationSpeed)? 1f : 1f + 0.25f * PlayerVelocityInfo.Instance.VelocityCoef);
	}
}
