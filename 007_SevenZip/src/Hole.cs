/*
 * Places pooled hole obstacles at a fixed ground height, returns them to the shared storage once
 * they are well behind the camera's left edge, and trims any overlapping ground segment so its
 * collider stops at the hole's edges. Initialize caches the component references on the first
 * call, so it must run before Update or a trigger event uses them. Hole type 2 leaves ground
 * untouched.
 */
using UnityEngine;

public class Hole : PlayObject
{
	/// <summary>
	/// Each Initialize call, not only the first, resets the height to this value.
	/// </summary>
	private const float HOLE_GROUND_Y = 0.6f;
	public const float VELOCITY_DELAY = 0.01f;

	private Transform selfTransform;
	private BoxCollider selfCollider;

	[SerializeField]
	private int holeType;

	private PlayObjectStorage storage;

	public override string GetKeyName()
	{
		return "_obstacles/Hole" + holeType.ToString();
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			selfTransform = PlayTransform;
			selfCollider = GetComponent<BoxCollider>();
			storage = PlayObjectStorage.GetInstance();
		}

		Vector3 position = selfTransform.position;
		position.y = HOLE_GROUND_Y;
		selfTransform.position = position;
	}
	
	public static BackgroundType ToBackground
	{
		get
		{
			if (BackgroundController.Instance.CurrentBG == BackgroundType.STADION)
				return BackgroundType.INFERNO;
			else
				return BackgroundType.STADION;
		}
	}

	private void Update()
	{
		// The hole is deactivated once its x plus 10 falls left of the world x at the viewport's
		// left edge, e.g. corner -20 and hole at -31.
		float cornerX = Camera.mainCamera.ViewportToWorldPoint(new Vector3(0, 0, Camera.mainCamera.nearClipPlane)).x;
		float bonusRight = selfTransform.position.x + 10f;
		if (bonusRight < cornerX)
		{
			storage.DeactivatePlayObject(this);
		}
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (holeType == 2)
			return;

		GroundPart groundPart = collider.GetComponent<GroundPart>();
		if (groundPart == null)
		{
			return;
		}
		
		Vector3 ground_pos = groundPart.selfTransform.position;
		Vector3 ground_size = groundPart.selfCollider.size;

		float left = selfCollider.bounds.min.x;
		float right = selfCollider.bounds.max.x;

		float partLeft = ground_pos.x - ground_size.x * 0.5f;
		float partRight = ground_pos.x + ground_size.x * 0.5f;

		// Ground ends inside the hole: keep its left edge and cut it back to the hole's left edge,
		// e.g. part 5..11 and hole 10..14 give diff 1, centre 8 to 7.5, width 6 to 5.
		if (partRight > left && partRight < right)
		{
			float diff = partRight - left;
			ground_pos.x -= diff * 0.5f;
			ground_size.x -= diff;
		}

		// Ground spans the whole hole: the right neighbour is moved left and widened to cover the
		// part beyond the hole, then this part is cut to end at the hole's left edge. Each test
		// uses the edges from before any trim.
		if (partLeft < left && partRight > right)
		{
			float diff = partRight - right;
			groundPart.right.selfTransform.Translate(-diff*0.5f, 0, 0);
			Vector3 r_new_size = groundPart.right.selfCollider.size;
			r_new_size.x += diff;
			groundPart.right.selfCollider.size = r_new_size;

			diff = partRight - left;
			ground_pos.x -= diff * 0.5f;
			ground_size.x -= diff;
		}

		if (partLeft > left && partLeft < right)
		{
			float diff = right - partLeft;
			ground_pos.x += diff * 0.5f;
			ground_size.x -= diff;
		}

		// The position and size are written back once, after every case has adjusted the local
		// copies.
		groundPart.selfTransform.position = ground_pos;
		groundPart.selfCollider.size = ground_size;
	}
	
}
