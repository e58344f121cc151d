/*
 * Controls the sheep-riding player object: its Rigidbody and capsule, whether it is airborne or
 * landed, and its falls into lava holes and climbs back out, all handled in FixedUpdate. Run,
 * Jump, LandGround, CollisionWith, InHole and ChangeToPlayer are forwarded to IPlayerSheepRider
 * listeners. ChangeToPlayer spends extra lives in a fixed order before it spawns a plain Player
 * plus a sheep. ChangeToHappySheep and ChangeToBullRider swap to other rider objects in the same
 * way, and all three then deactivate this object. A static berserk mode, stepped from Update, adds
 * a decaying horizontal boost and tints meshes until 200 meters have been run.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PlayerSheepRider : PlayerExtenser, IBackgroundListener
{
	/// <summary>
	/// Notified from FixedUpdate each time lavaDustState changes; AddLavaStateListener rejects
	/// duplicates.
	/// </summary>
	private List<ILavaDustState> LavaDustListeners = new List<ILavaDustState>();

	public enum SheepTypeEnum {
			SHEEP,
			SMALL_SHEEP
		}

	protected const float INVULNERABLE_TIME = 2f;
	
	protected Transform selfTransform;
	protected Rigidbody body;
	private Transform colliderTransform;
	protected CapsuleCollider capsule;
	
	/// <summary>
	/// Airborne flag. Jump, SetUpSpeed, FallInHole and CheckGround set it; LandGround and
	/// SetOnGround clear it.
	/// </summary>
	protected bool m_isFly = false;
	/// <summary>
	/// Captured in LateUpdate, so IsJumpDown sees the vertical velocity of the previous frame, not
	/// the current one.
	/// </summary>
	protected float lastStepSpeedY = 0;
	
	protected List<IPlayerSheepRider> m_listeners;
	
	protected bool m_inHole;
	/// <summary>
	/// One-shot request. FixedUpdate consumes it only while the rider is in a hole, zeroing the
	/// horizontal velocity once.
	/// </summary>
	protected bool stopVelicity;
	/// <summary>
	/// In-hole phase flag. False after falling in, while the rider sinks; a ground hit below then
	/// sets it true, which starts the scripted climb out.
	/// </summary>
	private bool damaged;
	private LavaDustState lavaDustState;
	/// <summary>
	/// Time since the last landing or Initialize. It keeps growing while airborne too, so
	/// IsLandGroundTimeout is true only within 0.08 s of landing.
	/// </summary>
	protected float timeOnGround;

	protected static SheepTypeEnum sheepType = SheepTypeEnum.SHEEP;
	public static SheepTypeEnum SheepType {
		get {
			return sheepType;
		}
	}
	
	protected static int _additionalLifes = 0;
	/// <summary>
	/// Lives that ChangeToPlayer spends before any other. The AdditionalLifes setter refills them,
	/// and Initialize refills them only when BonusX.MaxLevelSheep is below 1.
	/// </summary>
	protected static int _currentAdditionalLifes = _additionalLifes;
	
	public static int AdditionalLifes {
		get {
			return _additionalLifes;
		} set {
			// A negative value is clamped, so -3 becomes 0 lives.
			_additionalLifes = (value < 0) ? 0 : value;
			_currentAdditionalLifes = _additionalLifes;
		}
	}
	
	protected static bool _isSheepBerserk = false;
	
	public static bool IsSheepBerserk {
		get {
			return _isSheepBerserk;
		} set {
			_isSheepBerserk = value;	
		}
	}
	
	public float TimeOnGround {
		get {
			return timeOnGround;
		}
	}

	public bool IsLandGroundTimeout {
		get {
			return timeOnGround <= 0.08f;
		}
	}

	private PlayerSheepRiderSounds sounds;

	protected int sheepRiderLifes;

	protected float startMeters = -2.0f;
	/// <summary>
	/// Scripted upward speed used during the hole climb. It is overwritten with (progress + 10) * 2
	/// when ground is found below.
	/// </summary>
	protected float yVelFromHole = -25.0f;
	protected float yPosFromHole = 15.0f;
	
	public override string GetKeyName() {
		return "_persey/PlayerSheepRider";
	}
	
	public static bool IsPlayerSheepRider {
		get {
			// Also true whenever Cmp_SheepMoveLogic.NeedAddCoin is set, even if the current player
			// is of another type.
			return Cmp_SheepMoveLogic.NeedAddCoin || GameInfo.GetInstance().Player is PlayerSheepRider;
		}
	}

	public override void Initialize(bool firstInit){
		base.Initialize(firstInit);
		
		if(firstInit == true) {
			selfTransform = PlayTransform;
			
			capsule = collider as CapsuleCollider;
			colliderTransform = capsule.transform;
			body = rigidbody;
			
			m_listeners = new List<IPlayerSheepRider>();
			
			sounds = GetComponent<PlayerSheepRiderSounds>();
		}

		// Saves the life count from before this re-initialization so RestoreSheepRider can put it
		// back. On the very first Initialize this saves 0.
		restoreLifes = sheepRiderLifes;
		sheepRiderLifes = PropertiesResolverSheepRider.SheepRiderLifes;

		body.useGravity = true;
		body.velocity = Vector2.zero;
		
		SetLayer(LayerMask.NameToLayer("_persey/Player"));
		SetInvulnerableTime(INVULNERABLE_TIME);
		
		PropertiesResolverLevitation.ValueIsPlayerSheepRider = true;

		if(BonusX.MaxLevelSheep < 1) {
			_currentAdditionalLifes = AdditionalLifes;
		}
		
		lavaDustState = LavaDustState.UnderDown;
		
		// Turns ground collisions back on, since FallInHole disables them while the rider is in a
		// hole.
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("_persey/Player"), LayerMask.NameToLayer("Ground"), false);
		m_inHole = false;
		IsRun = true;
		stopVelicity = false;
		damaged = true;
		timeOnGround = 0f;

		ChangeCollider(false);
		
		// SetUpSpeed disables gravity and marks the rider as flying, overriding the useGravity set
		// above. InitializeComplete's CheckGround later recomputes the flying flag.
		SetUpSpeed (0f);
	}
	
	private int restoreLifes = 0;
	public void RestoreSheepRider()
	{
		sheepRiderLifes = restoreLifes;
		SetInvulnerableTime(0f);
	}

	/// <summary>
	/// Order matters: the player is registered in GameInfo first, the start meters are taken, air
	/// or ground is decided from the collider bottom against the ground height, and only then is
	/// Run broadcast to listeners.
	/// </summary>
	public override void InitializeComplete() {
		base.InitializeComplete();
		
		GameInfo.GetInstance().Player = this;

		startMeters = GameInfo.GetInstance().GetRun();
		
		CheckGround();
		Run();

	}
	
	public void CheckGround() {
		m_isFly = GetColliderBottom() > Ground.GetInstance().GetHeighGround();
	}
	
	public void CollisionWith(string tag) {
		// Computed once before the loop so every listener gets the same value.
		bool isJumpDown = IsJumpDown();
		
		foreach(IPlayerSheepRider listener in m_listeners) {
			listener.CollisionWith(tag, isJumpDown);
		}
	}
	
	public void AddListener(IPlayerSheepRider listener) {
		if(m_listeners.Contains(listener) == false) {
			m_listeners.Add (listener);
		}
	}
	
	public void RemoveListener(IPlayerSheepRider listener) {
		m_listeners.Remove(listener);
	}
	
	public bool IsJumpDown() {
		return (lastStepSpeedY < 0) && m_isFly;
	}
	
	public bool IsFly() {
		return m_isFly;
	}
	
	public void SetIsFly(bool isFly) {
		m_isFly = isFly;
	}
	
	public void SetOnGround() {
		m_isFly = false;
	}
	
	public Vector3 GetVelocity() {
		return body.velocity;
	}
	
	public void Run() {
		foreach(IPlayerSheepRider listener in m_listeners) {
			listener.Run();
		}
	}
	
	/// <summary>
	/// Only the horizontal velocity changes; gravity is re-enabled, which undoes an earlier
	/// SetUpSpeed.
	/// </summary>
	public void SetSpeed(float speed) {
		Vector3 vel = body.velocity;
		vel.x = speed;
		body.velocity = vel;
		UseGravity(true);
	}
	
	public void UseGravity(bool gravity) {
		body.useGravity = gravity;
	}
	
	public virtual void AddSheepocabra(bool fromPlayer = false)
	{
	
	}
	

	/// <summary>
	/// Ignored while in a hole. Example: a jumpPenalty of 0.2 with 3 live sheepocabras gives 1 -
	/// 0.6 = 0.4, which is raised to the 0.5 floor, so a speed of 20 becomes 10.
	/// </summary>
	public void Jump(float speed){
		if(m_inHole == true)
			return;
		if(SheepocabraOnHeadController.Instance.CountOfLive > 0){
			float jumpPen = 1f - SheepocabraOnHeadController.Instance.jumpPenalty*SheepocabraOnHeadController.Instance.CountOfLive;
			if(jumpPen<0.5f) jumpPen=0.5f;
			speed = speed*jumpPen;	
		} 
		Vector3 vel = body.velocity;
		vel.y = speed;
		body.velocity = vel;
		
		foreach(IPlayerSheepRider listener in m_listeners) {
			listener.Jump();
		}
		
		m_isFly = true;
		// The taller jump capsule is set after velocity and listeners, so a later landing has to
		// swap it back.
		ChangeCollider(true);
	}
	
	public void IBackgroundListenerEvent(BackgroundType bgType, BackgroundEvent bgEvent) {
		switch(bgEvent) {
		case BackgroundEvent.Hided:
			break;
		case BackgroundEvent.Showed:
			break;
		}
	}
	
	/// <summary>
	/// Does nothing when the state is unchanged. While in the hole, ground collisions are ignored
	/// so the rider falls through.
	/// </summary>
	public void FallInHole(bool inHole, bool die = true) {
		Vector3 vel = body.velocity;
		
		if(m_inHole == inHole) {
			return;
		}
		
		m_inHole = inHole;
		SetIsFly(true);
		
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("_persey/Player"),
		                             LayerMask.NameToLayer("Ground"), inHole);
		
		if(inHole == false) {
			stopVelicity = false;
		} else {
			HoleSound(false);
			foreach(IPlayerSheepRider listener in m_listeners) {
				listener.InHole();
			}
			
			if(die) {
				// ChangeToPlayer may only spend a life and return null, in which case this rider
				// stays and goes through the hole sequence.
				ChangeToPlayer();
			}
			
			SetInvulnerableTime(1.0f);

			lavaDustState = LavaDustState.UnderDown;
			// Starts the sinking phase of the FixedUpdate hole logic.
			damaged = false;

			TaskController.Instance.
				AddPoint<TaskCompleteLocation>((int)TaskType.PlayWithLocation);
		}
	}
	
	public void AddLavaStateListener(ILavaDustState listener) {
		if(!LavaDustListeners.Contains(listener)) {
			LavaDustListeners.Add(listener);
		}
	}
	
	public void DeleteLavaStateListener(ILavaDustState listener) {
		LavaDustListeners.Remove(listener);
	}
	
	public bool IsInHole {
		get {
			return m_inHole;
		}
	}
	
	public bool IsRun {
		get;
		set;
	}
	
	public void StopVelocity(bool stop = true)
	{
		stopVelicity = stop;
	}
	
	/// <summary>
	/// Sets only the vertical velocity and turns gravity off, so the rider keeps that vertical
	/// speed until gravity is re-enabled.
	/// </summary>
	public void SetUpSpeed(float speed)
	{
		m_isFly = true;
		Vector3 pos = body.velocity;
		pos.y = speed;
		body.velocity = pos;
		body.useGravity = false;
	}
	
	public void Die() {
	}

	public float GetVelocityX() {
		return body.velocity.x;
	}

	public float GetVelocityY() {
		return body.velocity.y;
	}

	public void SetVelocityY(float y) {
		Vector3 pos = body.velocity;
		pos.y = y;
		body.velocity = pos;
	}

	/// <summary>
	/// Skipped in a hole or when already grounded, so repeated landing calls fire listeners only
	/// once per landing.
	/// </summary>
	public void LandGround() {
		if(m_inHole || !m_isFly) {
			return;
		}
		
		timeOnGround = 0f;
		
		m_isFly = false;
		
		foreach(IPlayerSheepRider listener in m_listeners) {
			listener.LandGround();
		}
		
		ComboManager.GetInstance().EndCombo();
		
		// The standing capsule must be restored before docking, because the bottom offset depends
		// on capsule height and center.
		ChangeCollider(false);
		
		DockColliderToBottom(Ground.GetInstance().GetHeighGround());
		
		Run();
	}
	
	/// <summary>
	/// With createCorpse, it returns null and keeps this rider when inactive, when berserk, or when
	/// in a hole with lava protection. It then spends lives in order: rider extra lives, then
	/// GameInfo extra lives, then sheepRiderLifes while above 1. With 3 rider lives and no extras,
	/// the third hit dismounts. With createCorpse false, all of these checks are skipped.
	/// </summary>
	public PlayObject ChangeToPlayer(bool createCorpse = true) {
		if(createCorpse == true) {
			if(gameObject.active == false || IsSheepBerserk || (m_inHole == true && HelmetInferno.ProtectionFromLava == true)) {
				return null;
			}
			
			if(_currentAdditionalLifes > 0) {
				_currentAdditionalLifes--;
				
				return null;
			}
			
			// Reached only after the rider extra lives are used up; the sheep level and replic are
			// reset even if a GameInfo life is spent next.
			BonusX.SheepLevel = 0;
			sounds.StopReplic();
			
			if(GameInfo.GetInstance().AdditionalLifes > 0)
			{
				GameInfo.GetInstance().AdditionalLifes--;
				SetInvulnerableTime(INVULNERABLE_TIME);
				return null;
			}
			else if(sheepRiderLifes > 1)
			{
				sheepRiderLifes--;
				SetInvulnerableTime(INVULNERABLE_TIME);
				return null;
			}
		}
		
		foreach(IPlayerSheepRider listener in m_listeners) {
			listener.ChangeToPlayer();
		}
		
		if(gameObject.active == true) {
			SheepocabraOnHeadController.Instance.RemoveParents();

			// The new player's bottom is never placed below the ground height.
			float bottom = MathUtil.Max(GetColliderBottom(), Ground.GetInstance().GetHeighGround());
			Vector3 pos = selfTransform.position;

			// Static flag set before CreatePlayObjectByName so it is in place while the new Player
			// is created.
			Player.inHoleCreate = m_inHole;
			PlayObject playerObj = PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/Player",
			                                                                              pos,
			                                                                              Quaternion.identity,
			                                                                              null,
			                                                                              false);
			
			Player player = playerObj as Player;
			
			player.FallInHole(m_inHole, false);
			player.DockColliderToBottom(bottom);
			player.PrevPlayer(this);

			Cmp_PlayerControl newCnt = playerObj.GetComponentInChildren<Cmp_PlayerControl>();
			Cmp_PlayerSheepRiderControl oldCnt = GetComponentInChildren<Cmp_PlayerSheepRiderControl>();

			// Jump timing carries over only when the old control is the extended type.
			if(oldCnt is Cmp_PlayerSheepRiderExControl) {
				Cmp_PlayerSheepRiderExControl exCnt = oldCnt as Cmp_PlayerSheepRiderExControl;
				
				newCnt.JumpTime = exCnt.JumpTime;
				newCnt.KeyPressedTime = exCnt.KeyPressedTime;
			}

			// The velocity penalty applies only to a real dismount, and only while the coefficient
			// is below 1.
			if(createCorpse == true && PlayerVelocityInfo.Instance.VelocityCoef < 1) {
				PlayerVelocityInfo.Instance.AlgebraicallyIncreaseCoef(-0.1f);
			}

			playerObj.transform.parent = selfTransform.parent;
			playerObj.rigidbody.velocity = rigidbody.velocity;

			// A real dismount leaves a dead sheep. Otherwise a live sheep spawns at the rider
			// position and keeps running with the rider's velocity.
			if(createCorpse == true) {
				CreateDeadSheep();
			} else {
				Vector3 sheepPos = selfTransform.position;

				Sheep sheep =  PlayObjectStorage.GetInstance().CreatePlayObjectByName("_obstacles/SheepXsi",
				                                                                 sheepPos,
				                                                                 Quaternion.identity,
				                                                                 null,
				                                                                 false) as Sheep;
				sheep.ContinueRunWithPlayer(true);
				sheep.rigidbody.velocity = body.velocity;
			}
			ComboManager.GetInstance().EndCombo();

			Player playerControl = playerObj as Player;
			playerControl.AddSheepocabra(true);
			
			Hide();

			// If sheep bullets remain, one is consumed and the new Player immediately becomes a
			// small-sheep rider. The Player object is still what gets returned.
			if(GameInfo.GetInstance().SheepBulletCount > 0)
			{
				HandBulletManager.Instance.RemoveBullet(HandBulletModel.BULLET_MODELS.HAPPY_SHEEP);
				playerControl.ChangeToSheepRider(playerControl.PlayTransform.position, playerControl.GetColliderBottom(),SheepTypeEnum.SMALL_SHEEP);
			}
			
			return playerObj;
		}
		
		return null;
	}

	public void ChangeToHappySheep(Vector3 sheepPos, float sheepBottom) {
		if(gameObject.active == false) {
			return;
		}

		if(gameObject.active == true) {
			SheepocabraOnHeadController.Instance.RemoveParents();
			sheepBottom = MathUtil.Min(sheepBottom, GetColliderBottom());
			Vector3 pos = selfTransform.position;
			Vector3 vel = body.velocity;
			// The spawn height is the midpoint of rider and sheep; for example, y values of 4 and
			// 2 give 3. The collider bottom takes the lower of the two.
			pos.y = 0.5f * (pos.y + sheepPos.y);
			


			PlayObject playerObj = PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/PlayerHappyRider",
			                                                                              pos,
			                                                                              Quaternion.identity,
			                                                                              null,
			                                                                              false);

			PlayerSheepRider sheepRider = playerObj as PlayerSheepRider;
			
			sheepRider.FallInHole(m_inHole, false);
			sheepRider.DockColliderToBottom(sheepBottom);
			
			playerObj.rigidbody.velocity = vel;

			CreateDeadSheep();
			
			Cmp_PlayerControl oldCnt = GetComponentInChildren<Cmp_PlayerControl>();
			Cmp_PlayerSheepRiderControl newCnt = playerObj.GetComponentInChildren<Cmp_PlayerSheepRiderControl>();
			
			// Jump timing is copied from this object's Cmp_PlayerControl only when the new rider's
			// control is the extended type.
			if(newCnt is Cmp_PlayerSheepRiderExControl) {
				Cmp_PlayerSheepRiderExControl exCnt = newCnt as Cmp_PlayerSheepRiderExControl;
				
				exCnt.JumpTime = oldCnt.JumpTime;
				exCnt.KeyPressedTime = oldCnt.KeyPressedTime;
			}
			
			playerObj.transform.parent = selfTransform.parent;
			playerObj.rigidbody.velocity = rigidbody.velocity;

			sheepRider.AddSheepocabra(true);
			
			Hide();
			
		}
	}
	/// <summary>
	/// Unlike ChangeToPlayer, no lives are checked and no velocity or hole state carries over. The
	/// bull rider spawns 5 units above the ground height at the same x.
	/// </summary>
	public PlayObject ChangeToBullRider() {
		if(gameObject.active == false) {
			return null;
		}
		
		if(PlayerVelocityInfo.Instance.VelocityCoef < 1) {
			PlayerVelocityInfo.Instance.AlgebraicallyIncreaseCoef(-0.1f);
		}

		SheepocabraOnHeadController.Instance.RemoveParents();
		
		Vector3 pos = selfTransform.position;
		pos.y = Ground.GetInstance().GetHeighGround() + 5f;
		
		PlayObject playerObj = PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/PlayerBullRider",
		                                                                              pos,
		                                                                              Quaternion.identity,
		                                                                              null,
		                                                                              false);
		
		playerObj.transform.parent = selfTransform.parent;
		
		PlayerBullRider player = playerObj as PlayerBullRider;
		
		player.AddSheepocabra(true);
		
		ComboManager.GetInstance().EndCombo();
		
		Hide();
		
		return	playerObj;

	}
	/// <summary>
	/// Empty hook; subclasses supply the corpse that ChangeToPlayer and ChangeToHappySheep request.
	/// </summary>
	public virtual void CreateDeadSheep() {
		
	}
	
	public void Hide() {
		PlayObjectStorage.GetInstance().DeactivatePlayObject(this as PlayObject);
	}
	
	/// <summary>
	/// The berserk step runs every frame but returns at once unless IsSheepBerserk is set.
	/// </summary>
	protected virtual void Update() {
		base.Update();
		UpdateEvent();
		BerserkUpdate();
		timeOnGround += Time.deltaTime;
	}

	private void LateUpdate()
	{
		lastStepSpeedY = body.velocity.y;
	}
	
	/// <summary>
	/// The jump shape has a bottom offset of 3.08 * 0.5 - 0.82 = 0.72, and the ground shape 2.34 *
	/// 0.5 - 0.09 = 1.08. Swapping shapes therefore moves the collider bottom unless the transform
	/// is docked again.
	/// </summary>
	private void ChangeCollider(bool toJump) {
		if(toJump) {
			capsule.center = new Vector3(-0.04f, 0.82f, 0f);
			capsule.height = 3.08f;
		} else {
			capsule.center = new Vector3(-0.04f, 0.09f, 0f);
			capsule.height = 2.34f;
		}
	}
	
	public override void Deactivate() {
		body.velocity = Vector3.zero;
		body.useGravity = false;
	}
	
	/// <summary>
	/// Puts the transform so the collider bottom sits at globalY, but never below the ground.
	/// Example: globalY 0.5, ground 1, offset 1.08 gives y = 2.08.
	/// </summary>
	public void DockColliderToBottom(float globalY) {
		Vector3 pos = selfTransform.position;
		
		float offset = CalculateColliderBottomOffset();
		
		pos.y = MathUtil.Max(globalY + offset, Ground.GetInstance().GetHeighGround() + offset);
		selfTransform.position = pos;
	}
	
	public float GetColliderBottom() {
		return selfTransform.position.y - CalculateColliderBottomOffset();
	}

	private float CalculateColliderBottomOffset() {
		return capsule.height * 0.5f - capsule.center.y;
	}
	
	/// <summary>
	/// Static, so berserk state is shared by all riders. The color fade restarts from white, and
	/// the meter counters start from the current run.
	/// </summary>
	private static void StartBerserk()
	{
		started = true;
		colorInterpolateScale = 0;
		
		if(TittleManager.Instance != null)
			TittleManager.Instance.ShowText(new TittleInfo("BERSERK SHEEP !"), TittlePos.Center);
		IsSheepBerserk = true;
		startRun = GameInfo.GetInstance().GetRun();
		lastRun = startRun;
	}
	
	/// <summary>
	/// Resets the 4-vertex meshes to white and drops a SheepLevel of 5 back to 4.
	/// </summary>
	private static void EndBerserk()
	{
		IsSheepBerserk = false;
		
		if(TittleManager.Instance != null)
			TittleManager.Instance.ShowText(new TittleInfo("BERSERK SHEEP OFF"), TittlePos.Center);
		
		started = false;
		
		colorInterpolateScale = 0;
		
		velocityAdd = 0.0f;
		
		if(meshFilter != null)
		{
			foreach(var line in meshFilter)
			{
				if(line.mesh.vertexCount == 4)
				{
					line.mesh.colors = new Color[]{Color.white,Color.white,Color.white,Color.white};
				}
			}
		}
		
		if(BonusX.SheepLevel == 5)
			BonusX.SheepLevel --;
	}
	
	void FixedUpdate () 
	{
		if(IsFly())
		{
			float velY = body.velocity.y;
			RaycastHit hit;
			// Landing is accepted only when the sweep hits something tagged Ground while moving
			// down. The vertical velocity is then zeroed after LandGround.
			bool hited = body.SweepTest(Vector3.up,out hit, velY * Time.deltaTime);
			if (hited && hit.transform.CompareTag("Ground") && velY < 0)
			{
				LandGround();

				Vector3 vel = body.velocity;
				vel.y = 0;
				body.velocity = vel;
			}
		}
		
		if(stopVelicity && m_inHole)
		{
			Vector3 vel = body.velocity;
			vel.x = 0;
			body.velocity = vel;
			stopVelicity = false;
		}
		
		if(m_inHole) {
			Vector3 pos = selfTransform.position;
			
			// Lava splash states advance in order: UnderDown becomes In below y 2, and Out becomes
			// UnderUp above y -3. Initialize and FallInHole reset the state to UnderDown.
			if(lavaDustState == LavaDustState.UnderDown && pos.y < 2f)
			{
				Vector3 mp = new Vector3(selfTransform.position.x - 0.42f, Ground.GetInstance().GetYPosGround(), 0f);
				EffectManager.Instance.SpawnLavaSplash(mp, 1);
				lavaDustState = LavaDustState.In;
				for(int i = 0; i < LavaDustListeners.Count; i++)
				{
					LavaDustListeners[i].Event(lavaDustState);
				}
			}
			else
				if(lavaDustState == LavaDustState.Out && pos.y > -3f)
			{
				Vector3 mp = new Vector3(selfTransform.position.x - 0.33f, Ground.GetInstance().GetYPosGround(), 0f);
				EffectManager.Instance.SpawnLavaSplash(mp, 1);
				lavaDustState = LavaDustState.UnderUp;
				for(int i = 0; i < LavaDustListeners.Count; i++)
				{
					LavaDustListeners[i].Event(lavaDustState);
				}
			}
			
			SetInvulnerableTime(1.0f);
			
			
			float groundY = Ground.GetInstance().GetYPosGround();
			// Depth progress: y is clamped to [-5, 0] and negated, then groundY + 1 is added. With
			// y -3 and groundY 0 this gives 4. The local pos becomes a raycast probe 3 units ahead
			// at y 2.
			float progress = -MathUtil.Max(MathUtil.Min(pos.y, 0f), -5f) + groundY + 1;
			
			pos.x += progress * 0.75f;
			pos.y = 2f;
			
			// Once the climb lifts the collider bottom above ground, the rider leaves the hole
			// with an upward speed of 5 and gravity off.
			if(GetColliderBottom() > groundY + 0.05f && damaged) {
				FallInHole(false, true);

				HoleSound(true);

				IsRun = true;
				SetUpSpeed(5);
				return;
			}
			else if(damaged)
			{
				SetUpSpeed(0);
				pos = selfTransform.position;
				// Scripted climb: the upward speed drops by 18 per second while moving the
				// transform directly, since SetUpSpeed(0) has disabled gravity.
				yVelFromHole -= Time.deltaTime * 18f;
				pos.y += Time.deltaTime * yVelFromHole;
				selfTransform.position = pos;
			}
			
			RaycastHit hit;
			
			bool hited = Physics.Raycast(pos, new Vector3(0, -10, 0),out hit , 20.0f);
			
			// In the sinking phase, the first ground found within 20 units below the probe clamps
			// y to at least -5 and sets the climb speed. For example, progress 4 gives 28.
			if (hited && hit.transform.CompareTag("Ground") && !damaged) {
				pos = selfTransform.position;
				if(pos.y < -5)
					pos.y = -5;
				
				selfTransform.position = pos;
				
				yVelFromHole = (progress + 10) * 2f;
				if(lavaDustState == LavaDustState.In)
				{
					lavaDustState = LavaDustState.Out;
					for(int i = 0; i < LavaDustListeners.Count; i++)
					{
						LavaDustListeners[i].Event(lavaDustState);
					}
				}
				damaged = true;
			}
		}
	}
	
	/// <summary>
	/// The boost grows by 4 and then decays by 0.89 each frame, approaching about 32.4. On the
	/// first frame it stays 0 because started is still false. This rider's velocity is copied from
	/// the current player plus the boost.
	/// </summary>
	private void BerserkUpdate()
	{	
		if(!IsSheepBerserk)
			return;
		
		PlayObject player = GameInfo.GetInstance().Player;	
		
		if(started)
			velocityAdd += 4f;
		
		velocityAdd *= 0.89f;
		
		Vector3 vel = (player).rigidbody.velocity;
		
		vel.x += velocityAdd;
		
		rigidbody.velocity = vel;
		
		if(!started)
		{
			meshFilter = GetComponentsInChildren<MeshFilter>();
			StartBerserk();
		}
		
		started = true;
		
		if(GameInfo.GetInstance().GetRun() - startRun >= runWhileActive)
		{
			EndBerserk();
		}
		else if(GameInfo.GetInstance().GetRun() - lastRun > 25)
		{
			lastRun = GameInfo.GetInstance().GetRun();
			if(TittleManager.Instance != null)
				TittleManager.Instance.ShowText(new TittleInfo((runWhileActive - 25f*(int)((lastRun - startRun)/25f)) + " METERS LEFT", 0f), TittlePos.Center);
		}
		
		colorAngle += 0.05f;
		
		// The tint fades from white to the cycling colors over 100 frames.
		if(started && colorInterpolateScale < 1f)
			 colorInterpolateScale += 0.01f;
		
		if(meshFilter != null)
		{
			foreach(var line in meshFilter)
			{
				if(line.mesh.vertexCount == 4)
				{
					float px = Mathf.Cos(colorAngle);
					float py = Mathf.Sin(colorAngle);
					Color[] colors = new Color[]{new Color( Mathf.Abs(px), Mathf.Abs(py), 1f - Mathf.Abs(px)),
													 new Color( Mathf.Abs(py), Mathf.Abs(px), 1f - Mathf.Abs(px)),
													 new Color( Mathf.Abs(px), Mathf.Abs(py), 1f - Mathf.Abs(py)),
													 new Color( Mathf.Abs(py), Mathf.Abs(px), 1f - Mathf.Abs(py))};
					
					line.mesh.colors = new Color[]{Color.Lerp(Color.white,colors[0],colorInterpolateScale),
									  Color.Lerp(Color.white,colors[1],colorInterpolateScale),
									  Color.Lerp(Color.white,colors[2],colorInterpolateScale),
									  Color.Lerp(Color.white,colors[3],colorInterpolateScale)};
				}
				
			}
		}
		
	}
	
	/// <summary>
	/// Static berserk state, shared across every rider instance and kept between activations.
	/// </summary>
	private static float lastRun = 0;
	private static float startRun = 0;
	
	private static bool started = false; 
	
	private static MeshFilter[] meshFilter = null;
	
	private static float colorAngle = 0;
	private static float colorInterpolateScale = 0;
	
	private static float velocityAdd = 0;
	
	/// <summary>
	/// Meters run from the start of berserk until it ends.
	/// </summary>
	private static float runWhileActive = 200;
}
