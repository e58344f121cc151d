/*
 * Runs a flying pursuer as a state machine. SetState moves it between teasing, catching, flying
 * away, beaten and hidden, places the object, sets its base speed, starts or stops the coin
 * emitter, and then notifies the static IGermesListener list. Update moves it every frame relative
 * to whichever player object is current: in TeaseIn and CatchFly it matches the player's speed
 * scaled by tunable factors, and in the leaving states it speeds up until it passes the camera's
 * right edge and hides. CheckEvent polls the run distance and switches Hidden to TeaseIn once a
 * randomly chosen show-up distance is passed. Sheep collisions push the object back and make it
 * wobble, and touching the player during CatchFly starts a battle minigame. Initialize(true) must
 * run before Update, because it caches the camera, collider, visual and emitter.
 */
using System.Collections.Generic;
using UnityEngine;

//============================================================

public class Cmp_GermesControl : ComponentBase
{
    /// <summary>
    /// Layer set by ColliderOn while the collider is active; ColliderOff switches back to
    /// DEFAULTTAG.
    /// </summary>
    private const string LAYERTAG = "_other/Germes";
    private const string DEFAULTTAG = "Default";
    /// <summary>
    /// Copy of the serialized startDistance, taken on the first Initialize, where -1 means not yet
    /// taken. Restart copies it back, because TeaseIn sets startDistance to 0 after using it once.
    /// </summary>
    int startDistanceInit = -1;
    [SerializeField]
    private float flyHeight;

    /// <summary>
    /// When positive, entering FlyAway goes straight to TeaseIn, and TeaseIn places the object this
    /// far ahead of the player spawner instead of at the camera edge, then clears it.
    /// </summary>
    [SerializeField]
    private int startDistance;
    /// <summary>
    /// Range for the random show-up gap used while the battle count is below 2. MakeEasier halves
    /// or doubles both ends.
    /// </summary>
    [SerializeField]
    private float showUpIntervalMin;
    [SerializeField]
    private float showUpIntervalMax;

    /// <summary>
    /// Show-up gap range used once Cmp_BattleGermesGame's battleCount reaches 2.
    /// </summary>
    [SerializeField]
    private float showUpAfterBattleMin;
    [SerializeField]
    private float showUpAfterBattleMax;

    /// <summary>
    /// Multiplier on the player's speed in TeaseIn; speedCoefCatch replaces it in CatchFly.
    /// </summary>
    [SerializeField]
    private float speedCoefTeaser;
    [SerializeField]
    private float speedCoefCatch;

    /// <summary>
    /// Run distance at which CheckEvent turns Hidden into TeaseIn. float.MaxValue means no
    /// appearance is scheduled.
    /// </summary>
    private float currentShowUpDistance;

    /// <summary>
    /// While TeaserCounter is below this, TeaseIn can end in TeaseAway. Once it is reached, TeaseIn
    /// becomes CatchFly.
    /// </summary>
    [SerializeField]
    private int teaserNumber;

    /// <summary>
    /// A tease ends when the object gets closer to the player than this value divided by
    /// TeaserCounter. For example, 30 with a counter of 2 gives 15.
    /// </summary>
    [SerializeField]
    private float teaserFlyAwayMaxDistance;

    /// <summary>
    /// Extra chase-speed multipliers for a non-happy sheep rider and for a bull rider.
    /// sheppHitFactor scales how far one sheep hit pushes the object back per second.
    /// </summary>
    [SerializeField]
    private float sheepFactor;
    [SerializeField]
    private float bullFactor;
    [SerializeField]
    private float sheppHitFactor;

    /// <summary>
    /// Temporary coin emit distance used only during FlyAway. Hidden reverts it.
    /// </summary>
    [SerializeField]
    private float coinStartDistance;

    /// <summary>
    /// Added to flySpeed each second in FlyAway; speedAway does the same in the other leaving
    /// states.
    /// </summary>
    [SerializeField]
    private float speedFlyAway;

    [SerializeField]
    private float speedAway;

    /// <summary>
    /// Interpolated by PlayerHappySheepRider.AdditionalVelocityWeight: a weight of 0 gives the min
    /// factor and 1 gives the max.
    /// </summary>
    [SerializeField]
    float happySheepMinFactor = 1.0f;
    [SerializeField]
    float happySheepMaxFactor = 1.0f;

    /// <summary>
    /// Interpolated by Hades.AggressiveWeight while Hades is shown and aggressive.
    /// </summary>
    [SerializeField]
    float hadesAggressiveMinFactor = 1.0f;
    [SerializeField]
    float hadesAggressiveMaxFactor = 1.0f;

