/*
 * Gives a camera target that follows the object's height loosely, with a horizontal lead that
 * shrinks as the object moves away from its x at Initialize.
 */
using UnityEngine;

public class Cmp_CameraStickerSlow : Cmp_CameraStickerBase
{
	private Transform cam;
	
	private Transform selfTransform;
	private Vector3 pos;

	private float groundPos;
	private float deltaHeight;

	private float startX;

	public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);
        groundPos = Ground.GetInstance().GetHeighGround();
		deltaHeight = groundPos + Camera.mainCamera.orthographicSize - 1.2f;

		selfTransform = transform;
		startX = selfTransform.position.x;

		cam = Camera.mainCamera.transform;
	}

    public override void GetCameraTransformation(ref Vector2 position, ref Quaternion rotation, ref float ZoomFactor)
    {
		pos = selfTransform.position;
		
		float delta = pos.x - startX;
        // The lead is 7 units at the start x and drops 0.18 per unit travelled, so after about
        // 38.9 units the target sits on the object.
        pos.x += 7f - delta * 0.18f;

		delta = pos.y - groundPos;
		// Only 15% of the height above ground is followed, on top of a base of ground +
		// orthographic size − 1.2.
		pos.y = deltaHeight + 0.15f * delta;
		
		pos.z = -10f;
		
		position = pos;
	}
}
