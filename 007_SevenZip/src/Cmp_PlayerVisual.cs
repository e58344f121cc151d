/*
 * Chooses the player's body, cloak and levitation-cloak animations. Its inputs are player
 * callbacks (IPlayer), cycle-end events from the body model, emotion changes and the hand bullet
 * count. Static fields hold the run, jump and combo name arrays and their current indices, shared
 * with other components through the RUN_NAME/JUMP_NAME/COMBO_JUMP_NAME indexers. These arrays
 * exist only after the first Initialize. Emotions choose the run variant, mid-air bounces step
 * through jump and combo variants, and cycle-end events chain one animation into the next. A
 * lockAnimationSpeed flag decides whether Update scales playback by the player's velocity.
 */
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

public class Cmp_PlayerVisual : Cmp_VisualBase, IAnimEventListener, IPlayer, HandBulletManager.IHandBulletEvents, PlayerEmotionManager.IListener
{
    /// <summary>
    /// Peak sway angle in degrees for levitation; Levitation swings between +10 and -10.
    /// </summary>
    private static float MAX_LEVITATON_ROTATION = 10f;
    /// <summary>
    /// Set on each Initialize and cleared on Deactivate; OnChangeEmotion restarts the run only
    /// while this is non-null.
    /// </summary>
    private static Cmp_PlayerVisual thisRef = null;

    [SerializeField]
    private static int runAnimsCount = 5;
    /// <summary>
    /// Index into RUNS_NAMES chosen by OnChangeEmotion, from 0 for HAPPY to 4 for ANGRY.
    /// </summary>
    private static int runCurrentIndex = 0;

    /// <summary>
    /// Indexer returning null for indexes outside 0..run count-1.
    /// </summary>
    public static readonly RunName RUN_NAME = new RunName();


    [SerializeField]
    private static int jumpAnimsCount = 3;
    /// <summary>
    /// Current regular jump variant; randomized on each Initialize and advanced by ExtraJump.
    /// </summary>
    private static int jumpCurrentIndex = 0;

    public static readonly JumpName JUMP_NAME = new JumpName();

    [SerializeField]
    private static int comboJumpAnimsCount = 2;
    /// <summary>
    /// Current combo jump variant; reset to 0 on Initialize, landing and the start of each regular
    /// jump.
    /// </summary>
    private static int comboCurrentIndex = 0;

    public static readonly ComboJumpName COMBO_JUMP_NAME = new ComboJumpName();

    private const string EX_CLOAK_NAME = "exCloak";
    private const string MODEL_BODY_NAME = "body";
    private const string EX_CLOAK_LEVITATION_NAME = "exCloakLevitation";

    public const string EX_AMIN_CLOAK = "anim_cloak_single";
    public const string EX_ANIM_CLOAK_FLY = "anim_cloak_fly";
    public const string EX_ANIM_CLOAK_FLY_SUPPORT = "anim_cloak_fly_support";
    public const string ANIM_RUN = "run";
    public const string ANIM_JUMP = "jump";
    public const string ANIM_JUMP_ON_GO_UP = "jump1";
    public const string ANIM_JUMPIDLE = "jumpIdle";
    public const string ANIM_LEVITATION = "levitation";
    public const string ANIM_LEVITATION_NO_CLOAK = "levitationNoCloak";
    public const string ANIM_LEVITATION_IDLE = "levitationIdle";

    public const string ANIM_CABRA_RUN = "ShepoRun";
    public const string ANIM_CABRA_JUMP = "ShepoJump";
    public const string ANIM_CABRA_JUMP_IDLE = "ShepoJumpIdle";
    public const string ANIM_DAMAGE_RUN = "damageRun";

    public const string ANIM_FLUTTER = "flutter";

#pragma warning disable
	[SerializeField]
    Cmp_PlayerVHead cmp_PlayerHead;
	
    [SerializeField]
    ModelSheme cmp_HeadRotator;

    private exSpriteAnimation m_exCloak;
    private ModelSheme m_modelBody;

    private Player m_player;
    private CapsuleCollider m_collider;
    private Transform m_selfTransform;

    private exSpriteAnimation m_exCloakLevitation;

    /// <summary>
    /// Position on the levitation sway curve, kept in 0..1.
    /// </summary>
    private float levitationWeight = 0;

    public static int RUN_ANIMS_COUNT
    {
        get { return Cmp_PlayerVisual.runAnimsCount; }
    }