    /// <summary>
    /// Scales how much a player speed multiplier above 1 reduces the chase coefficient.
    /// </summary>
    [SerializeField]
    float helmetsFactor = 0.1f;

    /// <summary>
    /// Applied to the chase speed while HelmetInferno.IsAccelerate is set.
    /// </summary>
    [SerializeField]
    float hadesSkullAccelerateFactor = 1.0f;

    private Collider collider;

    /// <summary>
    /// Distance ahead of the player beyond which a chasing object hides. It is computed once as the
    /// camera half-width times 12.
    /// </summary>
    private float cameraBorderDistance;

    /// <summary>
    /// Last whole-unit distance reported through Distance events in CatchFly. It starts at MaxValue
    /// so the first value is always reported, and Restart and HideGermes reset it.
    /// </summary>
    private float prevDistanceToPlayer;

    private Cmp_GermesVisualBase m_germes_visual;
    private Cmp_CoinEmitter coinEmitter;

    /// <summary>
    /// Notified at the start of every enabled CheckEvent, before the show-up check.
    /// </summary>
    public interface IEvents
    {
        void OnCheckEvent();
    };

    /// <summary>
    /// Static, so other code can read the state without an instance. The last instance to change
    /// state decides the value.
    /// </summary>
    public static GermesState State { get; private set; }
    public GermesState prevState { get; private set; }

    /// <summary>
    /// Static list, so it outlives any single instance. Cmp_GermesControlSet.Awake clears it.
    /// </summary>
    private static List<IGermesListener> listenerList = new List<IGermesListener>();

    /// <summary>
    /// True while MakeEasier(true) has halved the tunables, so MakeEasier(false) undoes the halving
    /// only when it applies.
    /// </summary>
    private bool isEasy;
    /// <summary>
    /// Static flag checked by CheckEvent and CalculateShowUpDistance.
    /// </summary>
    [SerializeField]
    private static bool isEnable = false;

    private Germes m_germes;

    private Transform rootTransform;
    private Transform mainCameraTransform;
    private Camera mainCamera;

    /// <summary>
    /// Phase of the vertical sine bob; Update advances it by 3.5 per second.
    /// </summary>
    private float elapsedTime;

    /// <summary>
    /// In the leaving states this is added on top of the player's per-frame movement. In the chase
    /// states Update recomputes it every frame as the full speed.
    /// </summary>
    private float flySpeed;

    private Vector3 dir;
    /// <summary>
    /// Its y is the baseline that the sine bob oscillates around.
    /// </summary>
    private Vector3 initPos;

    public float CurrentShowUpDistance
    {
        get
        {
            return currentShowUpDistance;
        }
    }

    public static int TeaserCounter { get; private set; }

    /// <summary>
    /// Multiplies the whole show-up distance, current run included, before it is clamped to at
    /// least one unit ahead.
    /// </summary>
    private static float showUpMultiplier = 1f;

    /// <summary>
    /// First-time setup caches components and calls Restart. Every call turns the collider off and
    /// resets the bob phase.
    /// </summary>
    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            isEnable = true;
            // Takes the first Cmp_GermesVisualBase among the children, inactive ones included.
            m_germes_visual = playObject.GetComponentsInChildren<Cmp_GermesVisualBase>(true)[0];

            State = GermesState.NONE;

            rootTransform = playObject.transform;
            m_germes = rootTransform.GetComponent<Germes>();
            currentShowUpDistance = float.MaxValue;

            Camera camera = Camera.mainCamera;
            // Camera half-width times 12, used by Update as the hide distance.
            this.cameraBorderDistance = camera.orthographicSize * camera.aspect * 12.0f;

            collider = playObject.GetComponent<UnityEngine.Collider>();
            collider.enabled = false;

            coinEmitter = GetComponent<Cmp_CoinEmitter>();
            // Coins are emitted from a point supplied by the visual.
            coinEmitter.SetEmitPoint(m_germes_visual.GetCoinEmmiterPoint());

            mainCamera = Camera.mainCamera;
            mainCameraTransform = mainCamera.transform;

            // Only the first value is kept, so a later first-time init cannot capture a
            // startDistance that TeaseIn has already set to 0.
            if (startDistanceInit < 0)
            {
                startDistanceInit = startDistance;
            }

