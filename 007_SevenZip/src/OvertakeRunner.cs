using System;
using UnityEngine;
/// <summary>
/// Zombie runner that chases the player on the INFERNO background. Alive, its x is the player's x
/// minus an offset that springs toward SetTargetX's target, with the spring's speed clamped to
/// moveSpeed; a sensor triggers random jumps. On a hit it either turns briefly pass-through (Casper
/// layer) or dies. A dead runner slides and sinks, then is moved 20 units behind the camera and
/// reinitialized. In go-away mode it keeps its last speed and is deactivated once 30 units from the
/// camera. Sound indices are static and shared, with -2 meaning not resolved yet.
/// </summary>
public class OvertakeRunner : PlayObject, ISoundBundleLoader
{
    private const float RUNNER_GROUND_Y = 1.59829f;
    private const string SOUNDS_RUNNER_FALL = "Objects/Runner/Fall";
    private const string SOUNDS_ZOMBIE_ALIVE = "Objects/Zombies/alive";
    private const string SOUNDS_ZOMBIE_NOT_ALIVE = "Objects/Zombies/not_alive";
    private static int soundRunnerFall = -2;
    private static int soundZombieAlive = -2;
    private static int soundZombieNotAlive = -2;
    [SerializeField]
    private float moveSpeed = 10f;
    private float casperTime = 1f;
    [SerializeField]
    private float deltaFactor = 1f;
    [SerializeField]
    private float velocityFactor = 1.5f;
    [SerializeField]
    private float deltaOffsetFactor = 2f;
    [SerializeField]
    private float offsetFactor = 2f;
    [SerializeField]
    private Cmp_OvertakeRunnerVisual visual;
    [SerializeField]
    private int skinID;
    [SerializeField]
    private GameObject sensorObject;
    private int layerCasper;
    private int layerRunner;
    private int layerShadow;
    private int layerCoins;
    private Rigidbody body;
    /// <summary>
    /// Number of Ground colliders currently touching; zero means in the air.
    /// </summary>
    private int groundCounter;
    private bool dead;
    private float dieStartX;
    private float topY;
    private bool dieXLerp;
    private bool lockVelocity;
    private bool goAway;
    private float offset;
    private float deadTime;
    private float oldOffset;
    private float currentOffset;
    private float offsetVelocity;
    private AudioSource sourceFall;
    private AudioSource sourceSay;
    private SoundsPlayer player;
    void ISoundBundleLoader.OnLoaded()
    {
        // Resolves the zombie voice indices once per class after the sound bundle loads.
        if (OvertakeRunner.soundZombieAlive == -2)
            OvertakeRunner.soundZombieAlive = this.player.GetFoldexIndex("Objects/Zombies/alive");
        if (OvertakeRunner.soundZombieNotAlive != -2)
            return;
        OvertakeRunner.soundZombieNotAlive = this.player.GetFoldexIndex("Objects/Zombies/not_alive");
    }

    public Cmp_OvertakeRunnerVisual Visual
    {
        get
        {
            return this.visual;
        }
    }

    public int SkinID
    {
        get
        {
            return this.skinID;
        }
    }

    public Rigidbody Body
    {
        get
        {
            return this.body;
        }
    }

    private bool IsCanJump
    {
        get
        {
            return this.groundCounter > 0;
        }
    }

    public bool IsFly()
    {
        return this.groundCounter < 1;
    }

    public bool IsDead()
    {
        return this.dead;
    }

    private void SetLayer(int layerMask)
    {
        // Whatever layer the body takes, a living runner keeps its sensor on the runner layer.
        base.SetLayer(layerMask);
        if (this.dead)
            return;
        this.sensorObject.layer = this.layerRunner;
    }

    public void Jump(float speed)
    {
        if (this.dead)
            return;
        // Jumps on about 35% of calls and only when grounded, at 65–100% of the given speed; for
        // 19.8 that is 12.87 to 19.8.
        if ((double) UnityEngine.Random.value > 0.649999976158142 && this.IsCanJump)
        {
            Vector3 velocity = this.body.velocity;
            velocity.y = speed * UnityEngine.Random.Range(0.65f, 1f);
            this.body.velocity = velocity;
            this.visual.Jump();
        }
    }

    public void CasperTime(float time)
    {
        // Update moves the runner back to the runner layer when this time runs out.
        this.SetLayer(this.layerCasper);
        this.casperTime = time;
    }

    private void LandGround()
    {
        this.visual.LandGround();
    }

