/*
 * Bends the cloak's sprites according to how far the middle weight swings sideways. The body
 * rotates, the middle sprite shears, and the side pieces turn by a matching amount, each eased
 * over time.
 */
using UnityEngine;

public class Cmp_BonusCloakVisual : ComponentBase
{
	[SerializeField]
	private Transform body = null;
	
	[SerializeField]
	private Transform middleTransform = null;

	[SerializeField]
	private Transform leftTransform = null;
	
	[SerializeField]
	private Transform rightTransform = null;
	
	
	[SerializeField]
	private exSprite middleSprite = null;

	[SerializeField]
	private exSprite leftSprite = null;
	
	[SerializeField]
	private exSprite rightSprite = null;
	
	[SerializeField]
	private Cmp_CloakWeight middleWeight = null;
	
	private const float shearMax = 0.34f;
	
	private const float shearMin = -0.34f;
	
	private const float shearRange = 0.68f;

	private Vector3 oldPos;
	
	private float spriteRotationAngle;
	
	private float spriteAnimation;
	
	private float spriteAnimationDelta;
	private float rot;
	
	public override void Initialize(bool firstInit)
	{
		this.oldPos = this.body.localPosition;
		this.spriteAnimation = Random.Range(-90f, 90f);
		this.spriteAnimationDelta = Random.Range(-1f, 1f);
		this.spriteRotationAngle = Random.Range(-180f, 180f);
		this.rot = 0;
		this.middleWeight.Reload();
	}
	
	private void LateUpdate()
	{
		float weightX = this.middleWeight.DeltaX * 0.5f;
		// Half the weight's x offset, clamped to ±0.34.
		float shear = MathUtil.Max(shearMin, MathUtil.Min(shearMax, weightX));
		// rot closes about 8× its gap per second toward the shear, and the body turns by -0.8 ×
		// rot radians.
		this.body.localRotation = Quaternion2DHelper.RotationWithRadians(-(this.rot += (shear - this.rot) * Time.deltaTime * 8) * 0.8f);
		
		shear = MathUtil.Lerp(this.middleSprite.shear.x, shear, Time.deltaTime * 15);
		this.middleSprite.shear = new Vector2(shear, 0);
		// Maps the shear onto 0..1. For example, shear 0 gives 0.5, which turns the left piece to
		// about -8.9° and the right one to about 7.3°.
		shear = (shear - shearMin) / shearRange;
		
		this.leftTransform.localRotation = Quaternion2DHelper.RotationWithDegrees(MathUtil.Lerp(10.131345f, -27.97543f, shear));
		this.rightTransform.localRotation = Quaternion2DHelper.RotationWithDegrees(MathUtil.Lerp(26.932913f, -12.403444f, shear));
	}
}