    public static int JUMP_ANIMS_COUNT
    {
        get { return Cmp_PlayerVisual.jumpAnimsCount; }
    }

    public static int COMBO_JUMP_ANIMS_COUNT
    {
        get { return Cmp_PlayerVisual.comboJumpAnimsCount; }
    }

    /// <summary>
    /// When true, Update plays at speed 1 instead of scaling with velocity; Run clears it, while
    /// jumps, flying states, collisions and death set it.
    /// </summary>
    private bool lockAnimationSpeed = false;

#pragma warning restore

    private const float SPEED_TO_ANIM_COEF = 0.5f;
    private const float ANIM_SPEED_UPDATE_INTERVAL = 5f;
    private const int COMBOS_FOR_SWITCH = 3;

    private static string[] RUNS_NAMES;
    private static string[] JUMPS_NAMES;
    private static string[] COMBO_JUMPS_NAMES;

    /// <summary>
    /// Bounces counted since the last landing; ExtraJump switches to combo animations once it
    /// exceeds 3.
    /// </summary>
    private int comboCount = 0;
    /// <summary>
    /// Time of the last Initialize; LandGround spawns no dust splash during the first 0.3 seconds
    /// after it.
    /// </summary>
    private float firstDust = 0f;
    /// <summary>
    /// Countdown in seconds, decreased in Update; JumpDown only switches to jump idle once it
    /// reaches 0.
    /// </summary>
    private float delayForJumpIdle;
    private static Cmp_PlayerVisual instance;
    public static Cmp_PlayerVisual Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// First init finds the body and cloaks by child name, builds the head, rotator and body
    /// hierarchy, registers cycle events and builds the name arrays. Every init then restarts the
    /// run animation and resets jump and combo state. It also syncs the hand model with the bullet
    /// count and picks the bullet model parent.
    /// </summary>
    public override void Initialize(bool firstInit)
    {
        thisRef = this;
        base.Initialize(firstInit);

        if (firstInit)
        {
            Cmp_PlayerVisual.instance = this;

            m_player = playObject as Player;
            m_player.AddListener(this);
            m_selfTransform = transform;
            m_collider = (CapsuleCollider)m_player.collider;

            m_modelBody = transform.FindChild(MODEL_BODY_NAME).GetComponent<ModelSheme>();
            m_exCloak = transform.FindChild(EX_CLOAK_NAME).GetComponent<exSpriteAnimation>();

            // The head goes under the rotator and the rotator under the body, so head motion
            // follows body animation.
            cmp_HeadRotator.AddObjectToParent(cmp_PlayerHead.transform);
            
            m_modelBody.AddObjectToParent(cmp_HeadRotator.transform);
            m_modelBody.AddObjectToParent(m_exCloak.transform, 1);

            m_exCloakLevitation = m_selfTransform.FindChild(EX_CLOAK_LEVITATION_NAME).GetComponent<exSpriteAnimation>();

            // Only these five animations report cycle ends to AnimCycleEvent.
            m_modelBody.AddCycleEvent(ANIM_LEVITATION, this);
            m_modelBody.AddCycleEvent(ANIM_JUMP, this);
            m_modelBody.AddCycleEvent(ANIM_DAMAGE_RUN, this);
            m_modelBody.AddCycleEvent(ANIM_CABRA_JUMP, this);
            m_modelBody.AddCycleEvent(ANIM_FLUTTER, this);

            // Names are "run1".."runN", "jump1".."jumpN" and "comboJump1".."comboJumpN", numbered
            // from 1 while indices start at 0.
            RUNS_NAMES = new string[runAnimsCount];
            for (int i = 0; i < runAnimsCount; ++i)
            {
                RUNS_NAMES[i] = ANIM_RUN + (i + 1);
            }

            JUMPS_NAMES = new string[jumpAnimsCount];
            for (int i = 0; i < jumpAnimsCount; ++i)
            {
                JUMPS_NAMES[i] = ANIM_JUMP + (i + 1);
            }

            COMBO_JUMPS_NAMES = new string[comboJumpAnimsCount];
            for (int i = 0; i < comboJumpAnimsCount; ++i)
            {
                COMBO_JUMPS_NAMES[i] = "comboJump" + (i + 1);
            }

            HandBulletManager.Instance.AddListener(this);
        }

        SetAnimationRun();
        firstDust = Time.time;

        PlayerEmotionManager.AddListener(this);

        // Integer Random.Range excludes the maximum, so with 3 jump animations the index is 0, 1
        // or 2.
        jumpCurrentIndex = UnityEngine.Random.Range(0, jumpAnimsCount);
        comboCurrentIndex = 0;
        comboCount = 0;

        OnBulletsCountChange(HandBulletManager.Instance.HandBulletCount);

        // Uses the body's "nulPatrol" node as bullet model parent if the model has one, else this
        // object's transform.
        var t = m_modelBody.FindNode("nulPatrol");
        if(t != null)
        {
            HandBulletManager.Instance.SetActiveModelParentTransform(t);
        }
        else
        {
            HandBulletManager.Instance.SetActiveModelParentTransform(selfTransform);
        }

        delayForJumpIdle = 0;
    }