            // isEasy is still false here, so MakeEasier(false) returns at once and no show-up
            // distance is chosen. currentShowUpDistance stays MaxValue until
            // CalculateShowUpDistance or SetShowUpDistance runs.
            Restart();
        }
        ColliderOff();

        elapsedTime = 0;
    }

    /// <summary>
    /// Resets the tease count, restores startDistance and distance reporting, and leaves easy mode
    /// if it was on, which also re-rolls the show-up distance.
    /// </summary>
    public void Restart()
    {
        TeaserCounter = 1;
        startDistance = startDistanceInit;

        prevDistanceToPlayer = float.MaxValue;

        MakeEasier(false);
    }

    /// <summary>
    /// Records the previous state, zeroes flySpeed, runs the entry setup for the new state,
    /// configures the coin emitter in a second switch, and then sends the final State. Nested
    /// SetState calls made from the entry setup finish, event included, before this call continues.
    /// </summary>
    public void SetState(GermesState germesState)
    {
        prevState = State;
        State = germesState;

        this.flySpeed = 0;

        switch (State)
        {
            case GermesState.FlyAway:
                // flyoutStartPosition comes from SetFlyoutPosition.
                initPos = flyoutStartPosition;
                PlayObjectStorage.GetInstance().CreatePlayObjectByName("_minigame/Germes", initPos, Quaternion.identity, null, false);
                m_germes_visual.transform.localScale = new Vector3(1, 1, 1);
                m_germes_visual.transform.localRotation = Quaternion.AngleAxis(flyAwayAngle, Vector3.forward);

                m_germes_visual.FlyAway(true);
                // This recursion returns before the emitter switch, so no FlyAway event is sent;
                // only the TeaseIn call sends one.
                if (this.startDistance > 0)
                {// особый случай когда при загрузке уравнены дистанции
                    this.SetState(GermesState.TeaseIn);
                    return;
                }
                else
                {
                    flySpeed = flyAwayInitSpeed;
                }

                break;

            case GermesState.RunAway:
                m_germes_visual.FlyAway(false);
                break;

            case GermesState.TeaseAway:
            case GermesState.IcarusAway:
                // The object leaves from where it is now, and Update then eases initPos.y toward
                // flyHeight.
                this.initPos = rootTransform.position;
                m_germes_visual.FlyAway(false);
                break;

            case GermesState.Beaten:
                this.initPos = rootTransform.position;
                m_germes_visual.Beaten();
                break;

            case GermesState.TeaseIn:
                {
                    // When coming from any other state, HideGermes runs SetState(Hidden) and sends
                    // a Hidden event. prevState is TeaseIn during that call, so no show-up re-roll
                    // happens. The two lines below then restore prevState to Hidden and State to
                    // TeaseIn.
                    if (prevState != GermesState.Hidden)
                    {
                        HideGermes();

                        prevState = State;
                        State = germesState;
                    }

                    ColliderOn();

                    elapsedTime = 0;

                    float verticalDir = 1.0f;
                    // Each tease picks at random either a vertically flipped visual (scale y of
                    // -1) or a normal Fly. The last tease sets State to CatchFly directly, so the
                    // emitter switch and SendEvent below treat it as CatchFly, which pauses the
                    // highscore.
                    if (TeaserCounter < teaserNumber)
                    {
                        if (UnityEngine.Random.value > 0.5f)
                        {
                            verticalDir = -1.0f;
                            m_germes_visual.FlyAway(false);
                        }
                        else
                        {
                            m_germes_visual.Fly();
                        }
                    }
                    else
                    {
                        prevState = State;
                        State = GermesState.CatchFly;
                        m_germes_visual.Fly();
                    }

                    m_germes_visual.transform.localScale = new Vector3(1, verticalDir, 1);

                    PlayObjectStorage.GetInstance().CreatePlayObjectByName("_minigame/Germes", Vector3.zero, Quaternion.identity, null, false);

                    // Entry point is 1.25 units past the camera's right edge, at flyHeight above
                    // the ground.
                    float dx = GetCameraBorderWorldCoord().x;
                    initPos = new Vector3(dx, Ground.GetInstance().GetHeighGround() + flyHeight);

                    // One-shot override: the object appears startDistance ahead of the spawner,
                    // and the value is then cleared.
                    if (this.startDistance > 0)
                    {// особый случай когда при загрузке уравнены дистанции
                        initPos.x = PlayerSpawner.Instance.transform.position.x + this.startDistance;
                        this.startDistance = 0;
                    }

                    rootTransform.position = initPos;

                    // Update replaces this initial speed every frame in TeaseIn and CatchFly.
                    flySpeed = PlayerVelocityInfo.Instance.GetVelocity();

                }
                break;

            case GermesState.Hidden:
                PlayerEmotionManager.UnLockEmotion();

                ColliderOff();

                // The show-up distance is re-rolled only after IcarusAway, Beaten or FlyAway.
                // After any other state, currentShowUpDistance keeps its value, which is MaxValue
                // if CheckEvent started the appearance.
                switch (prevState)
                {
                    case GermesState.IcarusAway:
                    case GermesState.Beaten:
                    case GermesState.FlyAway:
                        CalculateShowUpDistance();
                        break;
                }
                break;
        }

        // TeaseIn and any unlisted state leave the emitter as it is. Beaten emits at 1/8 of the
        // distance multiplier.
        switch (State)
        {
            case GermesState.Hidden:
                coinEmitter.EmitStop();
                coinEmitter.EmitDistanceMultiplyer(1f);
                coinEmitter.RevertEmitDistance();
                break;

            case GermesState.FlyAway:
                coinEmitter.SetEmitDistanceTemporary(coinStartDistance);
                coinEmitter.EmitDistanceMultiplyer(1f);
                coinEmitter.EmitStart();
                break;

            case GermesState.Beaten:
                coinEmitter.EmitDistanceMultiplyer(1f / 8);
                coinEmitter.EmitStart();
                break;

            case GermesState.CatchFly:
            case GermesState.RunAway:
            case GermesState.TeaseAway:
            case GermesState.IcarusAway:
                coinEmitter.EmitDistanceMultiplyer(1f);
                coinEmitter.EmitStart();
                break;
        }

        SendEvent(State, null);
    }

    /// <summary>
    /// Runs the side effects for a few events, then fans out to the static listeners. The count is
    /// read before the loop, so listeners added during dispatch are not reached this time.
    /// </summary>
    private void SendEvent(GermesState germesEvent, object data)
    {
        switch (germesEvent)
        {
            case GermesState.CatchFly:
                HighscoreManager.Instance.Pause = true;
                Avatar.Instance.AnimateHide();
                break;

            case GermesState.Distance:
                // data must be a boxed float. A distance within one camera half-width resumes the
                // highscore.
                if ((float)data <= Camera.mainCamera.orthographicSize * Camera.mainCamera.aspect)
                {// отдаляющий ГЕРКУЛЕС появился в кадре, снимаем паузу с ХС
                    HighscoreManager.Instance.Pause = false;
                }
                break;

            case GermesState.Beaten:
                HighscoreManager.Instance.Pause = false;
                break;
        }

        for (int i = 0, l = listenerList.Count; i < l; i++)
        {
            listenerList[i].GermesEvent(germesEvent, data);
        }
    }

    /// <summary>
    /// Per-frame movement. The y position bobs on a sine, except in FlyAway where it stays flat. A
    /// missing player skips the frame and leaves the position unchanged.
    /// </summary>
    public void Update()
    {
        Vector3 curPos = rootTransform.position;

        float dt = Time.deltaTime;
        elapsedTime += dt * 3.5f;

        float newPosY = 0f;
        if (State != GermesState.FlyAway)
        {
            newPosY = Mathf.Sin(elapsedTime);
        }

        Vector3 nextPos = Vector3.zero;

        PlayObject closestObject = null;

        switch (State)
        {
            case GermesState.FlyAway:
            case GermesState.RunAway:
            case GermesState.TeaseAway:
            case GermesState.IcarusAway:
            case GermesState.Beaten:
                {
                    // Lerp by dt moves y a fraction dt of the remaining gap each frame, so it
                    // approaches flyHeight gradually.
                    if (initPos.y != flyHeight)
                    {
                        initPos.y = MathUtil.Lerp(initPos.y, flyHeight, dt);
                    }

                    // Passing the camera's right edge hides the object and ends the frame.
                    float cameraBorderWorldX = GetCameraBorderWorldCoord().x;
                    if (curPos.x > cameraBorderWorldX)
                    {
                        HideGermes();
                        return;
                    }

                    closestObject = GameInfo.GetInstance().Player as PlayObject;
                    if (closestObject == null)
                    {
                        return;
                    }

                    float targetVelocityX = 0;
                    // The tag decides how the player's velocity is read. An unknown tag leaves 0,
                    // so the object moves by flySpeed alone.
                    switch (closestObject.tag)
                    {
                        case "PlayerBullRider":
                            targetVelocityX = ((PlayerBullRider)closestObject).GetSpeed().x * dt;
                            break;

                        case "PlayerFall":
                            targetVelocityX = PlayerVelocityInfo.Instance.GetVelocity() * dt;
                            break;

                        case "PlayerSheepRider":
                            targetVelocityX = ((PlayerSheepRider)closestObject).GetVelocity().x * dt;
                            break;

                        case "Player":
                            targetVelocityX = ((Player)closestObject).GetVelocityX() * dt;
                            break;
                    }

                    // For example, flySpeed 10, dt 0.02 and a player step of 0.2 move x by 0.4.
                    // flySpeed then grows linearly with time.
                    nextPos = new Vector3(curPos.x + flySpeed * dt + targetVelocityX, newPosY + initPos.y);

                    if (State == GermesState.FlyAway)
                    {
                        flySpeed += dt * speedFlyAway;
                    }
                    else
                    {
                        flySpeed += dt * speedAway;
                    }
                }
                break;

            case GermesState.CatchFly:
            case GermesState.TeaseIn:
                {
                    closestObject = GameInfo.GetInstance().Player as PlayObject;
                    if (closestObject == null)
                    {
                        return;
                    }

                    float speedCoef = speedCoefTeaser;
                    if (State == GermesState.CatchFly)
                    {
                        speedCoef = speedCoefCatch;
                    }

                    // A non-happy sheep rider, or Cmp_SheepMoveLogic.NeedAddCoin, also applies the
                    // sheep rider overtake multiplier.
                    if ((closestObject is PlayerSheepRider && !(closestObject is PlayerHappySheepRider))
                        || Cmp_SheepMoveLogic.NeedAddCoin)
                    {
                        // For example, speedCoef 1.5, ValueSpeedMultiplier 1.2 and helmetsFactor
                        // 0.1 give 1.5 - 1.5*0.2*0.1 = 1.47.
                        speedCoef -= speedCoef * (PropertiesResolverPlayer.ValueSpeedMultiplier - 1) * helmetsFactor;
                        speedCoef *= PropertiesResolverSheepRider.HermesOvertakeMultiplier;
                    }
                    else
                    {
                        speedCoef -= speedCoef * (PropertiesResolverPlayer.ValueSpeedMultiplier - 1) * helmetsFactor;
                    }

                    switch (closestObject.tag)
                    {
                        case "PlayerBullRider":
                            this.flySpeed = ((PlayerBullRider)closestObject).GetSpeed().x * speedCoef * bullFactor;
                            break;

                        case "PlayerSheepRider":
                            if (closestObject is PlayerHappySheepRider)
                            {
                                PlayerHappySheepRider happySheep = closestObject as PlayerHappySheepRider;
                                // For example, factors 1 and 1.5 with a weight of 0.4 give 1.2
                                // times speedCoef times the sheep velocity.
                                this.flySpeed = happySheep.GetVelocity().x * speedCoef * (happySheepMinFactor + (happySheepMaxFactor - happySheepMinFactor) * happySheep.AdditionalVelocityWeight);
                            }
                            else
                            {
                                this.flySpeed = ((PlayerSheepRider)closestObject).GetVelocity().x * speedCoef * sheepFactor;
                            }
                            break;

                        case "PlayerFall":
                            this.flySpeed = PlayerVelocityInfo.Instance.GetVelocity() * speedCoef;
                            break;

                        case "Player":
                            this.flySpeed = ((Player)closestObject).GetVelocityX() * speedCoef;
                            break;
                    }
                    if (Hades.Instance != null && Hades.Instance.IsShowed && Hades.Instance.IsAggressive)
                    {
                        flySpeed = flySpeed * (hadesAggressiveMinFactor + (hadesAggressiveMaxFactor - hadesAggressiveMinFactor) * Hades.Instance.AggressiveWeight);
                    }

                    if (HelmetInferno.IsAccelerate)
                    {
                        flySpeed *= hadesSkullAccelerateFactor;
                    }

                    Vector3 playerPos = (closestObject as PlayObject).transform.position;

                    nextPos.x = curPos.x + this.flySpeed * dt;
                    nextPos.y = newPosY + this.initPos.y;
                    // Each sheep hit adds 1 to sheepHitImpulse.x, which pushes the object back by
                    // sheppHitFactor per unit per second. The next line decays the impulse toward
                    // zero at rate dt*2.
                    nextPos.x -= sheepHitImpulse.x * sheppHitFactor * dt;

                    sheepHitImpulse = MathUtil.Lerp(sheepHitImpulse, Vector3.zero, dt * 2);

                    if (State == GermesState.CatchFly)
                    {//также отсылаем дистанцию (по проучаю как очки)
                        // The distance is truncated to an int and reported only when it drops, so
                        // there is at most one event per whole unit of closing.
                        float distanceToPlayer = nextPos.x - playerPos.x;
                        if ((int)distanceToPlayer < this.prevDistanceToPlayer)
                        {//точность до метра
                            prevDistanceToPlayer = (int)distanceToPlayer;
                            SendEvent(GermesState.Distance, this.prevDistanceToPlayer);
                        }
                    }

                    // The tease threshold shrinks as the counter grows. The rest of this block
                    // still runs after the switch to TeaseAway, so the clamps below apply to this
                    // frame's position.
                    if (TeaserCounter < teaserNumber && nextPos.x < playerPos.x + teaserFlyAwayMaxDistance / TeaserCounter)
                    {
                        ++TeaserCounter;
                        SetState(GermesState.TeaseAway);
                    }

                    // Clamped so the object is never behind the player.
                    if (nextPos.x < playerPos.x)
                    {
                        nextPos.x = playerPos.x;
                    }

                    // Too far ahead: the tease count is reset and the object hides.
                    if (nextPos.x > playerPos.x + cameraBorderDistance)
                    {
                        TeaserCounter = 1;
                        HideGermes();
                        return;
                    }
                }
                break;
        }

        // z is kept from the current position, because nextPos is built without it.
        nextPos.z = curPos.z;
        rootTransform.localPosition = nextPos;

        float rot = 0;
        switch (State)
        {
            // rot is -300 times the phase, and the phase grows 3.5 per second, so the object spins
            // at 1050 degrees per second.
            case GermesState.Beaten:
                {
                    rot = -elapsedTime * 300;
                    break;
                }
            case GermesState.FlyAway:
                {
                    rot = flyAwayAngle;
                }
                break;

            case GermesState.CatchFly:
            case GermesState.TeaseIn:
                {
                    // CalculateAngle360 measures clockwise from +y, so motion straight right gives
                    // 90 and rot 0, and motion up-right (1,1) gives 45 and rot +45. The squared
                    // per-frame step, capped at 1, scales the tilt, and the sheep-hit wobble
                    // decays through sheepHitRotateImpulse.
                    Vector3 dirVec = (nextPos - curPos);
                    float speedRatio = MathUtil.Min(1.0f, dirVec.sqrMagnitude);
                    rot = -(CalculateAngle360(dirVec) - 90);
                    rot *= speedRatio;
                    rot += sheepHitDir * (sheepHitRotateImpulse * Mathf.Sin(sheepHitRotateImpulse * Mathf.PI) * 5);
                    sheepHitRotateImpulse = MathUtil.Lerp(sheepHitRotateImpulse, 0, dt);
                }
                break;
        }
        Quaternion nextRot = Quaternion.AngleAxis(rot, Vector3.forward);
        rootTransform.rotation = nextRot;
    }

    /// <summary>
    /// Also clears the sheep-hit push and wobble, so a later appearance starts without leftover
    /// motion.
    /// </summary>
    private void ColliderOff()
    {
        playObject.gameObject.layer = LayerMask.NameToLayer(DEFAULTTAG);
        collider.enabled = false;
        sheepHitImpulse = Vector3.zero;
        sheepHitRotateImpulse = 0;
        sheepHitDir = 1;
    }

    private void ColliderOn()
    {
        playObject.gameObject.layer = LayerMask.NameToLayer(LAYERTAG);
        collider.enabled = true;
    }

    #region events
    /// <summary>
    /// Per-instance list, separate from the static listenerList. Null and duplicate listeners are
    /// ignored.
    /// </summary>
    private List<IEvents> onEventsListeners = new List<IEvents>();

    public void AddEventsListener(IEvents listener)
    {
        if (listener != null && !onEventsListeners.Contains(listener))
        {
            onEventsListeners.Add(listener);
        }
    }

    public void RemoveEventsListener(IEvents listener)
    {
        if (onEventsListeners.Contains(listener))
        {
            onEventsListeners.Remove(listener);
        }
    }

    /// <summary>
    /// Notifies listeners, then checks the schedule. Setting currentShowUpDistance to MaxValue
    /// makes the trigger fire only once per scheduled distance.
    /// </summary>
    public void CheckEvent()
    {
        if (!isEnable)
        {
            return;
        }

        for (int i = 0; i < onEventsListeners.Count; i++)
        {
            onEventsListeners[i].OnCheckEvent();
        }

        float curRun = GameInfo.GetInstance().GetRun();
        if (this.currentShowUpDistance < curRun && State == GermesState.Hidden)
        {
            currentShowUpDistance = float.MaxValue;
            SetState(GermesState.TeaseIn);
        }
    }

    /// <summary>
    /// Returns camera x plus the half-width plus 1.25, with y set to the orthographic size. Callers
    /// use only x.
    /// </summary>
    private Vector3 GetCameraBorderWorldCoord()
    {
        float orthHeight = mainCamera.orthographicSize;
        Vector3 v = new Vector3(mainCameraTransform.position.x + orthHeight * mainCamera.aspect, orthHeight);
        v.x += 1.25f;
        return v;
    }

    /// <summary>
    /// Resets distance reporting and deactivates the object before switching to Hidden.
    /// </summary>
    private void HideGermes()
    {
        prevDistanceToPlayer = float.MaxValue;
        PlayObjectStorage.GetInstance().DeactivatePlayObject(m_germes);
        SetState(GermesState.Hidden);
    }

    /// <summary>
    /// For example, run 100 and a roll of 50 give 150. A multiplier of 0.5 gives 75, which the
    /// clamp raises to 101. The result is sent as a ShowUpDistanceRecalcualted event carrying a
    /// float.
    /// </summary>
    private void CalculateShowUpDistance()
    {
        if (!isEnable)
        {
            return;
        }

        float dx = 0f;
        if (Cmp_BattleGermesGame.Instance.battleCount < 2)
        {
            dx = UnityEngine.Random.Range(showUpIntervalMin, showUpIntervalMax);
        }
        else
        {// после минигры кол-во забегов у 2раза уменьшается
            dx = UnityEngine.Random.Range(showUpAfterBattleMin, showUpAfterBattleMax);
        }
        this.currentShowUpDistance = GameInfo.GetInstance().GetRun() + dx;
        currentShowUpDistance *= showUpMultiplier;
        currentShowUpDistance = MathUtil.Max(currentShowUpDistance, GameInfo.GetInstance().GetRun() + 1);
        SendEvent(GermesState.ShowUpDistanceRecalcualted, this.currentShowUpDistance);
    }

    /// <summary>
    /// Atan2(x, y) gives degrees clockwise from +y, and negative results are shifted into 0..360.
    /// </summary>
    private static float CalculateAngle360(Vector3 viewCoord)
    {
        float angle = Mathf.Atan2(viewCoord.x, viewCoord.y) * Mathf.Rad2Deg;
        if (angle < 0)
        {
            angle = 360f + angle;
        }

        return angle;
    }

    public void OnCollisionEnter(Collision coll)
    {
        GameObject go = coll.gameObject;
        switch (go.tag)
        {
            case "PlayerSheepRider":
            case "Player":
                // Touching the player starts a battle only during CatchFly.
                if (State == GermesState.CatchFly)
                {
                    StartBattle();
                }
                break;

            case "SheepHappy":
            case "SheepFly":

                MultiplierManager.HermesHit(1);

                Vector3 relV = coll.relativeVelocity;
                // y is clamped to ±7.5 and also becomes the starting wobble impulse.
                sheepHitImpulse.x++;
                if (relV.y > 0)
                {
                    sheepHitImpulse.y = MathUtil.Min(relV.y, 7.5f);
                }
                else
                {
                    sheepHitImpulse.y = MathUtil.Max(relV.y, -7.5f);
                }

                // The hit offset is measured from the first contact point to the collider's bounds
                // centre.
                var contact = coll.contacts[0];
                Vector3 hitPoint = contact.point - this.collider.bounds.center;
                this.sheepHitRotateImpulse = this.sheepHitImpulse.y;

                // The magnitude is at least 1. After both sign flips the result is positive in
                // either branch: hitPoint.x 0.5 gives 1, and -2 gives 2.
                if (hitPoint.x > 0f)
                {
                    this.sheepHitDir = MathUtil.Max(hitPoint.x, 1.0f);
                }
                else
                {
                    this.sheepHitDir = MathUtil.Min(hitPoint.x, -1);
                }
                this.sheepHitDir *= -1;
                if (hitPoint.x > 0f)
                {
                    this.sheepHitDir *= -1;
                }

                SendEvent(GermesState.SheepHit, null);

                break;
        }
    }

    /// <summary>
    /// Pauses the highscore, deactivates the player and this object, and spawns the battle, plus a
    /// sheep bag for a sheep rider, at the midpoint between the two. State is not changed here.
    /// Setting TeaserCounter to teaserNumber makes the next TeaseIn go straight to CatchFly.
    /// </summary>
    private void StartBattle()
    {
        HighscoreManager.Instance.Pause = true;
        Avatar.Instance.AnimateHide();

        ColliderOff();

        PlayObject player = GameInfo.GetInstance().Player as PlayObject;
        PlayObjectStorage.GetInstance().DeactivatePlayObject(player);
        PlayObjectStorage.GetInstance().DeactivatePlayObject(m_germes);

        Vector3 curPos = rootTransform.position;
        Vector3 targetVelocityV = player.transform.position - curPos;
        targetVelocityV = curPos + targetVelocityV * 0.5f;

        if (player.tag == "PlayerSheepRider")
        {
            PlayObjectStorage.GetInstance().CreatePlayObjectByName("_other/SheepBag", targetVelocityV, Quaternion.identity, null, false);
        }

        PlayObjectStorage.GetInstance().CreatePlayObjectByName("_minigame/BattleGermes", targetVelocityV, Quaternion.identity, null, false);
        TeaserCounter = teaserNumber;
    }

    public void Deactivate()
    {
        if (State != GermesState.Hidden)
        {
            SetState(GermesState.Hidden);
        }
    }

    #endregion

    #region listener

    /// <summary>
    /// Duplicate listeners are ignored.
    /// </summary>
    public static void AddListener(IGermesListener listener)
    {
        if (listenerList.Contains(listener))
        {
            return;
        }
        
        listenerList.Add(listener);
    }

    internal static void RemoveListener(IGermesListener listener)
    {
        listenerList.Remove(listener);
    }

    public static void ClearListenerList()
    {
        listenerList.Clear();
    }