    public void Die(float speed = 0.0f)
    {
        if (this.dead)
            return;
        this.dead = true;
        // A zero speed uses the default launch of (15, -25).
        this.body.velocity = (double) speed > 0.0 ? new Vector3(speed, -25f, 0.0f) : new Vector3(15f, -25f, 0.0f);
        this.body.drag = 1.4f;
        this.body.mass = 150f;
        this.SetLayer(this.layerShadow);
        Vector3 position = this.PlayTransform.position;
        this.topY = position.y;
        this.dieStartX = position.x;
        // The forward slide in Update is applied only if the runner died on the ground.
        this.dieXLerp = !this.IsFly();
        this.visual.Die();
        // A random delay of up to 1 s must pass before the corpse can be respawned.
        this.deadTime = UnityEngine.Random.Range(0.0f, 1f);
        PursuitController.ToBackOvertakeRunner(this);
    }

    public void GoAway()
    {
        if (this.goAway)
            return;
        this.goAway = true;
        this.casperTime = 0.0f;
        // Stores the world speed it was moving at, so go-away keeps that pace; a zero casperTime
        // stops Update from changing the layer.
        this.oldOffset = this.offsetVelocity + PlayerVelocityInfo.Instance.GetVelocity();
        this.SetLayer(this.layerRunner);
    }

    private void Run()
    {
        if ((double) Time.timeScale <= 0.0)
            return;
        Vector3 position = this.PlayTransform.position;
        PlayObject playObject = GameInfo.GetInstance().Player;
        if (this.goAway || playObject == null || playObject is PlayerFall || (playObject is PlayerRevivalAnimation || Hades.Instance.IsShowed))
        {
            this.GoAway();
            position.x += this.oldOffset * Time.deltaTime;
            position.y = MathUtil.Max(position.y, 1.59829f);
            this.PlayTransform.position = position;
            this.visual.Run();
        }
        else
        {
            this.moveSpeed = Hades.ZombieMoveSpeed;
            // Target offset is 30 when the player is a BattleGermes, otherwise SetTargetX's value.
            // For a target of 5, a current offset of 8, dt 0.02 and multiplier 1, the velocity
            // drops by 0.06.
            this.offsetVelocity = Mathf.Clamp(this.offsetVelocity + ((!(GameInfo.GetInstance().Player is BattleGermes) ? (float) this.offset : 30f) - this.currentOffset) * Time.deltaTime * Hades.ZombieAccelerationMultiplier, -this.moveSpeed, this.moveSpeed);
            this.currentOffset += this.offsetVelocity * Time.deltaTime * Hades.ZombieVelocityMultiplier;
            position.x = playObject.PlayTransform.position.x - this.currentOffset;
            // Keeps the runner from sinking below ground height.
            position.y = MathUtil.Max(position.y, 1.59829f);
            this.PlayTransform.position = position;
            this.visual.Run();
        }
    }

    public override void KillPlayObject()
    {
        base.KillPlayObject();
        // Dies with the default launch velocity.
        this.Die(0.0f);
    }

    public void StartOvertake()
    {
        this.Sound_Alive();
    }

