/*
 * Animates a dropped cloak sprite that falls at a fixed speed, drifts sideways with a decaying
 * velocity and comes to rest on the ground. Set places it and takes its speeds from the player,
 * and Update moves it each frame. While falling it turns toward its motion direction; on the
 * ground it eases upright and its animation stops.
 */
using UnityEngine;

public class LostCloak : MonoBehaviour
{
    const float gravityY = -3f;

    private static LostCloak instance = null;
    public static LostCloak Instance
    {
        get { return instance; }
    }
#pragma warning disable
	[SerializeField]
    private exSpriteAnimation sprite;
#pragma warning restore
    private Transform t;
    private float groundY;

    void Awake()
    {
        instance = this;
        t = transform;
        // Moves the cloak far away until Set places it.
        t.Translate(-1000f, -1000f, -1000f);
        // Resting height is 0.5 above the ground.
        groundY = Ground.GetInstance().GetHeighGround() + 0.5f;
    }

    private float velocityX;

    private float coef = 1f;

    void Update()
    {
        var p = t.position;
        // The fall speed is constant, 3 × (1 + coef) per second, e.g. coef 1 falls 6 units per
        // second, and is clamped at groundY.
        p.y = MathUtil.Max(p.y + Time.deltaTime * gravityY * (1f + coef), groundY);
        // Horizontal velocity shrinks by the factor (1 - 2 × deltaTime) each frame, e.g. about
        // 0.967 at 60 frames per second, and x only moves while airborne.
        velocityX *= 1-Time.deltaTime*2;
        p.x += (p.y != groundY) ? velocityX * Time.deltaTime : 0f;
        t.position = p;
        var q = t.rotation;
        if(p.y != groundY)
        {
            // Turns toward the direction given by the fall speed constant and current horizontal
            // velocity, blending 5 × deltaTime of the way each frame.
            q = MathUtil.LerpClamp(q, Quaternion2DHelper.RotationWithRadians(Mathf.Atan2(gravityY, velocityX)), Time.deltaTime * 5);
        }
        else
        {
            q = MathUtil.LerpClamp(q, Quaternion.identity, Time.deltaTime * 5);
            sprite.Stop();
        }
        t.rotation = q;
    }

    /// <summary>
    /// Resumes the animation at the given time. It samples the player's velocity coefficient for
    /// fall speed and 90% of the player's velocity for drift.
    /// </summary>
    public void Set(string anim, Quaternion rotation, Vector3 position, float time)
    {
        t.rotation = rotation;
        t.position = position;
        sprite.Play(anim);
        sprite.GetCurrentAnimation().time = time;
        coef = PlayerVelocityInfo.Instance.VelocityCoef;
        velocityX = PlayerVelocityInfo.Instance.GetVelocity()*0.9f;
    }
}
