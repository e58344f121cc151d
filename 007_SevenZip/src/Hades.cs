/*
 * Runs a chasing pursuer that stays behind the player along the x axis: each frame Update turns
 * the current gap into a world position and eases a velocity toward a clamped target gap. Damage
 * knocks the pursuer back and counts down lifes, and SetAggressive only switches it to the
 * aggressive state once lifes reach zero. In that state it closes in, temporarily raises
 * PlayerVelocityInfo.AdditionalSpeed and loops fire-breathing heads. Animation cycle callbacks
 * registered in InitializeSheepEvents chain the head and sheep animations through AnimCycleEvent.
 * Sounds are looked up after the sound bundle loads, and weighted throw paths are prepared once in
 * Awake and sampled through static accessors on the single live instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Hades : PlayObject, ISoundBundleLoader, IAnimEventListener
{
    #region Const Settings
    /// <summary>
    /// Body running animation in the normal state; AnimCycleEvent and SetState switch the body to
    /// ANIM_BODY_RUN_ANGRY once lifes drop below one or the state turns aggressive.
    /// </summary>
    private const string ANIM_BODY_RUN = "run";
    public const string ANIM_BODY_RUN_ANGRY = "runAngry";

    /// <summary>
    /// Number of heads; msDogHead, msDogFire and fireLoopIter each hold this many entries, and
    /// dogIndex wraps modulo this value.
    /// </summary>
    private const int dogCount = 2;

    /// <summary>
    /// Название звука двигателя Цербера
    /// </summary>
    private const string SOUNDS_HADES_ENGINE = "Hades/engine";

    /// <summary>
    /// Название звука сирены Цербера
    /// </summary>
    private const string SOUNDS_HADES_SIREN = "Hades/siren";

    /// <summary>
    /// Название звука гудка Цербера
    /// </summary>
    private const string SOUNDS_HADES_HORN = "Hades/klaxon";

    /// <summary>
    /// Название звука рёва Цербера
    /// </summary>
    private const string SOUNDS_HADES_BUGAGA = "Hades/hades_bee";

    /// <summary>
    /// Название звука при удачной атаке по Церберу
    /// </summary>
    private const string SOUNDS_HADES_HIT = "Hades/damage";

    /// <summary>
    /// Название звука нитро Цербера
    /// </summary>
    private const string SOUNDS_HADES_NITRO = "Hades/nitro";
    #endregion

    #region Animations Names
    /// <summary>
    /// Название анимации пса: Ничего не делает
    /// </summary>
    private const string ANIM_DOG_IDLE = "idle";

    /// <summary>
    /// Название анимации пса: Включить огонь
    /// </summary>
    private const string ANIM_DOG_IN_FIRE = "inFire";

    /// <summary>
    /// Название анимации пса: Выключить огонь
    /// </summary>
    private const string ANIM_DOG_OUT_FIRE = "outFire";

    /// <summary>
    /// Название анимации пса: Огненная пасть
    /// </summary>
    private const string ANIM_DOG_LOOP_FIRE = "fireLoop";

    /// <summary>
    /// Название анимации пса: получение урона
    /// </summary>
    public const string ANIM_DAMAGE = "damage";

    /// <summary>
    /// Название анимации пса: получение урона
    /// </summary>
    private const string ANIM_DAMAGE_2 = "damage2";

    /// <summary>
    /// Название анимации : ездит
    /// </summary>
    private const string ANIM_RIDE = "ride";

    /// <summary>
    /// Sheep animations play on the msSheep model, so the run name can match the body's without
    /// clashing; only boomIn and boomOut are registered for cycle callbacks.
    /// </summary>
    private const string sheepAnim_Run = "run",
        sheepAnim_RunFast = "runFast",
        sheepAnim_BoomIn = "boomIn",
        sheepAnim_BoomOut = "boomOut";
    #endregion

    /// <summary>
    /// Number of extra fire-loop cycles per head. Trace with 8: inFire ends and starts the loop,
    /// each loop end decrements the counter from 8 to 0, and the end after it plays outFire, so the
    /// loop runs nine times.
    /// </summary>
    private const int fireLoopIterMax = 8;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; every static accessor below dereferences it, so they
    /// throw NullReferenceException while no instance exists.
    /// </summary>
    private static Hades instance;

    /// <summary>
    /// Read only through the static PursuitStars property.
    /// </summary>
    [SerializeField]
    private int stars = 5;

    /// <summary>
    /// Target gap behind the player in the normal state.
    /// </summary>
    [SerializeField]
    private float defaultDistanceFromPlayer = 12f;

    /// <summary>
    /// Smaller target gap used while aggressive and as the base gap during player acceleration.
    /// </summary>
    [SerializeField]
    private float aggressiveDistanceFromPlayer = 5.5f;

    /// <summary>
    /// Gap used when the pursuer is shown, both as its spawn offset in Show and as the starting
    /// distanceFromPlayer.
    /// </summary>
    [SerializeField]
    private float startDistanceFromPlayer = 20f;

    /// <summary>
    /// Starting approach speed, the clamp on how far the spring term may push per frame, and the
    /// base of the knockback in Damage.
    /// </summary>
    [SerializeField]
    private float moveSpeed = 10f;

    /// <summary>
    /// Value PlayerVelocityInfo.AdditionalSpeed moves toward during acceleration; AggressiveWeight
    /// divides by it.
    /// </summary>
    [SerializeField]
    private float perseyAdditionalSpeed = 5f;

    /// <summary>
    /// Seconds the aggressive state lasts before Update returns the state to Normal.
    /// </summary>
    [SerializeField]
    private float aggressiveDuration = 15f;

    /// <summary>
    /// Seconds the player acceleration lasts after turning aggressive.
    /// </summary>
    [SerializeField]
    private float accelerationDuration = 5f;

    /// <summary>
    /// Number of hits needed before SetAggressive takes effect; lifes is reset to it on every
    /// reset.
    /// </summary>
    [SerializeField]
    private int damageForAggressive = 3;

    /// <summary>
    /// This zombie value and the next two are only exposed through static properties.
    /// </summary>
    [SerializeField]
    private float zombieMoveSpeed = 5f;

    [SerializeField]
    private float zombieVelocityMultiplier = 1f;

    [SerializeField]
    private float zombieAccelerationMultiplier = 2f;

    /// <summary>
    /// Filtered and rewritten into cumulative start offsets by InitializePathsChances, then sampled
    /// by RandomThrowPath.
    /// </summary>
    [SerializeField]
    private ThrowPathData[] throwPaths;

    [SerializeField]
    private HadesAction HitKlaxonAction;

    [SerializeField]
    private HadesAction HitPerseusAction;

    /// <summary>
    /// Returned one per read of VictoryFistPath in round-robin order, starting from
    /// victoryFistPathIndex.
    /// </summary>
    [SerializeField]
    private ThrowPath[] victoryFistPath;
    private int victoryFistPathIndex;

    [SerializeField]
    private float cameraZoom = 1f;

    [SerializeField]
    private float cameraOffset;

    /// <summary>
    /// Hand components that receive klaxon, damage, anger and victory calls from this class.
    /// </summary>
    [SerializeField]
    private HadesHand handLeft;

    [SerializeField]
    private HadesHand handRight;

    /// <summary>
    /// Thrown up by ThrowUp on every full-weight hit in Damage.
    /// </summary>
    [SerializeField]
    private WheelEjection leftWheel;

    /// <summary>
    /// Дочерние физические компоненты Цербера
    /// </summary>
    private List<Rigidbody> bodies;

    /// <summary>
    /// Визуальные дочерние геймобъекты
    /// </summary>
    private List<Transform> transforms = new List<Transform>();

    /// <summary>
    /// Начальные локальные позиции визуальных объектов
    /// </summary>
    private List<Vector3> positions = new List<Vector3>();

    /// <summary>
    /// Начальные локальные повороты визуальных объектов
    /// </summary>
    private List<Quaternion> rotations = new List<Quaternion>();

    /// <summary>
    /// Корневой геймобъект
    /// </summary>
    private GameObject go;

    /// <summary>
    /// Трансформ корневого геймобъекта
    /// </summary>
    private Transform self;

    /// <summary>
    /// Родительский объект для ребра голов с огнём
    /// </summary>
    private Transform dog1Parent,
        dog2Parent;

    /// <summary>
    /// Captured on the first Initialize; Show and Update read the player through it.
    /// </summary>
    private GameInfo gameInfo;

    /// <summary>
    /// Расстояние, которое надо проходить за секунду
    /// </summary>
    private float distanceFromPlayer,
        targetDistanceFromPlayer,
        velocityX;

    /// <summary>
    /// Состояние Цербера
    /// </summary>
    private State state;

    /// <summary>
    /// Время нормализации Цербера. Если больше 0, то он будет злым
    /// </summary>
    private float timeToNormalize;
    /// <summary>
    /// True while the player boost is ramping; Update counts timeToSlowdown down and clears this
    /// flag when it runs out.
    /// </summary>
    private bool perseyAccel;
    /// <summary>
    /// Seconds of boost remaining; reset to accelerationDuration whenever aggression starts or is
    /// reset.
    /// </summary>
    private float timeToSlowdown;

    /// <summary>
    /// Количество попаданий
    /// </summary>
    private int lifes;

    /// <summary>
    /// Масив 2D моделек, которые ведут себя как головы собак Цербера
    /// </summary>
    private ModelSheme[] msDogHead;

    /// <summary>
    /// Масив 2D моделек, которые ведут себя как огонь из собачьих пастей 
    /// </summary>
    private ModelSheme[] msDogFire;

    /// <summary>
    /// Индекс собаки Цербера
    /// </summary>
    private int dogIndex;

    /// <summary>
    /// Индексы звуков
    /// </summary>
    private int sound_dog_engine = -1,
        sound_siren = -1,
        sound_horn = -1,
        sound_bugaga = -1,
        sound_hit = -1,
        sound_nitro = -1;

    /// <summary>
    /// Таймер звука
    /// </summary>
    private float sound_siren_time = 1f;

    /// <summary>
    /// One source per sound kind, added on the first Initialize, so a hit, klaxon, nitro, laugh or
    /// engine sound does not cut off another.
    /// </summary>
    private AudioSource source_Engine,
        source_Nitro,
        source_Klaxon,
        source_Bugaga,
        source_Hit;

    /// <summary>
    /// Fetched on the first Initialize and again in OnLoaded.
    /// </summary>
    private SoundsPlayer soundsPlayer;

    /// <summary>
    /// Deferred notifications: Update sends them only once the laugh on source_Bugaga has stopped
    /// playing.
    /// </summary>
    private bool needSendEventShowed;
    private bool needSendEventAggressive;

    /// <summary>
    /// Overwritten with HitKlaxon.pause on every Initialize.
    /// </summary>
    private float klaxonPause = 100500f;
    /// <summary>
    /// Selects which of siren and engine the three-second sound timer in Update plays next.
    /// </summary>
    private bool sirenEngine;

    /// <summary>
    /// Pursuit while chasing; Update moves to Free when the chase stops and then to GoAway, and
    /// does not return to Pursuit until Initialize runs again.
    /// </summary>
    private PursuitState pursuitState;
    /// <summary>
    /// Ensures the victory laugh plays at most once per appearance, when the player falls behind
    /// the pursuer.
    /// </summary>
    private bool victoryBugaga;
    /// <summary>
    /// Speed used after the chase ends: it starts from the player's velocity and grows by 3 per
    /// second in most frames after that.
    /// </summary>
    private float freeVelocity;

    public float bul1Weight = 15f,
        bul2Weight = 15f,
        crossMultiplier = 1f;

    /// <summary>
    /// Reset to identity on every Initialize.
    /// </summary>
    private Quaternion bulRotation = Quaternion.identity,
        bul2Rotation = Quaternion.identity,
        oldRotation = Quaternion.identity;

    #region RequestsLoading
    /// <summary>
    /// Resolves the folder indices for each sound once the bundle is loaded; until then they stay
    /// -1.
    /// </summary>
    void ISoundBundleLoader.OnLoaded()
    {
        soundsPlayer = SoundsPlayer.Instance;
        sound_dog_engine = soundsPlayer.GetFoldexIndex(SOUNDS_HADES_ENGINE);
        sound_siren = soundsPlayer.GetFoldexIndex(SOUNDS_HADES_SIREN);
        sound_horn = soundsPlayer.GetFoldexIndex(SOUNDS_HADES_HORN);
        sound_bugaga = soundsPlayer.GetFoldexIndex(SOUNDS_HADES_BUGAGA);
        sound_hit = soundsPlayer.GetFoldexIndex(SOUNDS_HADES_HIT);
        sound_nitro = soundsPlayer.GetFoldexIndex(SOUNDS_HADES_NITRO);
    }
    #endregion

    #region Animations

    [SerializeField]
    private InitializationInfo initializationInfo;

    /// <summary>
    /// Mid-animation events are ignored; only cycle ends drive behaviour.
    /// </summary>
    void IAnimEventListener.AnimEvent(string eventName, ModelSheme mdScheme) { }
    /// <summary>
    /// Called at the end of each animation cycle registered in InitializeSheepEvents, and chains
    /// the next animation depending on which model and animation finished.
    /// </summary>
    void IAnimEventListener.AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
        // The sheep is registered for exactly two cycles, boomIn and boomOut, so the else branch
        // handles boomOut.
        if (mdScheme == initializationInfo.msSheep)
        {
            // When boomIn ends, FixedRotation is turned off and the wheel records rotation;
            // SheepRotationComplete later plays boomOut and turns FixedRotation back on.
            if (animName == sheepAnim_BoomIn)
            {
                sheepRotation.enabled = false;
                sheepWheelRotation.StartRecordRotation(4f);
            }
            else
            {
                // The boom has ended, so the running animation is no longer suppressed and is
                // chosen by state.
                isSheepBoom = false;
                if (IsAggressive)
                    SetSheepAnim_RunFast();
                else
                    SetSheepAnim_Run();
            }
        }
        else switch (animName)
            {
                // The fire-start cycle flows straight into the loop.
                case ANIM_DOG_IN_FIRE:
                    Dog_LoopFire();
                    break;

                // Each head keeps its own counter.
                case ANIM_DOG_LOOP_FIRE:
                    // The counter is picked by which head model finished, while Dog_LoopFire and
                    // Dog_OutFire act on the current dogIndex.
                    int index = mdScheme == msDogHead[0] ? 0 : 1;
                    // A laugh plays at the end of a head's first loop cycle while the pursuer is
                    // aggressive and chasing; bugagaTimeout, counted down in Update, keeps laughs
                    // at least six seconds apart.
                    if (IsAggressive && fireLoopIter[index] == fireLoopIterMax && pursuitState == PursuitState.Pursuit && bugagaTimeout <= 0f)
                    {
                        soundsPlayer.PlayFolder(source_Bugaga, sound_bugaga, QueueType.NotEnqueueForce);
                        source_Bugaga.volume = 1f;
                        bugagaTimeout = 6f;
                    }
                    // Fire stops when the counter is used up or the chase has ended, and the
                    // counter is refilled for the next burst.
                    if (fireLoopIter[index] < 1 || pursuitState != PursuitState.Pursuit)
                    {
                        Dog_OutFire();
                        fireLoopIter[index] = fireLoopIterMax;
                    }
                    else
                    {
                        // Otherwise the loop repeats and one iteration is consumed.
                        Dog_LoopFire();
                        fireLoopIter[index]--;
                    }
                    break;

                // After the fire winds down the head returns to idle.
                case ANIM_DOG_OUT_FIRE:
                    Dog_Idle();
                    break;

                // The shared damage animation is registered on the body, the klaxon and both
                // heads, and each returns to its own resting animation.
                case ANIM_DAMAGE:
                    if (mdScheme == initializationInfo.msBody)
                    {
                        // A hit that used up the last life while still in the normal state makes
                        // the left hand strike the klaxon and adds a point to the rage task.
                        if (lifes <= 0 && !IsAggressive)
                        {
                            handLeft.HitTheKlaxon();
                            TaskController.Instance.AddPoint<TaskPutHadesIntoRage>(1);
                        }
                        // With no lifes left the body goes back to the angry run instead of the
                        // normal run.
                        mdScheme.Play(lifes < 1 ? ANIM_BODY_RUN_ANGRY : ANIM_BODY_RUN);
                    }
                    else if (mdScheme == initializationInfo.msKlaxon)
                        mdScheme.Play(ANIM_RIDE);
                    else
                        mdScheme.Play(ANIM_DOG_IDLE);
                    break;
            }
    }
    #endregion

    #region Static and Constant

    /// <summary>
    /// Экземпляр Цербера
    /// </summary>
    public static Hades Instance { get { return instance; } }

    /// <summary>
    /// Скорость передвижения транспорта Зомби
    /// </summary>
    public static float ZombieMoveSpeed { get { return instance.zombieMoveSpeed; } }

    /// <summary>
    /// Множитель скорости передвижения транспорта Зомби от скорости персонажа
    /// </summary>
    public static float ZombieVelocityMultiplier { get { return instance.zombieVelocityMultiplier; } }

    /// <summary>
    /// Like the other static accessors, this reads the live instance.
    /// </summary>
    public static float ZombieAccelerationMultiplier { get { return instance.zombieAccelerationMultiplier; } }

    /// <summary>
    /// Сколько звёзд на эмблеме
    /// </summary>
    public static int PursuitStars { get { return instance.stars; } }

    /// <summary>
    /// Позиция колёс
    /// </summary>
    public Vector3 WheelPosition { get { return initializationInfo.msWheel.transform.position; } }

    /// <summary>
    /// Стандартное расстояние дистанции до персонажа
    /// </summary>
    public static float DefaultDistanceToPlayer { get { return instance.defaultDistanceFromPlayer; } }

    /// <summary>
    /// Зум камеры
    /// </summary>
    public static float CameraZoom { get { return instance.cameraZoom; } }

    /// <summary>
    /// Смещение камеры
    /// </summary>
    public static float CameraOffset { get { return instance.cameraOffset; } }
    #endregion

    #region Initialization

    /// <summary>
    /// Snapshots every child rigidbody and every child transform's starting local pose so
    /// RestoreBodies can rebuild the rig; it runs after BuildModelSheme, so the instantiated parts
    /// are included.
    /// </summary>
    private void CollectBodies()
    {
        // Физические объекты
        bodies = new List<Rigidbody>(GetComponentsInChildren<Rigidbody>());

        // transforms, positions and rotations are filled in the same order and indexed together by
        // RestoreBodies.
        Transform[] buffer = GetComponentsInChildren<Transform>();

        foreach (Transform tr in buffer)
        {
            // The root is skipped so restoring poses never moves the pursuer itself.
            if (tr == self) continue;
            transforms.Add(tr);
            positions.Add(tr.localPosition);
            rotations.Add(tr.localRotation);
        }
    }

    /// <summary>
    /// Вернуть всё тело в начальную конфигурацию
    /// </summary>
    private void RestoreBodies()
    {
        // Velocities are cleared only on non-kinematic bodies; the saved local poses are then
        // written back by matching index.
        for (int i = 0, count = bodies.Count; i < count; i++)
        {
            if (!bodies[i].isKinematic)
            {
                bodies[i].velocity = Vector3.zero;
                bodies[i].angularVelocity = Vector3.zero;
            }
        }

        for (int i = 0, count = transforms.Count; i < count; i++)
        {
            transforms[i].localPosition = positions[i];
            transforms[i].localRotation = rotations[i];
        }
    }

    #region ParentClass methods
    /// <summary>
    /// Key under which this play object is stored.
    /// </summary>
    public override string GetKeyName() { return "_minigame/Hades"; }

    /// <summary>
    /// Shared cumulative total and last start offset for the throw-path weights; they are -1 until
    /// InitializePathsChances runs.
    /// </summary>
    private static float throwPathsChanceTotal = -1f,
        throwPathsChanceMax = -1f;

    /// <summary>
    /// Order matters: instance must be set before InitializePathsChances reads instance.throwPaths;
    /// BuildModelSheme must replace the prefab references with clones before CollectBodies
    /// snapshots them and before the head parents are read from msBuld1 and msBuld2.
    /// </summary>
    private void Awake()
    {
        go = gameObject;
        self = transform;
        instance = this;
        BuildModelSheme();
        InitializePathsChances();
        CollectBodies();
        dog1Parent = initializationInfo.msBuld1.transform;
        dog2Parent = initializationInfo.msBuld2.transform;
    }

    /// <summary>
    /// Clears the singleton and removes any player boost this pursuer added.
    /// </summary>
    private void OnDestroy()
    {
        instance = null;
        PlayerVelocityInfo.AdditionalSpeed = 0f;
    }

    /// <summary>
    /// The firstInit block builds the per-object resources once, and the rest resets chase state,
    /// animations and pose on every activation.
    /// </summary>
    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            gameInfo = GameInfo.GetInstance();
            msDogHead = new ModelSheme[] { initializationInfo.msBuld1, initializationInfo.msBuld2 };
            msDogFire = new ModelSheme[] { initializationInfo.msFire1, initializationInfo.msFire2 };

            InitializeSheepEvents();

            // Sources are added to the root object once and reused across activations.
            source_Engine = go.AddComponent<AudioSource>();
            source_Nitro = go.AddComponent<AudioSource>();
            source_Klaxon = go.AddComponent<AudioSource>();
            source_Bugaga = go.AddComponent<AudioSource>();
            source_Hit = go.AddComponent<AudioSource>();

            // Registers for OnLoaded, which fills in the sound indices.
            SoundsManager.Instance.AddListener(this);
            soundsPlayer = SoundsPlayer.Instance;
        }

        // The rig is restored before Show places the root behind the player.
        RestoreBodies();
        Show();
        klaxonPause = HitKlaxon.pause;
        targetDistanceFromPlayer = defaultDistanceFromPlayer;
        // Starting at 20 with a target of 12 by default, Update closes the gap over the first
        // seconds.
        distanceFromPlayer = startDistanceFromPlayer;
        velocityX = moveSpeed;
        state = State.Normal;
        timeToNormalize = 0f;
        timeToSlowdown = accelerationDuration;
        perseyAccel = false;

        // lifes counts hits left before aggression is allowed.
        lifes = damageForAggressive;
        fireLoopIter[0] = fireLoopIterMax;
        fireLoopIter[1] = fireLoopIterMax;

        isSheepBoom = false;
        // isSheepBoom is cleared first, otherwise SetSheepAnim_Run would be suppressed.
        SetSheepAnim_Run();

        bulRotation = bul2Rotation = oldRotation = Quaternion.identity;

        initializationInfo.msBody.Play(ANIM_BODY_RUN);
        // Heads start idle, and the fire models jump through outFire at a very high speed so no
        // flame is visible.
        for (int i = 0; i < dogCount; i++)
        {
            msDogHead[i].Play(ANIM_DOG_IDLE);
            msDogFire[i].Play(ANIM_DOG_OUT_FIRE);
            msDogFire[i].SetCurAnimSpeed(10000f);
        }
        // Starting at 1 makes the first Dog_InFire switch to head 0.
        dogIndex = 1;

        // Only repeat activations laugh and announce the appearance; the Showed event is sent once
        // the laugh finishes.
        if (!firstInit)
        {
            soundsPlayer.PlayFolder(source_Bugaga, sound_bugaga, QueueType.NotEnqueueForce);
            source_Bugaga.volume = 1f;

            needSendEventShowed = true;
            needSendEventAggressive = false;

            sound_siren_time = 3f;
            sirenEngine = false;
        }

        pursuitState = PursuitState.Pursuit;
        victoryBugaga = false;
    }

    /// <summary>
    /// Stops any wheel rotation recording left from a boom and removes the player boost.
    /// </summary>
    public override void Deactivate()
    {
        base.Deactivate();
        sheepWheelRotation.AbortRecordRotation();
        PlayerVelocityInfo.AdditionalSpeed = 0f;
    }

    /// <summary>
    /// Drops paths with zero or negative chance, then rewrites each remaining chance as its start
    /// offset. Example: chances 0.5, 0.3, 0.2 become starts 0, 0.5, 0.8 with a total of 1.0. The
    /// returned and stored maximum simplifies to the last start, 0.8. At least one positive path is
    /// needed, otherwise list[list.Count - 1] throws ArgumentOutOfRangeException.
    /// </summary>
    private static float InitializePathsChances()
    {
        List<ThrowPathData> list = new List<ThrowPathData>();

        for (int i = 0, count = ThrowPathsCount; i < count; i++)
            if (instance.throwPaths[i].chance > 0f) list.Add(instance.throwPaths[i]);

        instance.throwPaths = list.ToArray();
        throwPathsChanceTotal = 0f;

        for (int i = 0, count = list.Count; i < count; i++)
        {
            float chance = list[i].chance;
            list[i].chance = throwPathsChanceTotal;
            throwPathsChanceTotal += chance;
        }
        
        return throwPathsChanceMax = throwPathsChanceTotal - (throwPathsChanceTotal - list[list.Count - 1].chance);
    }
    #endregion
    #endregion

    #region Throw Related

    /// <summary>
    /// Количество реализованных бросков в запасе
    /// </summary>
    public static int ThrowPathsCount { get { return instance.throwPaths.Length; } }

    /// <summary>
    /// Случайный бросок 
    /// </summary>
    public static int RandomThrowPath
    {
        get
        {
            // The result is a random number scaled to the weight total. Example with starts 0,
            // 0.5, 0.8: 0.9 is at least 0.8 and returns the last index; 0.6 passes start 0.5 but
            // not 0.8 and returns 1. Values below the last start always stop the scan before the
            // end of the array.
            float result = UnityEngine.Random.value * throwPathsChanceTotal;
            if (result >= throwPathsChanceMax) return ThrowPathsCount - 1;

            int i = 0;
            for (; result >= instance.throwPaths[i + 1].chance; i++)
            {
            }
            return i;
        }
    }

    /// <summary>
    /// Получить путь броска
    /// </summary>
    /// <param name="index">Номер броска</param>
    /// <returns></returns>
    public static ThrowPath GetThrowPath(int index)
    {
        // Out-of-range indices, including -1, give null rather than throwing.
        return index > -1 && index < ThrowPathsCount ? instance.throwPaths[index].path : null;
    }

    /// <summary>
    /// Each read returns the next fist path and advances the shared index, wrapping to 0 after the
    /// last one.
    /// </summary>
    public static ThrowPath VictoryFistPath
    {
        get
        {
            ThrowPath path = instance.victoryFistPath[instance.victoryFistPathIndex];
            instance.victoryFistPathIndex = (instance.victoryFistPathIndex + 1) % instance.victoryFistPath.Length;
            return path;
        }
    }

    /// <summary>
    /// Static access to the serialized actions for the klaxon hit and the Perseus hit.
    /// </summary>
    public static HadesAction HitKlaxon { get { return instance.HitKlaxonAction; } }
    public static HadesAction HitPerseus { get { return instance.HitPerseusAction; } }
    #endregion

    #region Enums, Classes & Structures

    /// <summary>
    /// Aggressive is entered only through SetState once lifes are used up, and it ends when
    /// timeToNormalize runs out or ResetAggressive is called.
    /// </summary>
    private enum State
    {
        Normal = 0,
        Aggressive
    }

    /// <summary>
    /// Free and GoAway both drive the pursuer by freeVelocity instead of following the player.
    /// </summary>
    private enum PursuitState
    {
        Pursuit,
        Free,
        GoAway,
    }

    /// <summary>
    /// After InitializePathsChances, chance holds the path's cumulative start offset, not its
    /// weight.
    /// </summary>
    [Serializable]
    private class ThrowPathData
    {
        public ThrowPath path;
        public float chance = 0.5f;
    }

    /// <summary>
    /// Структура поведения Цербера для различных клавиш
    /// </summary>
    [Serializable]
    public class HadesAction
    {
        /// <summary>
        /// Бросок
        /// </summary>
        public ThrowPath path;

        /// <summary>
        /// Время, пока Цербер ничего не делает
        /// </summary>
        public float pause = 3f;

        /// <summary>
        /// Шанс выполнения занимает %
        /// </summary>
        public float chance = 0.25f;
    }

    /// <summary>
    /// Serialized prefab references for every body part; BuildModelSheme replaces each one with an
    /// instantiated clone and wires the limbs, physics and hands.
    /// </summary>
    [Serializable]
    private class InitializationInfo
    {
        // Модели частей тела
        public ModelSheme msBody,    // Teea
            msHand1, msHand12,       // Ruka 1
            msHand2, msHand22,       // Ruka 2
            msBuld1,                 // Boulder 1 / Tel 1
            msBuld2,                 // Boulder 2 / Tel 2
            msFire1,                 // Fire 1
            msFire2,                 // Fire 2
            msKist1,                 // Kist 1
            msKist2,                 // Kist 2
            msKlaxon,                // Klaxon
            msSheep,                 // Sheep
            msWheel,                 // Wheel
            msZombieHead;            // Mozg v cherepe!!!

        // Управляющие элементы
        public HadesHand leftCtrl,  // Upravlayushiy Ruka 1
            rightCtrl;              // Upravlayushiy Ruka 2

        // Трансформации для привязки физики
        public Transform physicsBody,       // Boulder part of physics
            physicsWheel,                   // Wheel part of physics
            physicsZombieHead;              // Mozg v cherepe of physics

        /// <summary>
        /// Hit points that are moved to the control positions and then parented to the wrist
        /// models, so they follow the hands.
        /// </summary>
        public Transform hitLeft,
            hitRight;

        /// <summary>
        /// Replaces the referenced prefab with a clone that sits at the parent's origin with
        /// identity rotation and unit scale, and also resets the parent's local rotation and scale.
        /// </summary>
        private void CreateModelSheme(ref ModelSheme model, Transform parent)
        {
            model = (ModelSheme)GameObject.Instantiate(model);
            Transform tr = model.transform;
            tr.parent = parent;
            tr.localPosition = Vector3.zero;
            tr.localRotation = Quaternion.identity;
            tr.localScale = Vector3.one;
            parent.localRotation = Quaternion.identity;
            parent.localScale = Vector3.one;
        }

        /// <summary>
        /// The control is moved to the wrist's first named object, and a single Limb on the
        /// shoulder links shoulder, elbow and control; limbE is always returned as null.
        /// </summary>
        private void CreateLimb(Transform Shoulder, Transform Elbow, Transform Hand, Transform Ctrl, out Limb limbS, out Limb limbE, ModelSheme Kist)
        {
            Ctrl.position = Kist.GetNamedObjects()[0].position;
            limbS = Shoulder.gameObject.AddComponent<Limb>();
            limbS.Initialize(Shoulder, Elbow, Ctrl, 1f);
            limbE = null;
        }

        /// <summary>
        /// Построить структуру Цербера
        /// </summary>
        /// <param name="root">Трансформация корневого узла</param>
        public void BuildModelSheme(Transform root, out FixedRotation sheepRotation, out WheelRotation sheepWheelRotation)
        {
            // Each part is parented to a fixed slot of an already cloned model, so a parent must
            // be cloned before its named objects are read; the body's slots 0 to 6 hold klaxon,
            // heads, arms, wheel and zombie head.
            CreateModelSheme(ref msBody, root);

            Transform[] buffer = msBody.GetNamedObjects();
            CreateModelSheme(ref msKlaxon, buffer[0]);
            CreateModelSheme(ref msBuld1, buffer[1]);
            CreateModelSheme(ref msBuld2, buffer[2]);
            CreateModelSheme(ref msHand1, buffer[3]);
            CreateModelSheme(ref msHand2, buffer[4]);
            CreateModelSheme(ref msWheel, buffer[5]);
            CreateModelSheme(ref msZombieHead, buffer[6]);
            // Elbows, wrists, fires and the sheep hang from the first named object of their cloned
            // parent.
            CreateModelSheme(ref msHand12, msHand1.GetNamedObjects()[0]);
            CreateModelSheme(ref msHand22, msHand2.GetNamedObjects()[0]);
            CreateModelSheme(ref msKist1, msHand12.GetNamedObjects()[0]);
            CreateModelSheme(ref msKist2, msHand22.GetNamedObjects()[0]);
            CreateModelSheme(ref msFire1, msBuld1.GetNamedObjects()[0]);
            CreateModelSheme(ref msFire2, msBuld2.GetNamedObjects()[0]);
            CreateModelSheme(ref msSheep, msWheel.GetNamedObjects()[0]);

            // Привязка овцы к колёсам
            msSheep.transform.parent = msWheel.transform;
            // The sheep sits directly under the wheel, lowered to a local y of -0.18.
            Vector3 localPosition = msSheep.transform.localPosition;
            localPosition.y = -0.18f;
            msSheep.transform.localPosition = localPosition;

            // Имя визуального объекта модели цербера
            msBody.gameObject.name = "Visual";

            // Руки Цербера в корневой трансформации
            leftCtrl.transform.parent = msBody.transform;
            // Both control objects move under the visual body so they travel with it.
            rightCtrl.transform.parent = msBody.transform;

            sheepRotation = msSheep.gameObject.AddComponent<FixedRotation>();

            Limb limb1L, limb1E, limb2L, limb2E;
            // Hand1 is driven by rightCtrl and Hand2 by leftCtrl.
            CreateLimb(msHand1.transform, msHand12.transform, msKist1.transform, rightCtrl.transform, out limb1L, out limb1E, msKist1);
            CreateLimb(msHand2.transform, msHand22.transform, msKist2.transform, leftCtrl.transform, out limb2L, out limb2E, msKist2);

            // The hit points start at the control positions and are then reparented to the wrists.
            hitLeft.position = leftCtrl.transform.position;
            hitRight.position = rightCtrl.transform.position;

            hitLeft.parent = msKist1.transform;
            hitRight.parent = msKist2.transform;

            // Компонент, обновляющий позиции и вращения конечностей
            LimbUpdater limbUpdater = msBody.gameObject.AddComponent<LimbUpdater>();
            // Only the shoulder limbs are updated, because CreateLimb produces no elbow limb.
            limbUpdater.SetLimbs(new Limb[] { limb1L, limb2L });

            // Представления "физической" сущности Цербера
            msWheel.transform.parent = msBody.transform.parent;
            // Wheel and zombie head become siblings of the body instead of its children, each with
            // its own PhysicsBinding below.
            msZombieHead.transform.parent = msBody.transform.parent;

            PhysicsBinding pb = msBody.gameObject.AddComponent<PhysicsBinding>();
            pb.Initialize(physicsBody, true, true, new Vector2(10f, 20f), 30f);

            pb = msWheel.gameObject.AddComponent<PhysicsBinding>();
            pb.Initialize(physicsWheel, true, false, new Vector2(10f, 20f), 0f);

            pb = msZombieHead.gameObject.AddComponent<PhysicsBinding>();
            pb.Initialize(physicsZombieHead, true, false, new Vector2(10f, 20f), 0f);

            // Компонент, отвечающий за вращение колёс
            (sheepWheelRotation = msWheel.gameObject.AddComponent<WheelRotation>()).Initialize(1.216f);
            // Only the wheel under the sheep makes the lava effect.
            sheepWheelRotation.needCreateLavaEffect = true;

            // Компонент, отвечающий за вращение в "руках" Цербером зомбака из автомобиля
            WheelRotation wheelRotation = msZombieHead.gameObject.AddComponent<WheelRotation>();
            // The zombie head gets its own WheelRotation with a different value.
            wheelRotation.Initialize(0.69f);

            // Родительский объект для отлетающего Караса
            Transform parent = new GameObject("ThrowPath Parent").transform;
            // A new parent copies the left shoulder's local pose under the same parent, and both
            // hands share it for their throw paths.
            parent.parent = limb2L.Parent.parent;
            parent.localPosition = limb2L.Parent.localPosition;
            parent.localRotation = limb2L.Parent.localRotation;
            parent.localScale = limb2L.Parent.localScale;

            // Компонент управления рукой Цербера
            HadesHand hand = leftCtrl.GetComponent<HadesHand>();
            // The left-control hand gets the klaxon slot, the second wrist and head, and body slot
            // 8; the right-control hand gets body slot 7 and no klaxon model.
            hand.Initialize(parent, limb2L, msKlaxon.GetNamedObjects()[0], msKist2.GetNamedObjects()[0], msBuld2.GetNamedObjects()[2], msBody.GetNamedObjects()[8], msKist2, msHand22, msKlaxon);

            // Компонент управления рукой Цербера
            hand = rightCtrl.GetComponent<HadesHand>();
            hand.Initialize(parent, limb1L, msKlaxon.transform, msKist1.GetNamedObjects()[0], msBuld1.GetNamedObjects()[1], msBody.GetNamedObjects()[7], msKist1, msHand12, null);
        }
    }
    #endregion

    /// <summary>
    /// Проиграть сигнал гудка
    /// </summary>
    public void Sound_HitKlaxon()
    {
        // Uses its own source so the horn can play over other sounds at full volume.
        soundsPlayer.PlayFolder(source_Klaxon, sound_horn, QueueType.NotEnqueueForce);
        source_Klaxon.volume = 1f;
    }

    /// <summary>
    /// Агрессивное нитро преследователя
    /// </summary>
    public void Sound_Nitro()
    {
        // Played on every Dog_InFire call, so each burst of fire sounds the nitro.
        soundsPlayer.PlayFolder(source_Nitro, sound_nitro, QueueType.NotEnqueueForce);
        source_Nitro.volume = 1f;
    }

    /// <summary>
    /// Calling this while lifes remain only makes a head breathe fire; the state changes only after
    /// the lifes are gone.
    /// </summary>
    public void SetAggressive()
    {
        SetState(State.Aggressive);
    }

    /// <summary>
    /// Calling with the current state returns early, re-firing a head if that state is Aggressive;
    /// entering Aggressive with lifes above zero also just fires without changing state, because
    /// the return skips the assignment.
    /// </summary>
    private void SetState(State state)
    {
        if (this.state == state)
        {
            if (state == State.Aggressive)
                Dog_InFire();
            return;
        }
        switch (state)
        {
            case State.Normal:
                targetDistanceFromPlayer = defaultDistanceFromPlayer;
                lifes = damageForAggressive;

                SetSheepAnim_Run();
                initializationInfo.msBody.Play(ANIM_BODY_RUN);

                // Zeroed counters make any running fire loop stop at its next cycle end.
                fireLoopIter[0] = 0;
                fireLoopIter[1] = 0;
                break;
            case State.Aggressive:
                if (lifes > 0)
                {
                    Dog_InFire();
                    return;
                }
                // The pursuer closes in for aggressiveDuration seconds while the player boost
                // ramps up for accelerationDuration seconds.
                targetDistanceFromPlayer = aggressiveDistanceFromPlayer;
                timeToNormalize = aggressiveDuration;

                timeToSlowdown = accelerationDuration;
                perseyAccel = true;

                SetSheepAnim_RunFast();
                Dog_InFire();
                initializationInfo.msBody.Play(ANIM_BODY_RUN_ANGRY);

                fireLoopIter[0] = fireLoopIterMax;
                fireLoopIter[1] = fireLoopIterMax;

                // Only the right hand reacts to the pursuer turning angry.
                handRight.HadesAngry(initializationInfo.msBody);
                // The Aggressive event is held until the current laugh ends.
                needSendEventAggressive = true;
                break;
        }
        // Set last so the early returns above leave the state unchanged.
        this.state = state;
    }

    /// <summary>
    /// Current player boost as a fraction of the full boost, for example 2.5 / 5 = 0.5 halfway
    /// through the ramp.
    /// </summary>
    public float AggressiveWeight
    {
        get { return PlayerVelocityInfo.AdditionalSpeed / perseyAdditionalSpeed; }
    }

    /// <summary>
    /// lifes can go below zero, for example after a double-damage hit, so the reported value is
    /// clamped at 0.
    /// </summary>
    public void GetDamageInfo(out int lifes, out int max)
    {
        lifes = MathUtil.Max(0, this.lifes);
        max = damageForAggressive;
    }

    /// <summary>
    /// The knockback sets velocityX negative, so Update widens the gap: with moveSpeed 10 and
    /// weight 1 it becomes -30. Only a weight of exactly 1 counts as a hit that costs lifes and
    /// plays the reactions. Damage never changes state itself; SetAggressive does.
    /// </summary>
    public void Damage(float weight = 1f)
    {
        velocityX = -moveSpeed * weight * 3f;
        if (weight == 1f)
        {
            if (!initializationInfo.msBody.IsPlaying(ANIM_DAMAGE))
                initializationInfo.msBody.Play(ANIM_DAMAGE);
            if (!IsAggressive)
            {
                initializationInfo.msKlaxon.Play(ANIM_DAMAGE);
                msDogHead[0].Play(ANIM_DAMAGE);
                msDogHead[1].Play(ANIM_DAMAGE_2);
            }

            leftWheel.ThrowUp();

            // With EnrageHades a hit costs two lifes, so three lifes run out after two hits.
            lifes -= HelmetInferno.EnrageHades ? 2 : 1;

            if (!IsAggressive)
                handLeft.HadesDamage(initializationInfo.msBody);
            if (!IsAggressive)
                handRight.HadesDamage(initializationInfo.msBody);

            // Has no effect while a boom is already running.
            SetSheepAnim_BoomIn();

            soundsPlayer.PlayFolder(source_Hit, sound_hit, QueueType.NotEnqueueForce);
            source_Hit.volume = 1f;
        }
    }

    

    /// <summary>
    /// Вернуть Цербера в изначальное состояние
    /// </summary>
    private void Show()
    {
        // Places the root startDistanceFromPlayer behind the player on a fixed z of 3 and adds
        // task points for each appearance.
        Vector3 position = self.position;
        position.x = gameInfo.Player.PlayTransform.position.x - startDistanceFromPlayer;
        position.z = 3f;
        self.position = position;

        TaskController.Instance.AddPoint<TaskAngerHades>(1);
        TaskController.Instance.AddPoint<TaskCompleteLocation>(1);
    }

    /// <summary>
    /// Убрать Цербера с канвы
    /// </summary>
    public void Hide()
    {
        // The state is reset first so the player boost does not outlive the pursuer.
        ResetAggressive();
        PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
    }

    /// <summary>
    /// Reports whether the root object is active.
    /// </summary>
    public bool IsShowed { get { return go.active; } }

    /// <summary>
    /// SetState(Normal) does nothing when the state is already Normal, so the timers, lifes and
    /// boost are reset here as well.
    /// </summary>
    public void ResetAggressive()
    {
        SetState(State.Normal);
        timeToNormalize = 0f;
        timeToSlowdown = accelerationDuration;
        perseyAccel = false;
        lifes = damageForAggressive;
        PlayerVelocityInfo.AdditionalSpeed = 0f;
    }

    /// <summary>
    /// Update recomputes targetDistanceFromPlayer every frame, so this value holds only until the
    /// next Update.
    /// </summary>
    public void SetHermesMode()
    {
        targetDistanceFromPlayer = 30f;
    }

    public bool IsAggressive { get { return state == State.Aggressive; } }

    /// <summary>
    /// Handles sounds, chase movement, aggression timers, the player boost and head pose each
    /// frame.
    /// </summary>
    void Update()
    {
        // Counts down the laugh cooldown set by the fire loop.
        bugagaTimeout = MathUtil.Max(0f, bugagaTimeout - Time.deltaTime);
        // Every three seconds siren and engine alternate. If the klaxon source is busy when the
        // siren is due, the engine plays instead and the double toggle leaves the siren due next
        // time. Nothing plays while the player is a BattleGermes.
        if ((sound_siren_time -= Time.deltaTime) <= 0f)
        {
            sound_siren_time = 3f;
            if (sirenEngine)
            {
                if (!(GameInfo.GetInstance().Player is BattleGermes))
                    soundsPlayer.PlayFolder(source_Engine, sound_dog_engine, QueueType.NotEnqueueForce);
            }
            else
            {
                if (!source_Klaxon.isPlaying)
                {
                    if (!(GameInfo.GetInstance().Player is BattleGermes))
                        soundsPlayer.PlayFolder(source_Klaxon, sound_siren, QueueType.NotEnqueueForce);
                }
                else
                {
                    if (!(GameInfo.GetInstance().Player is BattleGermes))
                        soundsPlayer.PlayFolder(source_Engine, sound_dog_engine, QueueType.NotEnqueueForce);
                    sirenEngine = !sirenEngine;
                }
            }
            sirenEngine = !sirenEngine;
        }

        // Looping sources have their volume adjusted by distance while they play.
        if (source_Engine.isPlaying) soundsPlayer.SetDistanceVolume(source_Engine, 0.2f);
        if (source_Nitro.isPlaying) soundsPlayer.SetDistanceVolume(source_Nitro, 0.2f);

        // Queued notifications wait until the laugh has stopped.
        if (!source_Bugaga.isPlaying)
        {
            if (needSendEventShowed)
            {
                needSendEventShowed = false;
                PursuitController.SendEventHadesShowed();
            }
            if (needSendEventAggressive)
            {
                needSendEventAggressive = false;
                PursuitController.SendEventHadesAggressive();
            }
        }

        if (source_Hit.isPlaying) soundsPlayer.SetDistanceVolume(source_Hit, 0.2f);
        if (source_Klaxon.isPlaying) soundsPlayer.SetDistanceVolume(source_Klaxon, 0.2f);

        // The position is set from the gap before the gap is updated, so it follows with a
        // one-frame lag.
        if (pursuitState == PursuitState.Pursuit)
        {
            // The chase only runs while the level is playing and the player is not falling;
            // otherwise it ends.
            if (!(gameInfo.Player is PlayerFall) && MainThread.GetInstance().IsLevelPlaying)
            {
                Vector3 position = self.position;
                position.x = gameInfo.Player.PlayTransform.position.x - distanceFromPlayer;
                self.position = position;

                // The gap error is clamped to plus or minus moveSpeed, and velocityX eases toward
                // it. Example: gap 20, target 12, moveSpeed 10 gives a displacement of 8, so
                // velocityX drifts from 10 toward 8 while the gap shrinks by velocityX per second.
                // After a knockback of -30 the gap grows until the velocity recovers.
                float displacement = Mathf.Clamp(distanceFromPlayer - targetDistanceFromPlayer, -moveSpeed, moveSpeed);
                velocityX += (displacement - velocityX) * Time.deltaTime;

                distanceFromPlayer -= velocityX * Time.deltaTime;
            }
            else
            {
                // The chase ends: the pursuer keeps the player's current speed, switches to Free
                // and starts the victory animations on both hands.
                self.Translate((freeVelocity = PlayerVelocityInfo.Instance.GetVelocity()) * Time.deltaTime, 0f, 0f);
                pursuitState = PursuitState.Free;
                handLeft.StartVictoryAnimation();
                handRight.StartVictoryAnimation();
            }
        }
        else
        {
            // After the chase, the pursuer moves on its own with freeVelocity.
            self.Translate(freeVelocity * Time.deltaTime, 0f, 0f);
            PlayObject player = gameInfo.Player;
            float x = self.position.x;

            // The victory laugh plays once the player is behind the pursuer on the x axis.
            if (!victoryBugaga && player != null)
                if (player.PlayTransform.position.x < x)
                {
                    victoryBugaga = true;
                    soundsPlayer.PlayFolder(source_Bugaga, sound_bugaga, QueueType.NotEnqueueForce);
                    source_Bugaga.volume = 1f;
                }

            // GoAway is entered only from Free when a player exists and is not falling; in every
            // other frame freeVelocity grows by 3 per second.
            if (pursuitState == PursuitState.Free && player != null && !(gameInfo.Player is PlayerFall))
                pursuitState = PursuitState.GoAway;
            else
                freeVelocity += Time.deltaTime * 3f;
            // The pursuit is switched off once the pursuer is 20 units past the camera and the
            // laugh has finished.
            if (x > Camera.mainCamera.transform.position.x + 20f && !source_Bugaga.isPlaying)
                PursuitController.Enabled = false;
        }

        // Если агрессивный, то следить, когда он перестанет быть злым
        if (state != State.Normal)
            if ((timeToNormalize -= Time.deltaTime) <= 0f)
                SetState(State.Normal);

        // During the boost, AdditionalSpeed moves toward the full boost at 5 per second and the
        // target gap widens with it. Example: 5.5 + (5 + 0) * 0.33 = 7.15 at full boost with no
        // helmet speed.
        if (perseyAccel)
        {
            PlayerVelocityInfo.AdditionalSpeed = MathUtil.MoveTowards(PlayerVelocityInfo.AdditionalSpeed, perseyAdditionalSpeed, Time.deltaTime * 5f);
            if ((timeToSlowdown -= Time.deltaTime) <= 0f)
            {
                perseyAccel = false;
                // When the boost time runs out, the target returns to the state's normal gap plus
                // a helmet term.
                targetDistanceFromPlayer = (state == State.Aggressive ? aggressiveDistanceFromPlayer : defaultDistanceFromPlayer) + PlayerVelocityInfo.HelmetAdditionalSpeed * 0.165f;
            }
            else
                targetDistanceFromPlayer = aggressiveDistanceFromPlayer + (PlayerVelocityInfo.AdditionalSpeed + PlayerVelocityInfo.HelmetAdditionalSpeed * 0.5f) * 0.33f;
        }
        else
        {
            // Outside the boost, a BattleGermes player keeps the pursuer 30 units back; otherwise
            // the state's gap plus a helmet term is used, and the boost decays at 5 per second.
            if (GameInfo.GetInstance().Player is BattleGermes)
                targetDistanceFromPlayer = 30f;
            else
                targetDistanceFromPlayer = (state == State.Aggressive ? aggressiveDistanceFromPlayer : defaultDistanceFromPlayer) + PlayerVelocityInfo.HelmetAdditionalSpeed * 0.165f;
            PlayerVelocityInfo.AdditionalSpeed = MathUtil.MoveTowards(PlayerVelocityInfo.AdditionalSpeed, 0f, Time.deltaTime * 5f);
        }

        // Когда собака просыпается, головы поворачиваются неестественным образом. Это лечится вот этим.
        if (initializationInfo.msBuld1.IsPlaying(ANIM_DOG_LOOP_FIRE))
            dog1Parent.rotation = Quaternion.identity;
        else
            dog1Parent.localRotation = MathUtil.Lerp(dog1Parent.localRotation, Quaternion.identity, Time.deltaTime);
        // While a head loops fire its parent is held at world identity rotation; otherwise its
        // local rotation eases back to identity.
        if (initializationInfo.msBuld2.IsPlaying(ANIM_DOG_LOOP_FIRE))
            dog2Parent.rotation = Quaternion.identity;
        else
            dog2Parent.localRotation = MathUtil.Lerp(dog2Parent.localRotation, Quaternion.identity, Time.deltaTime);

        // Called only during a boom.
        if (isSheepBoom) UpdateSheepWheel();
    }
    
    #region Dog Related

    /// <summary>
    /// Масив с количеством fireLoopIterMax длин огненной пасти для каждой головы
    /// </summary>
    private int[] fireLoopIter = { fireLoopIterMax, fireLoopIterMax };
    /// <summary>
    /// Seconds before the fire loop may laugh again; the fire loop sets it to 6, and Update counts
    /// it down to no lower than 0.
    /// </summary>
    private float bugagaTimeout = 0f;

    /// <summary>
    /// Acts on the head chosen by the last Dog_InFire, and resets the fire model's speed after the
    /// fast outFire set in Initialize.
    /// </summary>
    public void Dog_LoopFire()
    {
        msDogHead[dogIndex].Play(ANIM_DOG_LOOP_FIRE);
        msDogFire[dogIndex].Play(ANIM_DOG_LOOP_FIRE);
        msDogFire[dogIndex].SetCurAnimSpeed(1f);
    }

    /// <summary>
    /// Switches to the other head before each burst, so bursts alternate 0, 1, 0, and each start
    /// plays the nitro sound.
    /// </summary>
    public void Dog_InFire()
    {
        dogIndex = (dogIndex + 1) % dogCount;
        msDogHead[dogIndex].Play(ANIM_DOG_IN_FIRE);
        msDogFire[dogIndex].Play(ANIM_DOG_IN_FIRE);
        msDogFire[dogIndex].SetCurAnimSpeed(1f);

        Sound_Nitro();
    }

    /// <summary>
    /// Winds down the current head's fire; the head's outFire cycle end then calls Dog_Idle.
    /// </summary>
    public void Dog_OutFire()
    {
        msDogHead[dogIndex].Play(ANIM_DOG_OUT_FIRE);
        msDogFire[dogIndex].Play(ANIM_DOG_OUT_FIRE);
        msDogFire[dogIndex].SetCurAnimSpeed(1f);
    }

    public void Dog_Idle()
    {
        msDogHead[dogIndex].Play(ANIM_DOG_IDLE);
        msDogFire[dogIndex].Play(ANIM_DOG_IDLE);
        msDogFire[dogIndex].SetCurAnimSpeed(1f);
    }
    #endregion

    #region Sheep:

    /// <summary>
    /// Needs msDogHead to be filled, which Initialize does just before calling this. Sheep run and
    /// runFast are not registered, so they loop without callbacks.
    /// </summary>
    private void InitializeSheepEvents()
    {
        initializationInfo.msSheep.AddCycleEvent(sheepAnim_BoomIn, this);
        initializationInfo.msSheep.AddCycleEvent(sheepAnim_BoomOut, this);

        for (int i = 0; i < dogCount; i++)
        {
            msDogHead[i].AddCycleEvent(ANIM_DOG_IN_FIRE, this);
            msDogHead[i].AddCycleEvent(ANIM_DOG_LOOP_FIRE, this);
            msDogHead[i].AddCycleEvent(ANIM_DOG_OUT_FIRE, this);
            msDogHead[i].AddCycleEvent(ANIM_DAMAGE, this);
        }

        initializationInfo.msBody.AddCycleEvent(ANIM_DAMAGE, this);
        initializationInfo.msKlaxon.AddCycleEvent(ANIM_DAMAGE, this);
    }

    /// <summary>
    /// Both run setters do nothing during a boom; AnimCycleEvent picks the run again when boomOut
    /// ends.
    /// </summary>
    private void SetSheepAnim_Run()
    {
        if (!isSheepBoom)
            initializationInfo.msSheep.Play(sheepAnim_Run);
    }

    private void SetSheepAnim_RunFast()
    {
        if (!isSheepBoom)
            initializationInfo.msSheep.Play(sheepAnim_RunFast);
    }
    
    /// <summary>
    /// Starts the boom only once; it returns true when the boom started and false when one was
    /// already running.
    /// </summary>
    private bool SetSheepAnim_BoomIn()
    {
        if (!isSheepBoom)
        {
            initializationInfo.msSheep.Play(sheepAnim_BoomIn);
            return isSheepBoom = true;
        }
        return false;
    }

    /// <summary>
    /// Leaves isSheepBoom set; it is cleared when the boomOut cycle ends in AnimCycleEvent.
    /// </summary>
    private bool SetSheepAnim_BoomOut()
    {
        if (isSheepBoom)
        {
            initializationInfo.msSheep.Play(sheepAnim_BoomOut);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Suppresses run animation changes from boomIn until the end of boomOut.
    /// </summary>
    private bool isSheepBoom = false;
    private FixedRotation sheepRotation;
    private WheelRotation sheepWheelRotation;
    /// <summary>
    /// Receives the sheep's FixedRotation and the wheel's WheelRotation created during the rig
    /// build.
    /// </summary>
    private void BuildModelSheme()
    {
        initializationInfo.BuildModelSheme(transform, out sheepRotation, out sheepWheelRotation);
    }

    private void UpdateSheepWheel()
    {
    }

    /// <summary>
    /// Ends a boom: plays boomOut if one is active, turns FixedRotation back on after boomIn turned
    /// it off, and forces an immediate update of it.
    /// </summary>
    public void SheepRotationComplete()
    {
        SetSheepAnim_BoomOut();
        sheepRotation.enabled = true;
        sheepRotation.ForceUpdate();
    }
    #endregion
}