    public override string GetKeyName()
    {
        return "_minigame/RunnerOvertake" + this.skinID;
    }

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            this.layerCasper = LayerMask.NameToLayer("Casper");
            this.layerCoins = LayerMask.NameToLayer("_obstacles/Coin");
            this.layerRunner = LayerMask.NameToLayer("_obstacles/Runner");
            this.layerShadow = LayerMask.NameToLayer("Shadow");
            this.body = this.rigidbody;
            this.FirstInitializationSounds();
        }
        this.dead = false;
        this.SetLayer(this.layerCasper);
        this.body.mass = 70f;
        this.body.drag = 0.0f;
        Vector3 position = this.PlayTransform.position;
        // Starts below the ground on the Casper layer for 1 s. The current offset is measured from
        // the player, so Run does not snap the runner forward.
        position.y = -3.40171f;
        this.PlayTransform.position = position;
        this.casperTime = 1f;
        this.oldOffset = 0.0f;
        this.currentOffset = GameInfo.GetInstance().Player.PlayTransform.position.x - this.PlayTransform.position.x;
        this.offsetVelocity = 0.0f;
        this.goAway = false;
        // When not paused, the alive voice plays half the time.
        if ((double) Time.timeScale <= 0.0 || (double) UnityEngine.Random.value <= 0.5)
            return;
        this.Sound_Alive();
    }

    private void Update()
    {
        // Leaving INFERNO removes the runner from the pursuit and deactivates it.
        if (BackgroundController.Instance.CurrentBG != BackgroundType.INFERNO)
        {
            PursuitController.DelOvertakeRunner(this);
            PlayObjectStorage.GetInstance().DeactivatePlayObject((PlayObject) this);
            return;
        }
        // Counts down only while positive, switching to the runner layer on the frame it crosses
        // zero.
        if ((double) this.casperTime > 0.0 && (double) (this.casperTime -= Time.deltaTime) <= 0.0)
            this.SetLayer(this.layerRunner);
        if (this.dead)
        {
            if (this.lockVelocity)
            {
                this.body.velocity = Vector3.zero;
            }
            else
            {
                Vector3 velocity = this.body.velocity;
                velocity.y = Mathf.Min(0.0f, velocity.y);
                this.body.velocity = velocity;
            }
            Vector3 position = this.PlayTransform.position;
            // topY only falls, so a bounce cannot lift the corpse, and it never goes below 2.
            this.topY = position.y = MathUtil.Max(2f, MathUtil.Min(this.topY, position.y));
            if (this.dieXLerp)
                position.x = this.dieStartX + 4f * Mathf.Min(1f, this.visual.CurAnimTime / (this.visual.CurAnimLength * 0.5f));
            this.PlayTransform.position = position;
            if ((double) this.deadTime > 0.0)
            {
                this.deadTime -= Time.deltaTime;
            }
            else if ((double) Camera.mainCamera.transform.position.x - (double) position.x > 30.0 && (double) this.casperTime <= 0.0)
            {
                PlayObject playObject = GameInfo.GetInstance().Player;
                if (this.goAway || playObject == null || playObject is PlayerFall || playObject is PlayerRevivalAnimation)
                {
                    PursuitController.DelOvertakeRunner(this);
                    PlayObjectStorage.GetInstance().DeactivatePlayObject((PlayObject) this);
                    return;
                }
                Vector3 vector3 = this.PlayTransform.position;
                vector3.x = Camera.mainCamera.transform.position.x - 20f;
                vector3.y = MathUtil.Max(vector3.y, 1.59829f);
                this.PlayTransform.position = vector3;
                this.InitializeWithComponents(false, false);
            }
        }
        else
        {
            this.Run();
            if (this.goAway)
            {
                if ((double) MathUtil.Abs(Camera.mainCamera.transform.position.x - this.PlayTransform.position.x) > 30.0)
                {
                    PursuitController.DelOvertakeRunner(this);
                    PlayObjectStorage.GetInstance().DeactivatePlayObject((PlayObject) this);
                }
                // The not-alive voice plays once, shared through PursuitController, when the
                // falling player is within 3 units.
                if (PursuitController.CanSayNotAlive)
                {
                    PlayObject player = GameInfo.GetInstance().Player;
                    if (player is PlayerFall && (double) MathUtil.Abs(this.PlayTransform.position.x - player.PlayTransform.position.x) < 3.0)
                    {
                        PursuitController.CanSayNotAlive = false;
                        this.Sound_NotAlive();
                    }
                }
            }
        }
        // Mirrors the ground counter so the visual plays the jump clip in the air.
        this.visual.isJump = !this.IsCanJump;
    }

    public void SetTargetX(float targetDistance)
    {
        this.offset = targetDistance;
    }

    private void OnCollisionEnter(Collision other)
    {
        GameObject gameObject = other.gameObject;
        if (gameObject.CompareTag("Ground"))
        {
            // Only the first Ground contact, as the counter goes from 0 to 1, counts as landing.
            if (++this.groundCounter >= 2)
                return;
            this.LandGround();
        }
        else
        {
            // A harmless SheepHappy is ignored. Any other hit turns the runner pass-through for
            // 0.2 s about 65% of the time, and otherwise kills it, with a stronger launch from
            // SheepFly or Bull.
            if (gameObject.CompareTag("SheepHappy") && !gameObject.GetComponent<SheepHappy>().IsDangerous(true))
                return;
            if ((double) UnityEngine.Random.value > 0.349999994039536)
                this.CasperTime(0.2f);
            else if (gameObject.CompareTag("SheepFly") || gameObject.CompareTag("Bull"))
                this.Die(25f);
            else
                this.Die(0.0f);
        }
    }

    private void OnCollisionExit(Collision other)
    {
        if (!other.gameObject.CompareTag("Ground"))
            return;
        --this.groundCounter;
    }

    private void FirstInitializationSounds()
    {
        this.player = SoundsPlayer.Instance;
        // Falls reuse any existing AudioSource; voices get their own added source.
        this.sourceFall = this.audio;
        if (this.sourceFall == null)
            this.sourceFall = this.gameObject.AddComponent<AudioSource>();
        if (this.sourceSay == null)
            this.sourceSay = this.gameObject.AddComponent<AudioSource>();
        if (OvertakeRunner.soundRunnerFall == -2)
            OvertakeRunner.soundRunnerFall = this.player.GetFoldexIndex("Objects/Runner/Fall");
        SoundsManager.Instance.AddListener((ISoundBundleLoader) this);
    }

    private void Sound_FallOnGround()
    {
        this.player.PlayFolder(this.sourceFall, OvertakeRunner.soundRunnerFall, QueueType.NotEnqueueForce);
    }

    private void Sound_Alive()
    {
        this.player.PlayFolder(this.sourceSay, OvertakeRunner.soundZombieAlive, QueueType.NotEnqueue);
    }

    private void Sound_NotAlive()
    {
        this.player.PlayFolder(this.sourceSay, OvertakeRunner.soundZombieNotAlive, QueueType.NotEnqueueForce);
    }
}
