/*
 * Handles a flying sheep that climbs too high. When it is more than LEVEL_SPACE above ground while
 * moving right, it is frozen in place, or only z and rotation are frozen when it is in a hole.
 * Once TIME_FALL has passed since Initialize, and TIME_COOLDOWN since any sheep's last drop, it is
 * moved DISTANCE_FALL ahead of the player at groundedPos and thrown downward. The component then
 * restores constraints, disables itself and calls StartFall. Sheep below y = -30 are deactivated.
 */
using UnityEngine;

public class Cmp_SheepFlySpaceLogic : ComponentBase 
{
    /// <summary>
    /// With float.MaxValue, height above ground can never exceed LEVEL_SPACE, so in Inferno a sheep
    /// never enters the space state.
    /// </summary>
    private const float LEVEL_SPACE_INFERNO = float.MaxValue;
    private const float LEVEL_SPACE_DEFAULT = 15.0f;

    private const float DISTANCE_FALL = 12.0f;
    private const float TIME_FALL     = 4f;
    private const float TIME_COOLDOWN = 1f;

    private const float VELOCITY_COEF_X = 1.1f;

    private const float VELOCITY_Y = 15f;

    private const float MIN_ANGULAR_VEL = 10f;
    private const float MAX_ANGULAR_VEL = 30f;

    #region values

    private SheepFly m_sheepFly;

    private Rigidbody m_sheepFlyRigidBody;
    private Transform m_sheepTransform;

    private float m_timeNick;
    /// <summary>
    /// Static, so the cooldown spaces out drops across all flying sheep rather than per sheep.
    /// </summary>
    private static float m_timeLastFall;

    private bool m_onSpace = false;
    private RigidbodyConstraints m_oldConstraints;

    private float groundY;
    private float groundedPos;

    private float selfZ;

    /// <summary>
    /// Static and rewritten on every Initialize from the last chosen location, so all instances
    /// share the current value.
    /// </summary>
    private static float LEVEL_SPACE = 15f;

    #endregion

    #region ComponentBase implementation
    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            groundY = Ground.GetInstance().GetHeighGround();
            // Computed only on first init, from LEVEL_SPACE as it stands before this call's
            // location check sets it.
            groundedPos = groundY + LEVEL_SPACE;

            m_sheepFly = playObject as SheepFly;
            m_sheepTransform = m_sheepFly.PlayTransform;
            m_sheepFlyRigidBody = m_sheepFly.rigidbody;

            selfZ = m_sheepTransform.position.z;
        }

        if (LocationManager.GetLastChoosedLocation() == LocationType.Inferno)
        {
            LEVEL_SPACE = LEVEL_SPACE_INFERNO;
        }
        else
        {
            LEVEL_SPACE = LEVEL_SPACE_DEFAULT;
        }

        m_onSpace = false;
        // Captured so the drop can restore whatever constraints the body had before freezing.
        m_oldConstraints = m_sheepFlyRigidBody.constraints;

        // Start time for the TIME_FALL wait.
        m_timeNick = Time.time;
        enabled = true;
    }
    #endregion

    #region MonoBehaviour implementation
    void Update()
    {
        if (m_sheepTransform.position.y < -30.0f)
        {
            PlayObjectStorage.GetInstance().DeactivatePlayObject(playObject);
        }

        float currTime = Time.time;

        if (true == m_sheepFly.InHole)
        {
            m_sheepFlyRigidBody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
        }

        // For example, with Initialize at t = 10, the drop comes no earlier than t = 14. It also
        // needs at least 1 s since any sheep's previous drop.
        if (true == m_onSpace && (currTime - m_timeNick) > TIME_FALL && (currTime - m_timeLastFall) > TIME_COOLDOWN)
        {
            m_timeLastFall = currTime;
            m_sheepFlyRigidBody.constraints = m_oldConstraints;
            
            Transform player = GameInfo.GetInstance().Player.PlayTransform;

            // This return comes after the cooldown timestamp and constraints are already set. The
            // component stays enabled and retries once the cooldown has passed again.
            if (null == player.rigidbody) return;

            m_sheepTransform.position = new Vector3((player.position.x + DISTANCE_FALL), groundedPos, 0.0f);

            // Horizontal speed is 1.1 times the player's, and the sheep is thrown down at 15.
            m_sheepFlyRigidBody.velocity = new Vector3(VELOCITY_COEF_X * player.rigidbody.velocity.x, -VELOCITY_Y, 0.0f);
            m_sheepFlyRigidBody.rotation = Quaternion2DHelper.RotationWithDegrees(UnityEngine.Random.Range(0.0f, 360.0f));

            enabled = false;

            m_sheepFly.StartFall();
        }
        else if (m_sheepTransform.position.y - groundY > LEVEL_SPACE)
        {
            // Only sheep moving right enter the space state. Others keep rising without being
            // frozen.
            if (m_sheepFlyRigidBody.velocity.x > 0.0f)
            {
                m_onSpace = true;

                if (false == m_sheepFly.InHole)
                {
                    // FreezeAll holds the sheep motionless until the drop.
                    m_sheepFlyRigidBody.constraints = RigidbodyConstraints.FreezeAll;
                }
                else
                {
                    m_sheepFlyRigidBody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
                }
            }
        }
    }
    #endregion
}