    /// <summary>
    /// Shows the "hendPatron" node while any bullets remain and the "hendOff" node otherwise; a
    /// node missing from the model is skipped.
    /// </summary>
    public void OnBulletsCountChange(int count)
    {
        var t = m_modelBody.FindNode("hendPatron");
        var o = m_modelBody.FindNode("hendOff");
        if(count > 0)
        {
            if(t != null) t.gameObject.SetActiveRecursively(true);
            if(o != null) o.gameObject.SetActiveRecursively(false);
        }
        else
        {
            if(t != null) t.gameObject.SetActiveRecursively(false);
            if(o != null) o.gameObject.SetActiveRecursively(true);
        }
    }

    public ModelSheme ModelBody
    {
        get { return m_modelBody; }
    }

    public override void Deactivate()
    {
        base.Deactivate();
        thisRef = null;
    }

    /// <summary>
    /// Each listed emotion selects a run variant. SUSPICIOUS reverses the head only once, and a
    /// later HAPPY re-arms it. Other emotion values leave the index unchanged.
    /// </summary>
    public void OnChangeEmotion(PlayerEmotions emotion, PlayerEmotions prev)
    {
        switch (emotion)
        {
            case PlayerEmotions.HAPPY:
                Cmp_PlayerVisual.runCurrentIndex = 0;
                canReverseHead = true;
                break;
            case PlayerEmotions.SUSPICIOUS:
                Cmp_PlayerVisual.runCurrentIndex = 1;
                if (canReverseHead)
                {
                    Cmp_PlayerHeadModel.ReverseHead(1,0,null, null);
                    canReverseHead = false;
                }
                break;
            case PlayerEmotions.SCARY:
                Cmp_PlayerVisual.runCurrentIndex = 2;
                break;
            case PlayerEmotions.HYSTERIC:
                Cmp_PlayerVisual.runCurrentIndex = 3;
                break;
            case PlayerEmotions.ANGRY:
                Cmp_PlayerVisual.runCurrentIndex = 4;
                break;
        }
        // A flying player keeps its air animation; the new run variant starts when Run is next
        // called.
        if (thisRef != null && thisRef.m_player.IsFly() == false)
            thisRef.Run();
    }

    private IEnumerator ReturnHead(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (this.enabled && this.gameObject != null && this.gameObject.active)
        {
        }
    }

    /// <summary>
    /// Static, so the one-time head reversal is shared by all instances.
    /// </summary>
    private static bool canReverseHead = true;

    public void Created()
    {
        if (m_player.IsFly())
            JumpDown();
        else
            Run();
    }

    /// <summary>
    /// Clears any levitation sway and cloak first. With a sheep on the head and the player on the
    /// ground, the cabra run is started. The chosen run variant restarts unless it or the damage
    /// run is already playing, so damage plays out before running resumes.
    /// </summary>
    public void Run()
    {
        StopLevitationAnimation();

        if (SheepocabraOnHeadController.Instance.CountOfLive > 0 && !m_player.IsFly() && m_modelBody.IsPlaying(ANIM_CABRA_RUN) == false)
            m_modelBody.Play(ANIM_CABRA_RUN);
        if (m_modelBody.IsPlaying(RUNS_NAMES[runCurrentIndex]) == false && m_modelBody.IsPlaying(ANIM_DAMAGE_RUN) == false)
            SetAnimationRun();

        lockAnimationSpeed = false;
    }

    void SetAnimationRun()
    {
        m_modelBody.Play(RUNS_NAMES[runCurrentIndex]);
        m_exCloak.Play(EX_AMIN_CLOAK);
    }

