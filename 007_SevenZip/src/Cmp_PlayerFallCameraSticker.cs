/*
 * Computes the camera transform during the fall. When not stuck to the body, the camera keeps y at
 * or above MinY and lerps x toward bodyX + Shift.x * ShiftCoef. When stuck, it closes a quarter of
 * the gap each call. Cmp_PlayerFallAnimationPlayer drives it through SpeedLerp, AddVel,
 * IsStickToBody and the static ShiftCoef and drag.
 */
using UnityEngine;

public class Cmp_PlayerFallCameraSticker : Cmp_CameraStickerBase
{

    [SerializeField]
    private AnimationCurve m_curveX;

    [SerializeField]
    private AnimationCurve m_curveY;

    [SerializeField]
    private AnimationCurve dragCurveX;

     

    private const float TIME_ANIMATION = 2.3f;

    private const float MAX_CAMERA_DISPLACMENT_X = 44.0f;

    private const float MIN_CAMERA_DISPLACMENT_X = 18.0f;

    private const float CAMERA_LOW_LEVEL_Y = 4.0f;

    private PlayerFall m_playerFall;

    private Transform m_playerFallTrans;

    private float m_heightDisplacment;

    private float m_currentTime;

    private Vector3 m_startPosition;

    private Vector3 m_endPosition;

    private Transform m_cameraTransform;

    private Vector3 pos;

    private bool isStickToFallBody;

    public float SpeedLerp { get; set; }
    public float AddVel { get; set; }

    /// <summary>
    /// Rate at which AddVel decays. Static and overwritten by the animation player's hole check.
    /// </summary>
    public static float drag = 7.0f;

    public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);

        if (firstInit == true)
        {
            m_playerFall = playObject as PlayerFall;
            m_playerFallTrans = m_playerFall.transform;
            m_cameraTransform = Camera.mainCamera.transform;
        }

        m_currentTime = 0;
        m_startPosition = m_cameraTransform.position;
        // x = start + 18 + coef * 26, with y fixed at 4.
        m_endPosition = new Vector3(m_startPosition.x + MIN_CAMERA_DISPLACMENT_X + PlayerVelocityInfo.Instance.VelocityCoef * (44 - 18), 4, m_startPosition.z);

        pos = playObject.transform.position - m_cameraTransform.position;

        IsStickToBody = false;

        SpeedLerp = 1.0f;

        time = 0;
    }

    public static float ShiftCoef;
    public static float RealShiftCoef;
    public static float LastPosX;

    float time = 0;

    public override void GetCameraTransformation(ref Vector2 position, ref Quaternion rotation, ref float ZoomFactor)
    {
        Vector2 bodyPosition = (Vector2)m_playerFallTrans.position;

        if (!isStickToFallBody)
        {
            position.y = MathUtil.Max(CameraControllerNew.MinY, bodyPosition.y);

            // ShiftCoef grows by AddVel per second while AddVel falls by drag. Once AddVel turns
            // negative, ShiftCoef shrinks and the step stops when ShiftCoef reaches 0 or below.
            if (ShiftCoef > 0 && AddVel < 100000)
            { 
                ShiftCoef += (AddVel) * Time.deltaTime;
                AddVel -= Time.deltaTime * drag;
            }

            // A camera ahead of the body eases back at rate 2. Behind it, the camera uses
            // SpeedLerp in a hole and rate 200 otherwise.
            if (position.x > bodyPosition.x)
            {
                position.x = MathUtil.LerpClamp(position.x,
                    bodyPosition.x + Cmp_CameraSticker.Shift.x * ShiftCoef, Time.deltaTime * 2.0f);
            }
            else
            {
                if (Cmp_PlayerFallAnimationPlayer.inHole)
                {
                    position.x = MathUtil.LerpClamp(position.x,
                        bodyPosition.x + Cmp_CameraSticker.Shift.x * ShiftCoef, Time.deltaTime * SpeedLerp);
                }
                else
                {
                    position.x = MathUtil.LerpClamp(position.x,
                        bodyPosition.x + Cmp_CameraSticker.Shift.x * ShiftCoef, Time.deltaTime * 200.0f);
                }
            }

            // Actual offset expressed in Shift.x units.
            RealShiftCoef = (position.x - bodyPosition.x) / Cmp_CameraSticker.Shift.x;
            LastPosX = position.x;


            ZoomFactor = 1.0f;
            rotation = MathUtil.LerpClamp(rotation, Quaternion.identity,  Time.deltaTime);
        }
        else
        {
            position = position + (bodyPosition - position) * 0.25f;

            position.y = MathUtil.Max(CameraControllerNew.MinY, bodyPosition.y);
            ZoomFactor = 1.0f;
            rotation = Quaternion.identity;
        }

        return;
    }

    /// <summary>
    /// Setter only. Sticking switches the controller to NoLerp, and releasing switches it to Lerp.
    /// </summary>
    public bool IsStickToBody
    {
        set
        {
            if ((isStickToFallBody = value))
            {
                CameraControllerNew.Instance.SetState(CameraControllerState.NoLerp);
            }
            else
            {
                CameraControllerNew.Instance.SetState(CameraControllerState.Lerp);
            }
        }
    }


}
