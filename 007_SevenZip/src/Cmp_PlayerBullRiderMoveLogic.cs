/*
 * Computes the rider's velocity every physics step and handles the tap that ends the ride.
 * FixedUpdate builds vel and hands it to PlayerBullRider.SetSpeed: x follows the player's run
 * speed, and y comes from gravity or, during a bonus ride, from a height curve. LateUpdate turns a
 * tap into a dismount that spawns a loose Bull and makes the new Player jump.
 */
using UnityEngine;

public class Cmp_PlayerBullRiderMoveLogic : ComponentBase
{
    public const float GRAVITY = 0.3f;
    private Vector3 vel;

    private PlayerBullRider playerBullRider;

    private float topY;
    [SerializeField]
    private AnimationCurve yCurve;

    #region ComponentBase methods

    public override void Initialize(bool firstInit = false)
    {
        playerBullRider = this.playObject as PlayerBullRider;

        vel.x =
                PlayerVelocityInfo.Instance.GetVelocity() + 10f;
        vel.y = 0;

        // Height at initialisation; the bonus ride's curve steers between 2.928 and this value.
        topY = playerBullRider.PlayTransform.position.y;

        playObject.rigidbody.velocity = new Vector3(vel.x, vel.y, 0f);
    }
    #endregion

    public void InheritVelocity(float velocityY)
    {
        vel.y = velocityY;
    }

    private void LateUpdate()
    {
        // A tap counts only outside a bonus ride, while time is not paused, the box button
        // listener is enabled and the touch is not on the GUI.
        if (PlayerBullRider.bonusBull == false && UnityEngine.Time.timeScale > 0 && BoxButtonListener.GetInstance().enabled && !BoxButtonListener.GetInstance().IsTouchOnGUI &&
            Input.GetMouseButtonDown(0)
            )
        {
            playerBullRider.ChangeToPlayer(false);

            Bull bull = PlayObjectStorage.GetInstance().CreatePlayObjectByName(
                "_other/Bull",
                playerBullRider.PlayTransform.position + new Vector3(0f, -.13f, 0f),
                UnityEngine.Quaternion.identity,
                null) as Bull;
            bull.IgnorePlayer(true);
            bull.FreezeMotion(vel.y);

            Player player = GameInfo.GetInstance().Player as Player;
            player.Jump(25f);
        }
    }

    private void FixedUpdate()
    {
        vel.x =
                PlayerVelocityInfo.Instance.GetVelocity() + 10f;

        if (PlayerBullRider.bonusBull == false)
        {
            float grav = GRAVITY * PropertiesResolverBull.ValueDistanceScale * 0.8f;
            // The net fall rate is GRAVITY minus a scaled share capped at 0.27. With
            // ValueDistanceScale 1, grav is 0.24 and vel.y drops by 0.06 per second; from a scale
            // of 1.125 upward the cap leaves 0.03.
            vel.y -= (GRAVITY - MathUtil.Min(grav, 0.27f)) * Time.fixedDeltaTime;
        }
        else
        {
            vel.x *= 2.5f;
            // vel.y becomes the gap between the curve's target height and the current height, with
            // the curve read at distance run divided by bonusMeters.
            vel.y = MathUtil.LerpClamp(2.9280002f, topY, yCurve.Evaluate(GameInfo.GetInstance().GetRun() / PlayerBullRider.bonusMeters)) - playerBullRider.PlayTransform.position.y;

            if (GameInfo.GetInstance().GetRun() > PlayerBullRider.bonusMeters)
            {
                // Once the run passes bonusMeters, the rider is sent down at a fixed -10.
                vel.y = -10;
            }
        }
        playerBullRider.SetSpeed(vel);
    }
}