    /// <summary>
    /// For the first three bounces (comboCount up to 3), it cycles regular jumps, e.g. with 3
    /// variants index 2 wraps to 0. Later bounces cycle combo jumps, e.g. with 2 variants 0 goes to
    /// 1 and 1 wraps to 0. A combo jump is restarted even if already playing. Passing false replays
    /// the current variant.
    /// </summary>
    private void ExtraJump(bool changeIndex = true)
    {
        if (comboCount <= 3)
        {
            comboCurrentIndex = 0;
            if (changeIndex)
                jumpCurrentIndex = (++jumpCurrentIndex >= jumpAnimsCount) ? 0 : jumpCurrentIndex;
            if (!m_modelBody.IsPlaying(JUMPS_NAMES[jumpCurrentIndex]))
                m_modelBody.Play(JUMPS_NAMES[jumpCurrentIndex]);
        }
        else
        {
            if (changeIndex)
                comboCurrentIndex = (++comboCurrentIndex >= comboJumpAnimsCount) ? 0 : comboCurrentIndex;
            m_modelBody.Play(COMBO_JUMPS_NAMES[comboCurrentIndex]);
        }
    }

    /// <summary>
    /// With a sheep on the head only the cabra jump is used. While a combo is running,
    /// CollisionWith's ExtraJump handles the animation, so Jump does nothing. Otherwise an in-air
    /// jump advances a jump variant and a ground jump plays the plain jump, unless the damage run
    /// is playing.
    /// </summary>
    public void Jump()
    {
        lockAnimationSpeed = true;
        StopLevitationAnimation();

        if (SheepocabraOnHeadController.Instance.CountOfLive > 0)
        {
            if (m_modelBody.IsPlaying(ANIM_CABRA_JUMP) == false)
                m_modelBody.Play(ANIM_CABRA_JUMP);

            return;
        }

        if (comboCount > 0)
            return;

        comboCurrentIndex = 0;
        if (m_modelBody.IsPlaying(ANIM_DAMAGE_RUN) == false)
        {
            if (m_player.IsFly())
            {
                ExtraJump();
            }
            else
            {
                if (!m_modelBody.IsPlaying(ANIM_JUMP))
                    m_modelBody.Play(ANIM_JUMP);
            }
        }
    }

    public void Invulnerable(float time)
    { }

    void Update()
    {
        // On the ground, the cabra run is kept while a sheep is alive; once none remains but the
        // cabra run still plays, Run switches back to the normal run.
        if(m_player.IsFly() == false)
        {
            if(SheepocabraOnHeadController.Instance.CountOfLive > 0)
            {
                if(m_modelBody.IsPlaying(ANIM_CABRA_RUN) == false)
                    m_modelBody.Play(ANIM_CABRA_RUN);
            }
            else if(m_modelBody.IsPlaying(ANIM_CABRA_RUN))
                Run();
        }

        // Unlocked speed is 1 + 0.3 × velocity coefficient, e.g. a coefficient of 1 plays at 1.3.
        m_modelBody.SetCurAnimSpeed(lockAnimationSpeed ? 1 : (1 + 0.30f * PlayerVelocityInfo.Instance.VelocityCoef));

        delayForJumpIdle -= Time.deltaTime;
    }

    public void Die()
    {
        lockAnimationSpeed = true;
    }

    public void DieOf(PlayObject killer)
    {
        lockAnimationSpeed = true;
    }

    /// <summary>
    /// The splash appears below the collider center, lowered by 0.4 × height - 0.4 (height 2 lowers
    /// it by 0.4) and shifted 0.4 along x. Landing also clears combo state and the jump-idle delay.
    /// </summary>
    public void LandGround()
    {
        if (firstDust + 0.3f < Time.time)
        {
            Vector3 pos = m_selfTransform.position + m_collider.center;
            pos.y -= 0.4f*m_collider.height - 0.4f;
            pos.x += 0.4f;
            EffectManager.Instance.SpawDustSplash(pos, 0.013f);
        }

        comboCount = 0;
        comboCurrentIndex = 0;
        delayForJumpIdle = 0f;
    }

    private float vSpeed = PlayerVelocityInfo.MAX_VELOCITY - 8;