#endregion

    /// <summary>
    /// MakeEasier(true) halves the show-up ranges and the sheep and bull factors. MakeEasier(false)
    /// doubles them back only when isEasy is set. For example, a range of 40..60 becomes 20..30.
    /// Every call that gets past the first check re-rolls the show-up distance.
    /// </summary>
    public void MakeEasier(bool val)
    {
        if (!this.isEasy && !val)
        {
            return;
        }

        this.isEasy = true;

        float dx = 0.5f;
        if (!val)
        {
            dx = 1 / dx;
            this.isEasy = false;
        }

        showUpIntervalMax *= dx;
        showUpIntervalMin *= dx;

        showUpAfterBattleMax *= dx;
        showUpAfterBattleMin *= dx;

        sheepFactor *= dx;
        bullFactor *= dx;
        
        CalculateShowUpDistance();
    }

    /// <summary>
    /// Sets DeveloperMenu.Activated, enters TeaseIn, and starts the battle at once.
    /// </summary>
    public void ForceStartBattle()
    {
        DeveloperMenu.Activated = true;
        SetState(GermesState.TeaseIn);
        StartBattle();
    }

    /// <summary>
    /// isEnable is cleared last, so the hide and any re-roll run while it is still enabled.
    /// </summary>
    public void ForceDisable()
    {
        Restart();
        HideGermes();

        isEnable = false;
    }

    public void ForceEnable()
    {
        isEnable = true;
    }

    /// <summary>
    /// Sets the run distance directly, with no multiplier or clamp.
    /// </summary>
    public void SetShowUpDistance(float interval)
    {
        currentShowUpDistance = interval;
    }

    public static void SetShowUpMultiplier(float multiplier)
    {
        showUpMultiplier = multiplier;
    }

    public void SetFlyoutPosition(Vector3 position)
    {
        flyoutStartPosition = position;
    }

    public static bool IsEnable
    {
        get
        {
            return isEnable;
        }

        set
        {
            if (value == isEnable)
            {
                return;
            }

            isEnable = value;
        }
    }

    private Vector3 sheepHitImpulse = Vector3.zero;
    private float sheepHitDir = 1;

    /// <summary>
    /// flyAwayAngle is the tilt in degrees applied to both the visual and the root in FlyAway.
    /// flyAwayInitSpeed is the starting FlyAway speed.
    /// </summary>
    private float flyAwayAngle = 1;
    private float flyAwayInitSpeed = 10;
    private float sheepHitRotateImpulse;
    
    private Vector3 flyoutStartPosition;

    public Material changedMaterial;
    public Texture2D originalTexture;
    public Texture2D newTexture;

    /// <summary>
    /// isEnable is static, so this disables CheckEvent for every instance until Initialize(true),
    /// ForceEnable or IsEnable sets it again.
    /// </summary>
    private void OnDestroy()
    {
        isEnable = false;
    }

}
