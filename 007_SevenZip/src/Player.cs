/*
 * Runs a side-scrolling runner character on a rigidbody. Player decides whether it is airborne by
 * comparing its capsule bottom with the Ground height, and freezes the body's Y position while it
 * stands on the ground. It handles jumps, gliding, flutters, falling into and climbing out of
 * holes, layered death protection and handing control to rider objects, and it reports each of
 * these to registered IPlayer listeners. PlayerCloakController uses a timer to send a cloak bonus
 * after the player in survival levels. The static PlayerCloakLife holds whether the cloak is worn;
 * Player.Die reads it to absorb one hit, and Player.Levitation reads it to refuse gliding.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Player state is split between its own flags and the rigidbody's constraints. Initialize must run
/// once with firstInit true, because that call caches the transform, body and collider that every
/// later method uses.
/// </summary>
public class Player : PlayerExtenser, IBackgroundListener
{
        public const float INVULNERABLE_TIME = 2.0f;
        private const float IS_JUMP_UP_TIME = 0.2f;

        private const float MIN_HELMET_VELOCITY = 25f;
        private const float MAX_HELMET_VELOCITY = 37f;
        /// <summary>
        /// Sets the helmet's launch speed on death as MIN_HELMET_VELOCITY + curve(velocity
        /// coefficient) * 12. A curve value of 1 gives 25 + 12 = 37.
        /// </summary>
        [UnityEngine.SerializeField]
        private AnimationCurve m_curveHelmet;

        /// <summary>
        /// The dust effect's alpha falls linearly from 1 to 0 over this many seconds in
        /// FixedUpdate; with 2.5 s left, alpha is 0.5.
        /// </summary>
        private const float SMOKE_TIME = 5f;

        //визуал персонажа
        private Cmp_PlayerVisual PlayerVisual;

        //флаги
        private bool m_isFly = false;


        //компоненты
        private Rigidbody body;
        private Transform selfTransform; 
        private Transform colliderTransform;
        private CapsuleCollider capsule;
        /// <summary>
        /// Distance from the transform position down to the capsule's bottom. With height 2 and
        /// center.y -0.15 it is 1 - (-0.15) = 1.15.
        /// </summary>
        private float capsuleBottomOffset;

        //Прочие переменные
        private float groundError = 0.01f;
       [UnityEngine.SerializeField]
        private ParticleSystem pEff;

        /// <summary>
        /// Created only on the first Initialize, so AddListener and the event senders rely on that
        /// call having run. AddListener rejects duplicates.
        /// </summary>
        private List<IPlayer> m_listeners;

        /// <summary>
        /// Set by Die and by the sheep-rider handoff, and cleared by Initialize. While it is set,
        /// further real deaths and the hole update are skipped.
        /// </summary>
        private bool m_dead;
        private bool m_inHole;
		/// <summary>
		/// Controls the hole sequence in FixedUpdate. FallInHole(true) clears it so the body sinks
		/// under physics; a downward ray that hits Ground sets it again, which starts the scripted
		/// rise out of the hole.
		/// </summary>
		private bool damaged;
		/// <summary>
		/// A one-shot request that FixedUpdate consumes only while in a hole, by zeroing horizontal
		/// velocity once.
		/// </summary>
		private bool stopVelicity;
        private float smokeElapsedTime;
    

        /// <summary>
        /// The vertical velocity sampled in every FixedUpdate before the hole branch. IsJumpDown
        /// uses it to tell falling from rising.
        /// </summary>
        public float m_lastStepSpeedY { get; private set; }

        /// <summary>
        /// Advances UnderDown -&gt; In -&gt; Out -&gt; UnderUp inside the hole update, with a lava
        /// splash on two of the changes and a notification to lava listeners on each. It is reset
        /// to UnderDown by Initialize and by entering a hole.
        /// </summary>
        private LavaDustState lavaDustState; 

        List<ILavaDustState> LavaDustListeners = new List<ILavaDustState>();

        public override string GetKeyName()
        {
            return PlayStorageKeys.PLAYER;
        }

        /// <summary>
        /// The firstInit block caches components; every call, including reuse from storage, resets
        /// velocity, depth, layer, flags, effects and timers.
        /// </summary>
        public override void Initialize(bool firstInit)
        {
            base.Initialize(firstInit);

            if (firstInit) {
                selfTransform = PlayTransform;
                body = rigidbody;

                m_listeners = new List<IPlayer>();

                capsule = (CapsuleCollider)collider;
                CalculateColliderBottomOffset();
                marketController = FM_Controller.Instance;

                colliderTransform = capsule.transform;
                PlayerVisual = GetComponentInChildren<Cmp_PlayerVisual>();
            }

            rigidbody.velocity = Vector2.zero;
            Vector3 pos = selfTransform.position;
            // Z is kept at 0 because the body's constraints freeze Z, so the player moves only in
            // the X/Y plane.
            pos.z = 0f;
            selfTransform.position = pos;

            SetLayer(LayerMask.NameToLayer(PlayStorageKeys.PLAYER));

            if (!firstInit) {
                // On reuse the object registers itself again as the current GameInfo player.
                GameInfo.GetInstance().Player = this;
            }

            SetInvulnerableTime(Player.INVULNERABLE_TIME);
            m_dead = false;
            m_lastStepSpeedY = 0f;
            m_inHole = false;
			// Turns collision between the player layer and the Ground layer back on. This setting
			// is global to those layers, not to this object.
			Physics.IgnoreLayerCollision(LayerMask.NameToLayer(PlayStorageKeys.PLAYER), LayerMask.NameToLayer("Ground"), false);
            // Decides grounded versus airborne from the fresh position. Through SetIsFly this
            // either snaps to the ground and freezes Y, or sends a Fly event.
            CheckIsFlying();


			stopVelicity = false;
            IsRun = true;

			// Reset so a hole entered later starts from the sinking phase. FallInHole clears this
			// flag.
			damaged = true;
            lavaDustState = LavaDustState.UnderDown;
            smokeElapsedTime=0f;
            pEff.Play();
            // The smoke effect is started with zero alpha and no loop, so it stays invisible until
            // a hole landing restarts it in white.
            pEff.startColor = new Color(1f, 1f, 1f, 0f);
            pEff.loop = false;

            timeOnGround = 0f;

            additionalSpeed = 0f;
        }

        private void CalculateColliderBottomOffset()
        {
            // The capsule bottom lies at center.y - height/2 in local space, so this is its depth
            // below the transform.
            capsuleBottomOffset = capsule.height * 0.5f - capsule.center.y;
        }

        public override void InitializeComplete()
        {
            base.InitializeComplete();

            // Repeats the airborne/grounded decision once the base completion step has run.
            CheckIsFlying();
        }

        /// <summary>
        /// Sets the timer, tells listeners, then re-evaluates flying. Each call can therefore fire
        /// LandGround or a Fly event, and the hole update makes this call on every physics step.
        /// </summary>
        void Invulnerable(float time)
        {
            SetInvulnerableTime(time);

            foreach (IPlayer listener in m_listeners) {
                listener.Invulnerable(time);
            }

            CheckIsFlying();
        }

        public void AddListener(IPlayer listener)
        {
            if (!m_listeners.Contains(listener)) {
                m_listeners.Add(listener);
            }
        }

        public void RemoveListener(IPlayer listener)
        {
            m_listeners.Remove(listener);
        }

        public  bool IsFly()
        {
            return m_isFly;
        }

        float timeOnGround;
        /// <summary>
        /// Reset to 0 by Initialize and LandGround and increased every frame, including in the air,
        /// so it measures time since the last landing.
        /// </summary>
        public float TimeOnGround { 
            get {
                return timeOnGround;
            }
        }

        const float VELOCITY_TIMEOUT_COLLISION_WITH_GROUND = 0.08f;
        /// <summary>
        /// True for the first 0.08 s after a landing.
        /// </summary>
        public bool IsLandGroundTimeout { 
            get { 
                return timeOnGround <= VELOCITY_TIMEOUT_COLLISION_WITH_GROUND;
            }
        }

        /// <summary>
        /// Counts as flying only if the collider bottom is more than 2 * groundError (0.02) above
        /// the ground. With ground 0 and offset 1.15, y = 1.18 gives 0.02 &gt; 0.01, so flying; y =
        /// 1.17 gives 0.01, so grounded.
        /// </summary>
        public void CheckIsFlying()
        {
            float yPos = selfTransform.position.y - capsuleBottomOffset - groundError;

            SetIsFly(yPos > Ground.GetInstance().GetHeighGround() + groundError);
        }

        /// <summary>
        /// Acts even when the value is unchanged. Landing always runs LandGround, and taking off
        /// always unfreezes Y and sends Fly.
        /// </summary>
        private void SetIsFly(bool isFly)
        {
            m_isFly = isFly;

            if (!m_isFly) {
                LandGround();
            } else {
                SetRigidBodyPositionYConst(false);
                SendEvent(EPlayerEvent.Fly);
            }
        }

        #region IBackgroundListener

        /// <summary>
        /// Static, so it affects every Player. While it is true, SetOnGround, Jump and LandGround
        /// do nothing. FallInHole clears it.
        /// </summary>
        public static bool inHoleCreate = false;
        #region IBackgroundListener implementation

        /// <summary>
        /// Both background events are accepted and ignored.
        /// </summary>
        public void IBackgroundListenerEvent(BackgroundType bgType, BackgroundEvent bgEvent)
        {
            switch (bgEvent) {
                case BackgroundEvent.Hided:
                    break;

                case BackgroundEvent.Showed:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// The scripted vertical speed for rising out of a hole. FixedUpdate decreases it by 18 per
        /// second, and a ground hit in the hole restarts it.
        /// </summary>
        private float yVelFromHole = -25f;
        private float yPosFromHole = 15f;
        /// <summary>
        /// Returns early when the hole state is unchanged, so repeated calls are harmless. m_inHole
        /// is assigned before Die runs, so Die's lava-helmet check sees the new state.
        /// </summary>
        public void FallInHole(bool inHole, bool die = true)
        {
            inHoleCreate = false;
            Vector3 velocity = body.velocity;
            if (m_inHole == inHole) {
                return;
            }

            m_inHole = inHole;

            SetIsFly(true);

            if (!inHole) {
                // Leaving the hole restores the player layer and grants half the usual
                // invulnerability.
                SetLayer(LayerMask.NameToLayer(PlayStorageKeys.PLAYER));
                stopVelicity = false;
                Invulnerable(Player.INVULNERABLE_TIME * 0.5f);
            } else {
                // Entering puts the object on the Ground layer, notifies listeners, optionally
                // tries to kill, and then starts the sinking phase.
                SetLayer(LayerMask.NameToLayer("Ground"));

                HoleSound(false);

                foreach (IPlayer listener in m_listeners) {
                    listener.InHole();
                }

                if (die) {
                    Die();
                }

                // Die may have been absorbed by invulnerability, the helmet or a spare life; only
                // a surviving player gets the extra invulnerability.
                if (!m_dead) {
                    Invulnerable(Player.INVULNERABLE_TIME * 0.5f);
                }

	            LevitationEnd();
				damaged = false;
				lavaDustState = LavaDustState.UnderDown;

                TaskController.Instance.AddPoint<TaskCompleteLocation>((int)LocationsKeys.LocationEnum.Inferno);
            }
        }

        /// <summary>
        /// Listeners are notified in insertion order on each lava dust state change. Duplicates are
        /// ignored.
        /// </summary>
        public void AddLavaStateListener(ILavaDustState listener)
        {
            if (!LavaDustListeners.Contains(listener))
            {
                LavaDustListeners.Add(listener);
            }
        }

        public void DeleteLavaStateListener(ILavaDustState listener)
        {
            LavaDustListeners.Remove(listener);
        }


        #endregion IBackgroundListener

        public bool IsInHole
        {
            get {
                return m_inHole;
            }
        }

        public bool IsRun{
            get;set;
        }

		public void StopVelocity(bool stop=true) {
			stopVelicity = stop;
        }


        /// <summary>
        /// Does nothing while in a hole. Otherwise it puts the collider bottom exactly on the
        /// ground, and LandGround then raises it by half of groundError.
        /// </summary>
        public void SetOnGround()
        {
            if (m_inHole || inHoleCreate) {
                return;
            }

            Vector3 position = selfTransform.position;
            position.y = Ground.GetInstance().GetHeighGround() + capsuleBottomOffset;
            selfTransform.position = position;
            SetIsFly(false);
        }

        public float GetVelocityY()
        {
            return body.velocity.y;
        }

        public float GetVelocityX()
        {
            return body.velocity.x;
        }

        /// <summary>
        /// These setters keep the other velocity components, including Z.
        /// </summary>
        public void SetVelocityY(float y)
        {
            Vector3 velocity = body.velocity;
            velocity.y = y;
            body.velocity = velocity;
        }

        public void SetVelocity(Vector2 vel)
        { 
            Vector3 velocity = body.velocity;
            velocity.x = vel.x;
            velocity.y = vel.y;
            body.velocity = velocity;
        }

        public bool IsLevitation
        {
            get;
            private set;
        }

        /// <summary>
        /// Announces creation and grants half the usual invulnerability, 1 second.
        /// </summary>
        public override void Play()
        {
            foreach (IPlayer listener in m_listeners) {
                listener.Created();
            }

            Invulnerable(Player.INVULNERABLE_TIME * 0.5f);
        }

        public void PlayAnimation(EPlayerEvent playerEvent)
        {
            PlayerVisual.PlayerEvent(playerEvent, null);
        }

        public void Run()
        {
            foreach (IPlayer listener in m_listeners) {
                listener.Run();
            }
        }

        /// <summary>
        /// Also turns gravity back on, which SetGravity or other callers may have switched off.
        /// </summary>
        public void SetSpeed(float speed)
        {
            Vector3 velicity = body.velocity;
            velicity.x = speed;
            body.velocity = velicity;
            body.useGravity = true;
        }

        public void Stop()
        {
            body.velocity = Vector3.zero;
        }
        public void AddSheepocabra(bool fromPlayer=false)
        {
            SheepocabraOnHeadController.Instance.AddSheepocabra(Cmp_PlayerVisual.Instance.ModelBody, fromPlayer);
        }

        /// <summary>
        /// Returns 1 - jumpPenalty * carried count. Wearing the cloak refunds one jumpPenalty, and
        /// the result is never below 0.5. With penalty 0.1 and 3 carried it is 0.8 with the cloak
        /// and 0.7 without; 10 carried gives 0.5. With none carried and the cloak worn it is 1.1.
        /// </summary>
        private float ComputeSheepocabraJumpPenalty()
        {
            float penalty = 1f - SheepocabraOnHeadController.Instance.jumpPenalty * SheepocabraOnHeadController.Instance.CountOfLive;
            if (!PlayerCloakLife.CloakLost)
                penalty += SheepocabraOnHeadController.Instance.jumpPenalty;

            if (penalty < 0.5f)
                penalty = 0.5f;

            return penalty;
        }

        /// <summary>
        /// Ignored in a hole. The speed is scaled by the carried-creature factor, and JumpHard is
        /// sent for any real reduction.
        /// </summary>
        public void Jump(float vy)
        {
            if (m_inHole || inHoleCreate) {
                return;
            }
            // штраф за прыжок с Sheepocabra
            if (SheepocabraOnHeadController.Instance.CountOfLive > 0)
            {
                float k = ComputeSheepocabraJumpPenalty();
                vy *= k;
                if (k < 0.999f) {
                    SendEvent(EPlayerEvent.JumpHard);
                }
            }
            SetUpSpeed(vy);

            foreach (IPlayer listener in m_listeners) {
                listener.Jump();
            }

            // m_isFly is set directly, so no Fly event is sent. Y must be unfrozen here, otherwise
            // the new vertical speed could not move the body while it is frozen on the ground.
            m_isFly = true;
            SetRigidBodyPositionYConst(false);

        }

        /// <summary>
        /// Same lift as Jump but without the hole check, the penalty or the listener calls.
        /// </summary>
        public void FakeJump(float vy)
        {
            SetUpSpeed(vy);
            m_isFly = true;
            SetRigidBodyPositionYConst(false);
        }

        public void LevitationEnd()
        {
            IsLevitation = false;
            SendEvent(EPlayerEvent.LevitationEnd);
        }


        public void PrevPlayer(PlayObject prevPlayer)
        {
            // Sends LostSheep only when the player being replaced was a sheep rider.
            if (prevPlayer is PlayerSheepRider) {
                SendEvent(EPlayerEvent.LostSheep);
            }
        }

        void SendEvent(EPlayerEvent plEvent)
        {
            foreach (IPlayer listener in m_listeners) {
                listener.PlayerEvent(plEvent, null);
            }
        }

        public bool IsJumpDown()
        {
            // True only while airborne and falling as of the last physics step.
            return m_lastStepSpeedY < 0f && m_isFly;
        }
        public override void Deactivate()
        {
        }

        /// <summary>
        /// Sets only the vertical speed and keeps X and Z.
        /// </summary>
        public void SetUpSpeed(float speed)
        {
            Vector3 velocity = body.velocity;
            velocity.y = speed;
            body.velocity = velocity;
        }

        public void SetGravity(bool flag)
        {
            body.useGravity = flag;
        }

        /// <summary>
        /// Does nothing when the object is inactive. Otherwise it always ends the combo, stops
        /// speech and sends a damage event; gliding is ended only when airborne. It then returns
        /// early if protected. Spare lives are spent in this order: GameInfo lives, then the cloak,
        /// then FM2_BonusLife, and only after that a real death.
        /// </summary>
        public void Die()
        {
            if (!gameObject.active) {
                return;
            }
            
            ComboManager.GetInstance().EndCombo();
            GetComponent<PlayerSounds>().StopReplic();

            EPlayerEvent plEvent = m_isFly ? EPlayerEvent.DamageJump : EPlayerEvent.DamageRun;
            if (m_isFly) {
                LevitationEnd();
            }

            SendEvent(plEvent);

			// Invulnerability, a won survival game, or being in a hole with lava protection
			// cancels the hit after the damage event has already been sent.
			if (IsInvulnerable() || MainThread.GetInstance().SurvivalGameState==MainThread.SurvivalGameStates.Win
                || m_inHole && HelmetInferno.ProtectionFromLava)
            {
                return;
            }

            if (GameInfo.GetInstance().AdditionalLifes > 0)
            {
                // Uses a GameInfo spare life and renews the full invulnerability.
                GameInfo.GetInstance().AdditionalLifes--;
                SetInvulnerableTime(Player.INVULNERABLE_TIME);
            }
            else
            {
                if (!m_dead) {
                    // KillCloak returns true only if the cloak was worn, so the cloak absorbs
                    // exactly one hit and then shows the loss titles.
                    if (PlayerCloakLife.KillCloak())
                    {
                        SetInvulnerableTime(Player.INVULNERABLE_TIME);
                        TittleInfo[] texts = new TittleInfo[]{new TittleInfo("CAPE LOST", -1.5f, 1f),
                            new TittleInfo("CAN'T GLIDE ", 2.0f, 1f)};
                        if(TittleManager.Instance!=null)
                            TittleManager.Instance.ShowText(texts,TittlePos.LeftTop);
                        BonusX.CloakLevel = 0;
                        return;
                    }

                    if (FM2_BonusLife.AdditionalLifes > 0)
                    {
                        FM2_BonusLife.AdditionalLifes--;
                        SetInvulnerableTime(Player.INVULNERABLE_TIME);
                        return;
                    }

                    // Carried creatures are detached and killed before listeners hear of the
                    // death.
                    SheepocabraOnHeadController.Instance.RemoveParents();
                    SheepocabraOnHeadController.Instance.KillAllSheepocabras(0);

                    foreach (IPlayer listener in m_listeners) {
                        listener.Die();
                    }

                    // In a hole, the next physics step zeroes horizontal velocity.
                    if (m_inHole) {
                        stopVelicity = true;
                    }

                    smokeElapsedTime = 0f;
                    pEff.loop = false;
                    pEff.Stop();

                    //создаём груз
                    PlayerFall playerFall = PlayObjectStorage.GetInstance().CreatePlayObjectByName(PlayStorageKeys.PLAYER_FALL, PlayTransform.position, Quaternion.identity, null, false) as PlayerFall;

                    if (playerFall != null && m_inHole) {
                        playerFall.LastVelY = body.velocity.y;
                    }


                    // The object is deactivated through storage before it is flagged dead.
                    Hide();
                    m_dead = true;

					Helmet helmet = (Helmet)PlayObjectStorage.GetInstance().CreatePlayObjectByName(PlayStorageKeys.OTHER_HELMET, PlayTransform.position + new Vector3(0.6f, 1, 0), Quaternion.identity, null, false);
					float speed=MIN_HELMET_VELOCITY+m_curveHelmet.Evaluate(PlayerVelocityInfo.Instance.VelocityCoef)*12f;
					// The helmet flies at 40 degrees above +X with the curve-based speed.
					helmet.rigidbody.velocity = speed * (Quaternion2DHelper.RotationWithDegrees(40f)*Vector3.right);
                    
                }
                PlayerEmotionManager.UnLockEmotion();
            }

        }
        /// <summary>
        /// The killer is recorded before Die runs. Listeners receive DieOf even when Die was
        /// absorbed.
        /// </summary>
        public void DieOf(PlayObject killer)
        {
            GameInfo.GetInstance().Killer = killer;
            Die();

            foreach (IPlayer listener in m_listeners) {
                listener.DieOf(killer);
            }
        }

        public void DieOfInstant(PlayObject killer)
        {
            GameInfo.GetInstance().Killer = killer;

            // Each pass resets invulnerability and calls Die, which uses up one spare life or the
            // cloak, until a real death sets m_dead.
            while (!m_dead) {
                SetInvulnerableTime(-1f);
                Die();
            }

            foreach (IPlayer listener in m_listeners) {
                listener.DieOf(killer);
            }
        }

        FM_Controller marketController;

        /// <summary>
        /// Ignored while in or creating a hole. It places the collider bottom groundError/2 above
        /// the ground: with ground 0 and offset 1.15, y = 1.155, which CheckIsFlying reads as
        /// grounded (1.155 - 1.15 - 0.01 &lt; 0.01). Y is then frozen and the ground timer
        /// restarts.
        /// </summary>
        private void LandGround()
        {
            if (m_inHole || inHoleCreate) {
                return;
            }

            foreach (IPlayer listener in m_listeners) {
                listener.LandGround();
            }

            ComboManager.GetInstance().EndCombo();
            IsLevitation = false;
            Run();

            Vector3 pos = transform.position;
            pos.y = Ground.GetInstance().GetHeighGround() + groundError * 0.5f + capsuleBottomOffset;
            transform.position = pos;
            SetRigidBodyPositionYConst(true);
            timeOnGround = 0f;    
        }


        public void CollisionWith(string tag)
        {
            // The falling state is computed now; the overload below takes it from the caller
            // instead.
            bool jumpDown = IsJumpDown();

            foreach (IPlayer listener in m_listeners) {
                listener.CollisionWith(tag, jumpDown);
            }
        }

        public void CollisionWith(string tag, bool isJumpDown)
        {
            foreach (IPlayer listener in m_listeners) {
                listener.CollisionWith(tag, isJumpDown);
            }
        }

        #region переключения на других путников

        private const float SHEEP_RIDER_REPLIC_TIMEOUT = 3.0f;
        /// <summary>
        /// Does nothing when the object is inactive or the player is already dead. The rider is
        /// placed at the average height of player and sheep: y 4 and 2 give 3. It inherits the hole
        /// state without dying, has its collider docked to the sheep's bottom, and keeps horizontal
        /// speed with any upward speed clipped to 0.
        /// </summary>
        public void ChangeToSheepRider(Vector3 sheepPos, float sheepBottom,PlayerSheepRider.SheepTypeEnum sheepType=PlayerSheepRider.SheepTypeEnum.SHEEP)
        {
        if (!gameObject.active)
          return;
            if (gameObject.active && !m_dead) {
                smokeElapsedTime = 0f;
                pEff.loop = false;
                pEff.Stop();
                // Raises the global speed coefficient by 0.1 on each mount.
                PlayerVelocityInfo.Instance.AlgebraicallyIncreaseCoef(0.1f);

                // удаляем Sheepocabra с головы
                SheepocabraOnHeadController.Instance.RemoveParents();

                //компенсация угла наклона
                Vector3 newPos = selfTransform.position;
                Vector3 velocity = rigidbody.velocity;

                newPos.y = 0.5f * (newPos.y + sheepPos.y);
                PlayObject preSheepRider = PlayObjectStorage.GetInstance().CreatePlayObjectByName(sheepType==PlayerSheepRider.SheepTypeEnum.SHEEP?PlayStorageKeys.PLAYER_SHEEP_RIDER:PlayStorageKeys.PLAYER_HAPPY_RIDER, newPos, Quaternion.identity, null, false);
                PlayerSheepRider newSheepRider = (PlayerSheepRider)preSheepRider;

                newSheepRider.FallInHole(m_inHole, false);
                newSheepRider.DockColliderToBottom(sheepBottom);

                if (velocity.y > 0) {
                    velocity.y = 0;
                }

                preSheepRider.rigidbody.velocity = velocity;

                // переносим состояние Control
                Cmp_PlayerControl player_control = this.GetComponentInChildren<Cmp_PlayerControl>();
                Cmp_PlayerSheepRiderControl playersheeprider_control = preSheepRider.GetComponentInChildren<Cmp_PlayerSheepRiderControl>();

                // Jump timing carries over only when the rider's control is the extended type, so
                // a held jump continues.
                if (playersheeprider_control is Cmp_PlayerSheepRiderExControl)
                {
                    Cmp_PlayerSheepRiderExControl pc = playersheeprider_control as Cmp_PlayerSheepRiderExControl;
                    pc.JumpTime = player_control.JumpTime;
                    pc.KeyPressedTime = player_control.KeyPressedTime;
                }

                preSheepRider.transform.parent = selfTransform.parent;

                // The rider takes over the carried creatures. This player is then hidden and
                // flagged dead, so later Die calls on it stop at the m_dead checks.
                newSheepRider.AddSheepocabra(true);
                Hide();
                m_dead = true;
            }
        }

        /// <summary>
        /// Returns null if inactive. Otherwise it spawns the bull rider 5 units above the ground,
        /// under the same parent, and hides this player.
        /// </summary>
        public PlayObject ChangeToBullRider()
        {
            if (!gameObject.active)
                return null;

            // удаляем Sheepocabra с головы
            SheepocabraOnHeadController.Instance.RemoveParents();

            Vector3 newPos = selfTransform.position;

            newPos.y = Ground.GetInstance().GetHeighGround() + 5f;
            PlayObject preBullRider = PlayObjectStorage.GetInstance().CreatePlayObjectByName(PlayStorageKeys.PLAYER_BULL_RIDER, newPos, Quaternion.identity, null, false);

            preBullRider.transform.parent = selfTransform.parent;

            PlayerBullRider bullRider = preBullRider as PlayerBullRider;

            bullRider.AddSheepocabra(true);
            Hide();
            ComboManager.GetInstance().EndCombo();
            return preBullRider;
        }

        public void Hide()
        {
            PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
        }
        #endregion        

        /// <summary>
        /// While grounded Y is frozen so physics cannot move the body vertically; airborne, only
        /// rotation and Z stay frozen.
        /// </summary>
        private void SetRigidBodyPositionYConst(bool value)
        {
            if (value) {
                body.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionY;
            } else {
                body.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
            }
        }

        #region BaseObject
        // Update is called once per frame
        private void Update()
        {
            base.Update();
            UpdateEvent();

            // The flutter cooldown keeps falling below zero without limit, and Flutter treats any
            // value at or below zero as ready.
            timeOnGround += Time.deltaTime;
            flutterCulldownCurrent -= Time.deltaTime;
        }

        public bool IsLevitationStart
        {
            get {
                return isLevitationStart;
            }
        }

        /// <summary>
        /// Refused when the cloak is lost, a creature is carried or the player is in a hole;
        /// IsLevitation is still set and a no-cloak event sent. LevitationStart is sent only on the
        /// false-to-true transition. While the vertical speed is above -0.1 nothing is applied;
        /// otherwise the vertical speed is replaced by speed, so callers pass the descent rate.
        /// </summary>
        public bool Levitation(float speed)
        {
            if (PlayerCloakLife.CloakLost || SheepocabraOnHeadController.Instance.CountOfLive>0 || m_inHole)
            {
                SendEvent(EPlayerEvent.LevitationNoCloak);
                IsLevitation = true;
                return false;
            }

            if (!IsLevitation) {
                SendEvent(EPlayerEvent.LevitationStart);
                isLevitationStart = true;
            }

            IsLevitation = true;

            if (GetVelocityY() > -0.1f) {
                return true;//не нужно левитацию если не упала - защита от дрожания
            }

            Vector3 velocity = body.velocity;
            velocity.y = speed;
            body.velocity = velocity;            
            body.useGravity = true;

            foreach (IPlayer listener in m_listeners) {
                listener.Levitation();
            }

            // The start flag stays set until the first step that actually applies the glide speed.
            isLevitationStart = false;

            return true;
        }

        private bool isLevitationStart;
        private float flutterCulldownCurrent = 0f;

        /// <summary>
        /// Works only while falling, outside holes and with a positive impulse. When the cooldown
        /// has run out, the impulse scaled by the jump penalty is added only if the vertical speed
        /// is below 10, but the cooldown and event apply either way. An impulse of 8 with factor
        /// 0.8 adds 6.4.
        /// </summary>
        public bool Flutter()
        {
			if (PropertiesResolverPlayer.ValueFlutterImpulse<=0f || !IsJumpDown() || m_inHole)
                return false;

            if (flutterCulldownCurrent <= 0f)
            {
                Vector3 velocity = body.velocity;
                if (velocity.y < 10)
                    velocity.y += PropertiesResolverPlayer.ValueFlutterImpulse * ComputeSheepocabraJumpPenalty();

                body.velocity = velocity;
                flutterCulldownCurrent = PropertiesResolverPlayer.ValueFlutterCulldown;
                SendEvent(EPlayerEvent.Fluttering);
                return true;                
            }

            return false;
        }

        private void FixedUpdate()
        {
            #region effects
            //удаляем эффект пыли из пяток если время вышло
            if (pEff.loop)
            {
                // Fades the looping dust until its time runs out, then lets the effect finish
                // without looping.
                smokeElapsedTime -= Time.deltaTime;
                pEff.startColor = new Color(1f, 1f, 1f, smokeElapsedTime / Player.SMOKE_TIME);
                if (smokeElapsedTime < 0f){
                    pEff.loop = false;
                }
            }
            #endregion

            RaycastHit hit;
            if (IsFly()) {
                // Airborne: sweeps the body vertically over this step's travel and lands on a hit
                // tagged Ground. m_isFly is cleared directly, so no Fly-event path runs.
                bool impact = body.SweepTest(new Vector3(0, 1), out hit, body.velocity.y * Time.deltaTime);

                if (impact && hit.transform.CompareTag("Ground")) {
                    m_isFly = false;
                    LandGround();
                }
            } else{
                RaycastHit hi;
                // Grounded: a ray from 10 below rises 8 units, covering y-10 to y-2; a Hole tag
                // under the player makes it airborne.
                bool impac = Physics.Raycast(selfTransform.position + new Vector3(0, -10), new Vector3(0, 1), out hi, 8);
                if (impac && hi.transform.CompareTag("Hole")) {
                    SetIsFly(true);
                }
            }


            if (stopVelicity && m_inHole) {
                Vector3 velocity = body.velocity;
                velocity.x = 0f;
                body.velocity = velocity;
                stopVelicity = false;
            }

            m_lastStepSpeedY = body.velocity.y;


			// Hole update. A dead player stops here; otherwise it keeps renewing invulnerability
			// and runs either the sinking or the rising phase.
			if (m_inHole) {
				Vector3 pos = selfTransform.position;

				if (m_dead) {
					return;
				}

                #region lava dust/splash spawn

                // A splash is spawned when sinking below y 2 and again when rising back above -3.
                if ((lavaDustState == LavaDustState.UnderDown) && (pos.y < 2f))
				{
                    Vector3 dustPos = new Vector3(selfTransform.position.x - 0.42f, Ground.GetInstance().GetYPosGround());

                    EffectManager.Instance.SpawnLavaSplash(dustPos, 1f);

					lavaDustState = LavaDustState.In;
                    for (int i = 0; i < LavaDustListeners.Count; i++)
                    {
                        LavaDustListeners[i].Event(lavaDustState);
                    }

				}
				else if (lavaDustState==LavaDustState.Out && pos.y > -3f)
				{
                    Vector3 dustPos = new Vector3(selfTransform.position.x - 0.33f, Ground.GetInstance().GetYPosGround());

                    EffectManager.Instance.SpawnLavaSplash(dustPos, 1f);

					lavaDustState=LavaDustState.UnderUp;
                    for (int i = 0; i < LavaDustListeners.Count; i++)
                    {
                        LavaDustListeners[i].Event(lavaDustState);
                    }
				}
				#endregion

				Invulnerable(Player.INVULNERABLE_TIME * 0.5f);

				float yPosGround = Ground.GetInstance().GetYPosGround();

                //двигаем игрока в гибели назад
                float yOffsetDistance=-MathUtil.Max(MathUtil.Min(pos.y,0f),-5f) + yPosGround + 1f;

				pos.x += yOffsetDistance*0.75f;
				pos.y = 2f;

				// Rising phase: once the collider bottom clears the ground by 0.05, the player
				// leaves the hole with an upward speed of 5.
				if (GetColliderBottom() > yPosGround + 0.05f && damaged) {
					FallInHole(false);
                    HoleSound(true);
					IsRun = true;
                    SetUpSpeed(5f);
                    return;
				} else if (damaged) {
					SetUpSpeed(0);
					pos = selfTransform.position;

					// Moves the player by hand, with physics vertical speed at 0, decelerating 18
					// per second.
					yVelFromHole -= Time.deltaTime * 18f;
					pos.y += Time.deltaTime * yVelFromHole;
					selfTransform.position = pos;
				}

				RaycastHit hitt;
				// The direction is normalized, so this probes 20 units straight down.
				bool impact = Physics.Raycast(pos, new Vector3(0, -10), out hitt, 20);
                if (impact && hitt.transform.CompareTag("Ground") && !damaged)
                {
                    pos = selfTransform.position;
					if (pos.y < -5)
						pos.y = -5;

					selfTransform.position = pos;
					// Starts the rise at (offset + 10) * 2, so an offset of 4 gives 28. The smoke
					// restarts at full white and lava In becomes Out.
					yVelFromHole = (yOffsetDistance+10f)*2f;

					pEff.Clear(true);
					pEff.loop = true;
                    pEff.startColor =Color.white;
					pEff.Play();
					smokeElapsedTime = Player.SMOKE_TIME;

					if (lavaDustState == LavaDustState.In)
					{
                        lavaDustState = LavaDustState.Out;
                        for (int i = 0; i < LavaDustListeners.Count; i++)
                        {
                            LavaDustListeners[i].Event(lavaDustState);
                        }
					}

					damaged = true;                    
				}
			}
        }
        #endregion

        #region capsule colliider
        /// <summary>
        /// The target bottom is never placed below groundError/2 above the ground. The airborne
        /// state is then re-evaluated.
        /// </summary>
        public void DockColliderToBottom(float globalY)
        {
            Vector3 pos = selfTransform.position;

            globalY = MathUtil.Max(globalY, Ground.GetInstance().GetHeighGround() + groundError * 0.5f);
            pos.y = globalY + capsuleBottomOffset;

            selfTransform.position = pos;

            CheckIsFlying();
        }

        public float GetColliderBottom()
        {
            return selfTransform.position.y - capsuleBottomOffset;
        }

        /// <summary>
        /// Picks center.y 0.31 when airborne and -0.15 when grounded. If it changed, the body is
        /// docked back to the recorded bottom, and afterwards the offset is recomputed.
        /// </summary>
        private void ResizeCollider()
        {
            CapsuleCollider capsule = collider as CapsuleCollider;
            float yOffset = m_isFly ? 0.31f : -0.15f;
            if (capsule.center.y != yOffset) {
                float y = GetColliderBottom();
                capsule.center = new Vector3(0f, yOffset, 0f);
                DockColliderToBottom(y);
            }

            CalculateColliderBottomOffset();
        }
        #endregion

        public float additionalSpeed;
        float offsetPositionX = 0f;
        public float OffsetPositionX { 
            get {
                return offsetPositionX;
            }
            set {
                offsetPositionX = value;
            }
        }
}

/// <summary>
/// Disabled in Awake until LevelStart. Its timer is reset to 0 by every level and player event,
/// which makes LateUpdate choose a new wait.
/// </summary>
public class PlayerCloakController : MonoBehaviour , IMainThread
{
    private float time;
    private Cmp_BonusCloak bonusCloak;
    private bool isSurvival;

    [SerializeField]
    private float timeWaitA = 10.0f;

    [SerializeField]
    private float timeWaitB = 40.0f;

    private void Awake()
    {
        MainThread.GetInstance().AddListener(this);
        enabled = false;
    }

    /// <summary>
    /// Acts only in survival and only while no cloak bonus is active. When the timer is at zero and
    /// the cloak is lost, it waits a random time between timeWaitA and timeWaitB * (1 - speed
    /// total), never less than timeWaitA: 40 with total 0.25 gives 10 to 30, and total 0.9 gives
    /// exactly 10. It counts down only while the battle state is NONE.
    /// </summary>
    private void LateUpdate()
    {
        if (!isSurvival)
            return;

        if (bonusCloak==null || !bonusCloak.gameObject.active)
        {
            if (time <= 0.0f)
            {

                if (PlayerCloakLife.CloakLost)
                {
                    float b = timeWaitB - timeWaitB * PropertiesResolverLevitation.ValueViewCloakSpeedTotal;
                    time = UnityEngine.Random.Range(timeWaitA, b < timeWaitA ? timeWaitA : b);
                }
                else
                    bonusCloak = null;
            }

            else if (Cmp_BattleGermesGame.Instance != null && Cmp_BattleGermesGame.Instance.curState==Cmp_BattleGermesGame.State.NONE)
            {
                time -= Time.deltaTime;

                if (time <= 0.0f)
                {
                    if (PlayerCloakLife.CloakLost)
                    {
                        // When the wait ends with the cloak lost, a new cloak bonus is spawned to
                        // chase the player; if the cloak is worn, an existing one is found and set
                        // to chase.
                        bonusCloak = (Cmp_BonusCloak)PlayObjectStorage.GetInstance().CreatePlayObjectByName(PlayStorageKeys.BONYS_CLOAK, Vector3.zero, Quaternion.identity, null, false);

                        bonusCloak.SetState(Cmp_BonusCloak.CloakState.PURSUIT);
                    }
                    else
                    {
                        bonusCloak = (Cmp_BonusCloak)FindObjectOfType(typeof(Cmp_BonusCloak));
                        if (bonusCloak != null)
                            bonusCloak.SetState(Cmp_BonusCloak.CloakState.PURSUIT);
                    }
                }
            }
        }
    }

    public void LevelStart()
    {

        time = 0.0f;
        enabled = true;

        bonusCloak = null;

        isSurvival = LevelController.IsSurvival;
    }


    public void LevelEnd()
    {
        time = 0.0f;
    }

    public void PlayerDeath()
    {
        time = 0.0f;
    }

    public void PlayerFinish()
    {
        time = 0.0f;
    }

    public void PlayerDeathStart()
    {
        time = 0;
    }
}

/// <summary>
/// life true means the cloak is worn. Player.Die spends it through KillCloak, and NewCloak restores
/// it.
/// </summary>
public static class PlayerCloakLife
{
    private const string REPLIC_CLOAK_LOST = "Hero/FallNoDeath";
    private const string SOUND_CLOAK_LOST = "Objects/Cloak/Lost";
    private const string SOUND_CLOAK = "Objects/Cloak";

    /// <summary>
    /// -2 marks a folder index not yet looked up; the lookup happens on first use and is then
    /// cached.
    /// </summary>
    private static int replicCloakLost = -2;
    private static int soundCloakLost = -2;
    private static bool life = true;
	private static bool canShowLostCloak = false;

	private static List<GameObject> cloaks=new List<GameObject>();

    public static void AddCloakGameObject(GameObject go)
    {
        if (!cloaks.Contains(go))
            cloaks.Add(go);
    }

    public static void NewLevel()
    {
        life = true;
		canShowLostCloak=false;
    }

    /// <summary>
    /// Returns true only if the cloak was worn; that call also spawns a cloak bonus in the LOSS
    /// state at (1, 1) from the player. The lost sound plays only for a worn cloak, but the speech
    /// line plays on every call when playSound is true.
    /// </summary>
    public static bool KillCloak(bool playSound=true)
    {
        if (!CloakLost)
        {
            if (soundCloakLost == -2)
                soundCloakLost = SoundsManager.Instance.GetFolderIndex(SOUND_CLOAK_LOST);

            if (playSound)
                SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceCloak, soundCloakLost, QueueType.NotEnqueueForce);
        }

        bool death = life;
        life = false;

        if (replicCloakLost == -2)
            replicCloakLost = SoundsManager.Instance.GetFolderIndex(REPLIC_CLOAK_LOST);

        if (playSound)
            SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceSay, replicCloakLost, QueueType.NotEnqueueForce);
		
        if (death)
        {
            PlayObject player = GameInfo.GetInstance().Player;

            if (player != null)
            {
                Cmp_BonusCloak bc = (Cmp_BonusCloak)PlayObjectStorage.GetInstance().CreatePlayObjectByName(PlayStorageKeys.BONYS_CLOAK, player.PlayTransform.position + new Vector3(1f, 1f), Quaternion.identity, null, false);
                bc.SetState(Cmp_BonusCloak.CloakState.LOSS);
            }
        }

        return death;
    }

    public static void NewCloak()
    {
        // Does nothing if the cloak is already worn. Otherwise it restores the cloak with task,
        // sound, title, achievement progress, invulnerability and a collect count.
        if (CloakLost)
        {
            TaskController.Instance.AddPoint<TaskGetTheCape>(1);
            life = true;
			canShowLostCloak=false;
            SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, "Hero/BonusTake", QueueType.NotEnqueue);
            SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceCloak, SOUND_CLOAK, QueueType.NotEnqueueForce);
			
			{
				TittleInfo[] texts = new TittleInfo[]{new TittleInfo("CAPE ACQUIRED!", -1.5f, 1f)
				};
				
				if(TittleManager.Instance!=null)
					TittleManager.Instance.ShowText(texts,TittlePos.LeftTop);
				}
			
	        AchievementsListener.AddProgress("ACHIEVEMENT_ID_PLACEHOLDER", 10d / 3d);
			
            //активируем все плащи
			foreach(GameObject go in cloaks)
			{
                // Only registered cloak objects that are inactive and have an active parent are
                // switched back on.
                if (go != null && !go.active && go.transform.parent.gameObject.active)
                    go.active = true;
            }

            PlayObject player = GameInfo.GetInstance().Player;

            if (player != null)
                player.SetInvulnerableTime(Player.INVULNERABLE_TIME); 

            GameInfo.GetInstance().CapeCollectCount++;
        }
    }

    public static bool CloakLost
    {
        get
        {
            return !life;
        }
    }
    /// <summary>
    /// Reset to false by NewLevel and NewCloak; only the setter turns it on.
    /// </summary>
    public static bool CanShowLostCloak {
		get {
			return canShowLostCloak;
		}

		set {
			canShowLostCloak = value;
		}
	}
    
}