    /// <summary>
    /// Runs only while flying and not fluttering. It swaps the normal cloak for the levitation
    /// cloak and starts the levitation animation unless levitation or its idle is already playing.
    /// It then rocks the body between +10 and -10 degrees along LevitationCurve.
    /// </summary>
    public void Levitation()
    {
        if (!m_player.IsFly() || m_modelBody.IsPlaying(ANIM_FLUTTER) == true)
            return;

        lockAnimationSpeed = true;

        m_exCloak.gameObject.active = false;
        m_exCloakLevitation.gameObject.active = true;
        switch (m_modelBody.GetCurAnimStateName())
        {
            case ANIM_LEVITATION:
            case ANIM_LEVITATION_IDLE:
                break;
            default:
                m_modelBody.Play(ANIM_LEVITATION);
                m_exCloakLevitation.Play(EX_ANIM_CLOAK_FLY_SUPPORT);
                break;
        }
        if(!levInited)
        {
            levInited = true;
            levA = Quaternion2DHelper.RotationWithDegrees(MAX_LEVITATON_ROTATION);
            levB = Quaternion2DHelper.RotationWithDegrees(-MAX_LEVITATON_ROTATION);
        }
        // Each levitation starts rocking in a random direction, from a quarter of the curve
        // forward or three quarters backward.
        if(m_player.IsLevitationStart)
        {
            levDir = UnityEngine.Random.value > 0.5f ? 1f : -1f;
            levitationWeight = (levDir > 0f) ? 0.25f : 0.75f;
        }
        selfTransform.rotation = MathUtil.Lerp(levA, levB, LevitationCurve.Evaluate(levitationWeight));

        // The weight moves 0.75 per second and wraps to stay in 0..1, e.g. 0.98 + 0.05 = 1.03
        // becomes 0.03, so one full sweep takes about 1.33 seconds.
        levitationWeight += levDir * Time.smoothDeltaTime * 0.75f;
        if(levDir > 0f)
        {
            if(levitationWeight > 1) levitationWeight--;
        }
        else
        {
            if(levitationWeight < 0f) levitationWeight++;
        }
            
        
    }

    private Quaternion newRotation = Quaternion2DHelper.RotationWithDegrees(MAX_LEVITATON_ROTATION);

    /// <summary>
    /// Switches to jump idle only when the combo delay has expired, idle is not already playing,
    /// and the player is flying but not levitating. The normal cloak's single animation is started
    /// if it is not playing.
    /// </summary>
    public void JumpDown()
    {
        StopLevitationAnimation();

        lockAnimationSpeed = true;
        if (delayForJumpIdle <= 0f && !m_modelBody.IsPlaying(ANIM_JUMPIDLE) && !m_player.IsLevitation && m_player.IsFly())
        {
            // Leaving levitation tilts the normal cloak 45 degrees when the idle starts.
            if ((m_modelBody.IsPlaying() && m_modelBody.GetCurAnimStateName() == ANIM_LEVITATION))
                m_exCloak.transform.rotation = Quaternion2DHelper.RotationWithDegrees(45);
            m_modelBody.Play(ANIM_JUMPIDLE);
        }

        if (m_exCloak.IsPlaying(EX_AMIN_CLOAK) == false)
            m_exCloak.Play(EX_AMIN_CLOAK);
    }

    /// <summary>
    /// A jump-down collision counts as a bounce. The 0.2 second delay stops JumpDown from replacing
    /// the new jump variant with jump idle right away.
    /// </summary>
    public void CollisionWith(string tag, bool isJumpDown)
    {
        lockAnimationSpeed = true;
        if (isJumpDown)
        {
            comboCount++;
            ExtraJump();
            delayForJumpIdle = 0.2f;
        }
    }

    #region IPlayer implementation

