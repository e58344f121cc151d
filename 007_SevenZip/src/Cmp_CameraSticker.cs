/*
 * Supplies the camera target and zoom for the player whenever the camera controller calls
 * GetCameraTransformation. Initialize caches the ground height and the Player or PlayerSheepRider,
 * resets the look-ahead from the serialized offset, and forces a controller LateUpdate. Each query
 * takes a velocity coefficient from the current player's rigidbody and sets the target above the
 * collider bottom. It then adds a damped horizontal look-ahead, compresses the height toward the
 * ground and clamps the view's bottom edge. Zoom grows for narrow screens, chases and Hades.
 */
using UnityEngine;

public class Cmp_CameraSticker : Cmp_CameraStickerBase
{
    private const float SHEEPOCABRA_MUL = 1.2f;
    private const float PURSUIT_MUL = 0.1f;
    private const float bottomCamY = -1f;

	private Camera cam;
	private Transform camTransform;

	private Transform selfTransform;
	private Vector3 pos;
    private float cameraMul = 1;

	private float groundPos;
	private float deltaHeight;
	
	private float shiftX = 7f;
	
	private float oldY;
	
	private Player player;
	private PlayerSheepRider sheepRider;

	private bool isFirstUpdate;

	public static float shiftXWeightVel;
	private static float shiftXWeight = 1f;
	
	[SerializeField]
	private Vector3 offset;
	public static Vector3 Shift;

	public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);

		if (firstInit)
		{
			if (playObject is Player)
			{
				player = playObject as Player;
			}

			if (playObject is PlayerSheepRider)
			{
				sheepRider = playObject as PlayerSheepRider;
			}
		}

		groundPos = Ground.GetInstance().GetHeighGround();
        deltaHeight = groundPos + 5.8f;

        selfTransform = transform;
        cam = Camera.mainCamera;
		camTransform = cam.transform;
		oldY = transform.position.y;
		isFirstUpdate = true;

		Shift = offset;

		if (GameInfo.GetInstance().Player is PerseyStart)
		{
			shiftX = offset.x;
			shiftXWeight = 1;
		}

		CameraControllerNew.Instance.LateUpdate();
    }

	public void InitRevival()
	{
		// This shrinks the look-ahead by the fall sticker's coefficient; the step in
		// GetCameraTransformation then grows it back to offset.x over time.
		shiftX = offset.x * Cmp_PlayerFallCameraSticker.RealShiftCoef;
		Debug.Log(Cmp_PlayerFallCameraSticker.RealShiftCoef);
	}

    public override void GetCameraTransformation(ref Vector2 position, ref Quaternion rotation, ref float ZoomFactor)
    {
		float playerVelocityCoef = PlayerVelocityInfo.Instance.VelocityCoef;

		PlayObject player = GameInfo.GetInstance().Player;
		if (player != null)
		{
			Rigidbody body = player.rigidbody;
			if (body != null)
			{
				// The coefficient is 0 at x velocity 8, rises with speed, is capped at 2 and is
				// negative below 8.
				playerVelocityCoef = MathUtil.Min((body.velocity.x - 8f) / PlayerVelocityInfo.RANGE_VELOCITY, 2);
			} 
		}

		pos = selfTransform.position;

		if (this.player != null)
		{
			// Faster movement lowers the target: at coefficient 0 it is 1.5 above the collider
			// bottom, at 1.5 it is level with it.
			pos.y = this.player.GetColliderBottom() + (1.5f - playerVelocityCoef);
		}
		else if (sheepRider != null)
		{
			pos.y = sheepRider.GetColliderBottom() + (1.5f - playerVelocityCoef);
		}
		
		float delta = pos.y - oldY;
		oldY = pos.y;

		// shiftX grows by CameraSpeed per second but never past offset.x.
		shiftX = MathUtil.Min(offset.x, shiftX + Time.smoothDeltaTime * PlayerRevival.Instance.CameraSpeed);
		// shiftXWeight is static, so every instance shares the damped value; during a pursuit it
		// eases toward 1 - PursuitWeight over about half a second.
		shiftXWeight = Mathf.SmoothDamp(shiftXWeight, PursuitController.Enabled ? 1f - PursuitController.PursuitWeight : 1f, ref shiftXWeightVel, 0.5f);

		pos.x += shiftX * shiftXWeight;

        delta = pos.y - groundPos;
		// Only 15% of the height above ground is followed, or more at higher coefficients. The
		// result is then lerped toward 8.16 with weight half the coefficient, and that weight
		// reaches 1 at coefficient 2.
		pos.y = MathUtil.LerpClamp(deltaHeight + (1f + playerVelocityCoef) * 0.15f * (pos.y - groundPos) - 1f, 8.16f, playerVelocityCoef * 0.5f);
		
		pos.z = -10f;
		
		// The view's bottom is 7 × ZoomFactor below the target. For example, at zoom 1 a target y
		// of 5 gives 5 − 7 = −2, which is below −1, so y becomes 6.
		float localBottomCamY = ZoomFactor * 7;
		if (pos.y - localBottomCamY < bottomCamY)
		{
			pos.y = bottomCamY + localBottomCamY;
		}
		
		// The first query after Initialize leaves position as it was, while the shift state still
		// advances.
		if (isFirstUpdate)
		{
			isFirstUpdate = false;
		}
		else
		{
			position = pos;
		}

        cameraMul = 1;
        // Extra zoom-out applies only below aspect 1.4; the larger of the chase and pursuit
        // multipliers wins, e.g. PursuitWeight 1 gives 1.2.
        if (CameraControllerNew.Instance.Camera.aspect < 1.4f)
        {
            if (Sheepocabra.chaseCount > 0)
            {
                cameraMul = MathUtil.Max(cameraMul, SHEEPOCABRA_MUL);
            }

            if (PursuitController.Enabled)
            {
                cameraMul = MathUtil.Max(cameraMul, 1.1f + PursuitController.PursuitWeight * PURSUIT_MUL);
            }
        }
        if (Hades.Instance != null && Hades.Instance.IsShowed)
        {
            cameraMul *= Hades.CameraZoom + (2f - CameraControllerNew.Instance.Camera.aspect) * 0.5f;
        }
		// Base zoom runs from 0.93 at coefficient 0 to 1.07 at 1, then is multiplied by cameraMul.
		ZoomFactor = MathUtil.LerpClamp(0.93f, 1.07f, playerVelocityCoef) * cameraMul;
    }
}
