/*
 * Runs the player's fall and landing after a hit. Update either calls the current AnimState
 * delegate or, once a hole has been found under the body, moves the rigidbody itself under its own
 * gravity. The delegate starts at StartAnimationPhase1, switches to AnimPhase1, and then to phase
 * 2 after the phaseOneEnd event from ModelSheme. MoveBody turns the local position of the animated
 * child into a scaled world position each frame. AnimEvent reacts to the fall animation's events:
 * it spawns dust, notifies PlayerFall and starts the revival coin transfer. Camera behaviour is
 * steered through the child Cmp_PlayerFallCameraSticker and its static fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cmp_PlayerFallAnimationPlayer : ComponentBase, IAnimEventListener, IBackgroundListener
{
    /// <summary>
    /// Flips every frame while no hole has been found ahead, so the two probe points are checked on
    /// alternate frames. MoveBody also reads it, and applies the vertical shift only on frames
    /// where it is false.
    /// </summary>
    private bool queueRay = true;

    private const string ANIM_PHASE_1 = "fallStart";
    private const string ANIM_NAME = "boomFall";
    private const string ANIM_UPS = "ups";
    private const string MODEL_SHEME_NAME = "boom";
    private const string EVENT_HIT_GROUND = "hitGround";
    private const string EVENT_FALL_PHASE_ONE_END = "phaseOneEnd";
    private const string EVENT_FALL_PHASE_TWO_END = "phaseTwoEnd";

    /// <summary>
    /// Static, so every instance shares it. The VelocityCoef setter writes it together with
    /// m_coefVelocity.
    /// </summary>
    private static float velocityCoef = 1.5f;
    public const float DEFAULT_COEF_VELOCITY = 1.5f;

    private const float HALF_HEIGHT_PERSEY = 1.45f;

    /// <summary>
    /// Per-frame handler for the current fall phase. When it is null, Update moves nothing unless
    /// the body is in a hole.
    /// </summary>
    private delegate void AnimState();

    [SerializeField]
    private AnimationCurve m_curveStabilization;
    [SerializeField]
    private AnimationCurve m_curveVelocity;
    [SerializeField]
    private AnimationCurve m_curveDrag;
    [SerializeField]
    private AnimationCurve m_curveScaleX;
    [SerializeField]
    private AnimationCurve m_curveScaleY;

    private bool m_usePlayerVelocity;
    private bool m_useDrag;
    private bool m_useStabilization;
    private bool m_useVelocity;

    private PlayerFall m_playerFall;
    private Rigidbody m_playerRigidbody;
    private Animation m_animation;
    private Transform m_animationTrans;
    private ModelSheme m_modelScheme;

    private Vector3 m_playerInitialPos;
    private Vector3 m_animationInitialPos;
    private Vector3 m_displacment;

    private AnimState m_currentAnimState;

    private float m_initialHeight;
    private Vector2 m_scale;

    /// <summary>
    /// Initialize picks m_scale between these bounds from curves evaluated at the player's velocity
    /// coefficient. For example, a curve value of 0.5 gives x = 2.1 + 0.5 * (3.7 - 2.1) = 2.9.
    /// </summary>
    private static readonly Vector2 MIN_SCALE = new Vector2(2.1f, 1.2f);
    private static readonly Vector2 MAX_SCALE = new Vector2(3.7f, 1.7f);

    /// <summary>
    /// Static, and multiplied with player speed in MoveBody. Phase 2 rewrites it from the velocity
    /// curve, and the drag step rewrites it from the drag curve.
    /// </summary>
    private static float m_coefVelocity;
    private float m_coefDrag;
    private float m_timePhase1;
    private float m_timePhase2;
    private float m_timeDrag;

    /// <summary>
    /// Public and static so the camera sticker can switch its lerp rate on it. Only checkInHole
    /// sets it true, and Initialize clears it.
    /// </summary>
    public static bool inHole = false;
    private bool fromHole = false;

    const float FIRST_POINT_X = 5.2f;
    const float SECOND_POINT_X = 8f;

    const float yPosFromHole = 15.0f;
    const float xVel = 5.0f;

    /// <summary>
    /// Vertical speed integrated by hand while in a hole. It starts at startYVel, and
    /// PlayerFall.LastVelY can overwrite it when deadInHole is set.
    /// </summary>
    public float yVel;

    const float startYVel = -10.0f;

    bool secondHit = false;

    /// <summary>
    /// True when a hole was already under the body at Initialize. Update then uses the
    /// camera-slowdown branch instead of the normal hole branch.
    /// </summary>
    public bool deadInHole = false;

    Cmp_PlayerFallCameraSticker sticker;

    float shiftCameraX;
    
    float firstX;
    float secondX;
    float shiftY = 0.0f;

    float addVelY;

    bool moved = false;

    bool startRes = false;
    
    const float startSlowCam = 10.0f;

    public static float VelocityCoef
    {
        get { return velocityCoef; }
        // Setting the coefficient also resets the live coefficient, so phase 2 and drag start
        // again from the new value.
        set { m_coefVelocity = velocityCoef = value; }
    }

    void Update()
    {
        // Probing stops for good once a hole has been found, because shiftY stays at -1.5 until
        // the next Initialize.
        if (shiftY == 0)
        {
            RaycastHit hit;

            if (queueRay)
            {
                bool result = Physics.Raycast(new Vector3(firstX, 2, 0), new Vector3(0, -1, 0), out hit, 5);
                if (result && hit.transform.CompareTag("Hole"))
                    shiftY = -1.5f;
            }
            else
            {
                bool result = Physics.Raycast(new Vector3(secondX, 2, 0), new Vector3(0, -1, 0), out hit, 5);
                if (result && hit.transform.CompareTag("Hole"))
                    shiftY = -1.5f;
            }
            // Alternates between firstX and secondX. Both probes are 5-unit downward rays cast
            // from y = 2.
            queueRay = !queueRay;
        }

        if (inHole)
        {
            Vector3 pos = m_playerRigidbody.position;
            // Once the body is below -5 it is pinned at -5.1. Gravity is no longer integrated, so
            // it stays there.
            if (pos.y < -5)
            {
                pos.y = -5.1f; 
            }
            else
            {
                // Explicit Euler step. yVel starts at -10 and gravity is added to it each frame.
                yVel += Physics.gravity.y * Time.deltaTime;
                pos.y += yVel * Time.deltaTime;
                if (!deadInHole)
                    pos.x += PlayerVelocityInfo.Instance.GetVelocity() * 0.333f * Time.deltaTime;
            } 

            if (!deadInHole)
            {
                m_playerRigidbody.MoveRotation(m_animationTrans.localRotation);
                // Tells the next MoveBody call to skip its own rotation once.
                moved = true;
            }

            if (!deadInHole)
            {
                Cmp_PlayerFallCameraSticker.ShiftCoef = 0;
                m_playerRigidbody.MovePosition(pos);

                if (!startRes)
                {
                    // Removing the handler before adding it keeps a single subscription. startRes
                    // limits the coin transfer to one start per Initialize.
                    PlayerRevival.Instance.resurrectFeedback -= ResurrectFeedback;
                    PlayerRevival.Instance.resurrectFeedback += ResurrectFeedback;
                    PlayerRevival.Instance.StartTransferCoins(m_playerFall.transform.position);
                    startRes = true;
                }
            }
            else
            {
                RaycastHit hit;
                float yGround = Ground.GetInstance().GetYPosGround();
                // A horizontal ray from below ground level looks for "Ground" ahead. For example,
                // yGround = 0 gives lastPosCam = 3 and a ray length of 13.
                float lastPosCam = (5.0f + yGround) * 0.6f;

                bool result = Physics.Raycast(new Vector3(pos.x, yGround - 1, 1), 
                    new Vector3(1, 0, 0), out hit, startSlowCam + lastPosCam);

                if (result && hit.transform.CompareTag("Ground"))
                {
                    // Remaining distance past lastPosCam, measured in 7-unit steps. Below 1 the
                    // camera lerp rate is set to 2.
                    float dist = (hit.distance - lastPosCam) / 7.0f;
                    if (dist < 1.0f)
                        sticker.SpeedLerp = 2.0f;
                    // ShiftCoef is only overridden here when AddVel holds the value above 100000,
                    // which means the sticker is not integrating its own shift.
                    if (sticker.AddVel > 100000)
                        Cmp_PlayerFallCameraSticker.ShiftCoef = MathUtil.Min(dist, 1);
                    // The body keeps moving at full player speed until the ground edge is within
                    // lastPosCam. After that it stops advancing and revival starts.
                    if (hit.distance > lastPosCam)
                    {
                        pos.x += PlayerVelocityInfo.Instance.GetVelocity() * Time.deltaTime;
                    }
                    else
                    {
                        if (!startRes)
                        {
                            PlayerRevival.Instance.resurrectFeedback -= ResurrectFeedback;
                            PlayerRevival.Instance.resurrectFeedback += ResurrectFeedback;
                            PlayerRevival.Instance.StartTransferCoins(m_playerFall.transform.position);
                            startRes = true;
                        }
                    }
                        
                }
                else
                    pos.x += PlayerVelocityInfo.Instance.GetVelocity() * Time.deltaTime;

                m_playerRigidbody.MovePosition(pos);
            }
        }
        else
        {
            if (m_currentAnimState != null)
                m_currentAnimState();
        }
    }

    public override void Initialize(bool firstInit)
    {
        // Caching happens on the first call only. Every later call resets the fall state.
        if (firstInit == true)
        {
            m_playerFall = playObject as PlayerFall;
            m_playerRigidbody = playObject.rigidbody;
            m_animationTrans = playObject.PlayTransform.FindChild(ANIM_NAME);
            m_animation = m_animationTrans.GetComponent<Animation>();
            m_modelScheme = playObject.PlayTransform.FindChild(MODEL_SHEME_NAME).GetComponentInChildren<ModelSheme>();
            // Registers this object for three events on the fallStart clip and for each cycle of
            // the "ups" clip.
            m_modelScheme.AddEvent(EVENT_FALL_PHASE_ONE_END, ANIM_PHASE_1, this);
            m_modelScheme.AddEvent(EVENT_HIT_GROUND, ANIM_PHASE_1, this);
            m_modelScheme.AddEvent(EVENT_FALL_PHASE_TWO_END, ANIM_PHASE_1, this);
            m_modelScheme.AddCycleEvent(ANIM_UPS, this);

            sticker = GetComponentInChildren<Cmp_PlayerFallCameraSticker>();
        }

        yVel = startYVel;

        inHole = false;
        fromHole = false;

        instance = this;

        secondHit = false;

        // Syncs the ModelSheme with the Unity clip before event times are read in AnimPhase1.
        m_modelScheme.SyncWithUnityAnimationState(m_animation[ANIM_PHASE_1]);

        float velCoef = PlayerVelocityInfo.Instance.VelocityCoef;
        m_scale.x = MIN_SCALE.x + m_curveScaleX.Evaluate(velCoef) * (MAX_SCALE.x - MIN_SCALE.x); 
        m_scale.y = MIN_SCALE.y + m_curveScaleY.Evaluate(velCoef) * (MAX_SCALE.y - MIN_SCALE.y);

        m_playerInitialPos = m_playerRigidbody.position;
        // Height above the ground surface, offset by 1.45. The stabilization curve scales it into
        // m_displacment.
        m_initialHeight = m_playerFall.GetHeightUnderGround() - HALF_HEIGHT_PERSEY - Ground.GetInstance().GetHeighGround();
        m_timePhase1 = 0;
        m_timePhase2 = 0;
        m_timeDrag = 0;
        m_displacment = Vector3.zero;

        // Probe points are placed ahead in proportion to speed. For example, speed 10 gives x +
        // 16.64 and x + 25.6.
        firstX = m_animationTrans.position.x + FIRST_POINT_X * PlayerVelocityInfo.Instance.GetVelocity() * 0.32f;
        secondX = m_animationTrans.position.x + SECOND_POINT_X * PlayerVelocityInfo.Instance.GetVelocity() * 0.32f;
        shiftY = 0.0f;
        addVelY = 0.0f;
        moved = false;

        VelocityCoef = DEFAULT_COEF_VELOCITY;
        m_coefDrag = 2.0f;

        m_usePlayerVelocity = true;
        m_useDrag = false;
        m_useStabilization = true;
        m_useVelocity = true;

        startRes = false;

        // The first Update runs the one-shot starter.
        m_currentAnimState = StartAnimationPhase1;
        m_animationInitialPos = new Vector3(0.4f, 1.6f, 0.0f);
        m_modelScheme.Play(ANIM_PHASE_1);

        // fromInit skips the 80% animation-progress check. If a hole is already below, hole mode
        // starts at once and the delegate is cleared.
        deadInHole = checkInHole(m_playerRigidbody.position, true);
    }

    public void IBackgroundListenerEvent(BackgroundType bgType, BackgroundEvent bgEvent) { }

    /// <summary>
    /// One-shot state: starts the clip and notifies listeners, then runs AnimPhase1 in the same
    /// frame so no frame is lost.
    /// </summary>
    void StartAnimationPhase1()
    {
        m_animation.Play(ANIM_PHASE_1);
        m_playerFall.MoveStart();
        m_currentAnimState = AnimPhase1;
        m_currentAnimState();
    }

    void AnimPhase1()
    {
        MoveBody();

        if (m_useStabilization)
        {
            // The curve is sampled before time advances, so the first frame reads time 0.
            float value = m_curveStabilization.Evaluate(m_timePhase1);

            m_timePhase1 += Time.deltaTime;

            m_displacment.y = value * m_initialHeight;

            // Stabilization ends at the phaseOneEnd event time. After that, m_displacment keeps
            // its last value.
            if (m_timePhase1 >= m_modelScheme.GetEventTime(EVENT_FALL_PHASE_ONE_END, ANIM_PHASE_1))
                m_useStabilization = false;
        }
    }

    /// <summary>
    /// Set as the delegate by the phaseOneEnd event. It notifies MoveEnd once and then hands over
    /// to AnimPhase2.
    /// </summary>
    void StartAnimationPhase2()
    {
        m_playerFall.MoveEnd();
        m_currentAnimState = AnimPhase2;
        m_currentAnimState();
    }

    void AnimPhase2()
    {
        MoveBody();

        float value = m_curveVelocity.Evaluate(m_timePhase2);

        if (m_useVelocity)
        {
            m_timePhase2 += Time.deltaTime;

            m_coefVelocity = value * velocityCoef;

            // Updates stop only when the curve evaluates to exactly 1.0.
            if (value == 1.0f)
                m_useVelocity = false;
        }

        // After hitGround has found a hole, checkInHole resets yVel to -10 and this line then sets
        // it to 0.
        if (!inHole && secondHit && checkInHole(playObject.transform.position, false) == true)
        {
            yVel = 0;
        }
    }

    void MoveBody()
    {
        // Horizontal factor: 1 normally, 0.3 once in a hole, and 0 if ground is hit by an upward
        // ray that starts 10 units below the body.
        float playerT = 1.0f;

        if (fromHole || inHole)
        {
            playerT = 0.3f;

            RaycastHit hit;

            var result = Physics.Raycast(m_playerRigidbody.position + new Vector3(0, startYVel, 0), 
                new Vector3(0, 1, 0), out hit, 5);

            if (result && hit.transform.CompareTag("Ground"))
            {
                playerT = 0.0f;
            } 
        }

        Vector3 currentVector = m_animationTrans.localPosition;

        currentVector.x *= m_scale.x * playerT;
        currentVector.y *= m_scale.y;

        // Scaled animation offset plus the start position, minus the fixed animation origin (0.4,
        // 1.6, 0).
        Vector3 positionVector = m_playerInitialPos + currentVector - m_animationInitialPos;

        if (m_usePlayerVelocity)
        {
            // x is replaced by a speed-based step from the current rigidbody x, so the animated x
            // offset is not used here.
            positionVector.x = m_playerRigidbody.position.x + m_coefVelocity * PlayerVelocityInfo.Instance.GetVelocity() * playerT * Time.deltaTime;

            if (m_useDrag)
            {
                m_coefVelocity = m_curveDrag.Evaluate(m_timeDrag) * velocityCoef;
                m_timeDrag += Time.deltaTime;

                // After landing, the drag curve runs until it reaches zero or below. The
                // coefficient is then clamped to 0 and drag turns off.
                if (m_coefVelocity <= 0)
                {
                    m_coefVelocity = 0;
                    m_useDrag = false;
                }
            }
        }

        Vector3 aggregativeVector = positionVector - m_displacment;

        if (!queueRay || m_useDrag)
        {
            // addVelY keeps growing by shiftY each frame it is applied, so the drop speeds up.
            addVelY += shiftY * Time.deltaTime;
            aggregativeVector.y += addVelY;
        }

        m_playerRigidbody.MovePosition(aggregativeVector);
        if (!moved)
            m_playerRigidbody.MoveRotation(m_animationTrans.localRotation);

        moved = false;

        // Called for its side effects; the result is discarded.
        checkInHole(aggregativeVector);
    }

    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
    }

    public void PlayHitArrow()
    {
        m_modelScheme.Play(ANIM_UPS);
    }

    bool checkInHole(Vector3 pos, bool fromInit = false)
    {
        // Returns false once the current animation is past 80% unless called from Initialize.
        if ((m_modelScheme.GetCurAnimTime() / m_modelScheme.GetCurAnimLenght()) > 0.8f && !fromInit)
            return false;

        RaycastHit hit;

        var res = Physics.Raycast(pos, new Vector3(0, -1, 0), out hit, 2);

        if (res == true && hit.transform.CompareTag("Hole"))
        {
            // Switches to hole mode: Update now moves the body directly, the delegate is cleared
            // and the camera detaches.
            inHole = true;
            yVel = startYVel;
            m_currentAnimState = null;
            shiftCameraX = 14;
            sticker.IsStickToBody = false;

            if (fromInit)
            {
                Cmp_PlayerFallCameraSticker.ShiftCoef = 1;
                sticker.SpeedLerp = 200.0f;
            }
            else
            {
                Cmp_PlayerFallCameraSticker.ShiftCoef = 1;
                sticker.SpeedLerp = 2.0f;
            }

            float yGround = Ground.GetInstance().GetYPosGround();
            float lastPosCam = (5.0f + yGround) * 0.6f;

            res = Physics.Raycast(new Vector3(pos.x, yGround - 1, 1),
                new Vector3(1, 0, 0), out hit, startSlowCam + lastPosCam);

            if (res == true && hit.transform.CompareTag("Ground"))
            {
                if (fromInit)
                {
                    // Initial camera push. For example, speed 12 and hit distance 6 give AddVel ≈
                    // 2.0 and drag ≈ 13.0.
                    sticker.AddVel = PlayerVelocityInfo.Instance.GetVelocity() * 0.333f - hit.distance * 0.333f;
                    Cmp_PlayerFallCameraSticker.drag = 5 + sticker.AddVel * 4;
                    sticker.SpeedLerp = 2.0f;
                }
                else
                    sticker.AddVel = 100500.0f;
            }
            else
            {
                sticker.AddVel = 100500.0f;
            }

            return true;
        }
        else
        {
            return false;
        }
        
    }

    public void AnimEvent(string evName, ModelSheme msScheme)
    {
        switch(evName)
        {
            case EVENT_FALL_PHASE_ONE_END:

                Vector3 posDust = playObject.PlayTransform.position;

                // checkInHole runs first, so its side effects apply even when inHole is already
                // set. A hole skips the dust and phase 2.
                if (checkInHole(posDust) || inHole)
                    return;

                posDust.y = Ground.GetInstance().GetHeighGround() + 0.5f;
                EffectManager.Instance.SpawDustSplash(posDust, 0.011f, null, true);
                m_currentAnimState = StartAnimationPhase2;

                break;

            case EVENT_HIT_GROUND:

                posDust = playObject.transform.position;

                if (checkInHole(posDust) || inHole)
                {
                    // Enables the hole check in AnimPhase2.
                    secondHit = true;
                    return;
                }

                posDust.y = Ground.GetInstance().GetHeighGround() + 0.75f;
                var particles = EffectManager.Instance.SpawDustSplash(posDust, 0.018f, null, true);

                // Dust is parented to the body only when at least two objects are returned.
                if (particles != null && particles.Length > 1)
                {
                    particles[0].parent = m_playerFall.transform;
                    particles[1].parent = m_playerFall.transform;
                }
                
                m_playerFall.LandGround();
                // Starts speed decay in MoveBody.
                m_useDrag = true;      
                break;

            case EVENT_FALL_PHASE_TWO_END:

                if (inHole)
                    return;

                // Ends animation-driven motion, starts revival and releases the camera.
                m_currentAnimState = null;
                PlayerRevival.Instance.resurrectFeedback -= ResurrectFeedback;
                PlayerRevival.Instance.resurrectFeedback += ResurrectFeedback;
                PlayerRevival.Instance.StartTransferCoins(m_playerFall.transform.position);

                sticker.IsStickToBody = false;
                Cmp_PlayerFallCameraSticker.ShiftCoef = 0;
                sticker.SpeedLerp = 6.0f;
                sticker.AddVel = 100500.0f;
                break;
        }
    }

    public void ResurrectFeedback()
    {
        // Unsubscribes itself so the fall ends once per revival.
        PlayerRevival.Instance.resurrectFeedback -= ResurrectFeedback;
        if (m_playerFall != null) {
            m_playerFall.End();
        }
    }
    /// <summary>
    /// Set by Initialize, so it holds the most recently initialized instance.
    /// </summary>
    private static Cmp_PlayerFallAnimationPlayer instance = null;

    static Dictionary<string, int> nv;
    public static Cmp_PlayerFallAnimationPlayer Instance
    {
        get { return instance; }
    }
}