    public void PlayerEvent(EPlayerEvent plEvent, object obj)
    {
        switch (plEvent)
        {
            // Damage events override whatever is playing; the damage run's cycle end later returns
            // to jump idle or running.
            case EPlayerEvent.DamageRun:
            case EPlayerEvent.DamageJump:
            case EPlayerEvent.LostSheep:
                cmp_PlayerHead.Damage();
                m_modelBody.CurAnimStop();
                m_modelBody.Play(ANIM_DAMAGE_RUN);
                break;
            case EPlayerEvent.Fly:

                // afterFlutterState records what follows a flutter: 0 is jump idle, 1 is
                // levitation without cloak. A running flutter is left to finish and AnimCycleEvent
                // applies the choice.
                afterFlutterState = 0;

                if (!m_modelBody.IsPlaying(ANIM_FLUTTER))
                    JumpDown();
                break;
            case EPlayerEvent.LevitationNoCloak:

                afterFlutterState = 1;

                if (!m_modelBody.IsPlaying(ANIM_FLUTTER))
                    PlayLevitationNoCloak();
                break;
            case EPlayerEvent.LevitationEnd:

                afterFlutterState = 0;

                if (!m_modelBody.IsPlaying(ANIM_FLUTTER))
                    JumpDown();

                break;
            // A new flutter always restarts from its beginning.
            case EPlayerEvent.Fluttering:
                m_modelBody.CurAnimStop();
                m_modelBody.Play(ANIM_FLUTTER);
                break;
        }
    }
    /// <summary>
    /// Skipped while it or the damage run is already playing. Otherwise the head is also switched
    /// to its levitation face.
    /// </summary>
    private void PlayLevitationNoCloak()
    {
        if (!m_modelBody.IsPlaying(ANIM_LEVITATION_NO_CLOAK) && !m_modelBody.IsPlaying(ANIM_DAMAGE_RUN))
        {
            m_modelBody.Play(ANIM_LEVITATION_NO_CLOAK);
            m_modelBody.SetCurAnimSpeed(1f);
            cmp_PlayerHead.LevitationNoCloak();
        }
    }

    #endregion

    /// <summary>
    /// Resetting rotation to identity undoes the levitation sway. The normal cloak is re-shown only
    /// while this object is active.
    /// </summary>
    void StopLevitationAnimation()
    {
        m_exCloakLevitation.gameObject.active = false;
        if (this.gameObject.active)
            m_exCloak.gameObject.active = true;
        this.transform.rotation = Quaternion.identity;
    }
    private Quaternion levA;
    private Quaternion levB;
    private bool levInited = false;

    [SerializeField]
    private AnimationCurve LevitationCurve;

    private float levDir = 1f;

    private int afterFlutterState = 0;

    #region IAnimEventListener implementation

    public void AnimEvent(string eventName, ModelSheme mdScheme) { }

    /// <summary>
    /// Chains animations at cycle end. Cabra jump becomes its idle. Levitation switches the cloak
    /// to flying and goes idle once vertical velocity is 0 or less. Jump goes to JumpDown. Damage
    /// run goes to JumpDown in the air or asks the player to run on the ground. Flutter follows
    /// afterFlutterState.
    /// </summary>
    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
        switch (animName)
        {
            case ANIM_CABRA_JUMP:
                m_modelBody.Play(ANIM_CABRA_JUMP_IDLE);
                break;
            case ANIM_LEVITATION:
                m_exCloakLevitation.Play(EX_ANIM_CLOAK_FLY);
                if (m_player.GetVelocityY() <= 0)
                    m_modelBody.Play(ANIM_LEVITATION_IDLE);
                break;
            case ANIM_JUMP:
                JumpDown();
                break;
            case ANIM_DAMAGE_RUN:
                if (m_player.IsFly())
                    JumpDown();
                else
                    m_player.Run();
                break;
            case ANIM_FLUTTER:
                if (afterFlutterState == 0)
                    JumpDown();
                else
                    PlayLevitationNoCloak();
                break;
        }
    }

    public void InHole()
    { }

    #endregion

    #region VHelpers
    
    /// <summary>
    /// The three nested indexers give read-only, bounds-checked access to the static name arrays,
    /// returning null outside the range.
    /// </summary>
    public class RunName
    {
        public string this[int index]
        {
            get
            {
                if (index >= 0 && index < Cmp_PlayerVisual.runAnimsCount)
                    return Cmp_PlayerVisual.RUNS_NAMES[index];
                else
                    return null;
            }
        }
    }

    public class JumpName
    {
        public string this[int index]
        {
            get
            {
                if (index >= 0 && index < Cmp_PlayerVisual.jumpAnimsCount)
                    return Cmp_PlayerVisual.JUMPS_NAMES[index];
                else
                    return null;
            }
        }
    }

    public class ComboJumpName
    {
        public string this[int index]
        {
            get
            {
                if (index >= 0 && index < Cmp_PlayerVisual.comboJumpAnimsCount)
                    return Cmp_PlayerVisual.COMBO_JUMPS_NAMES[index];
                else
                    return null;
            }
        }
    }

    #endregion
}
