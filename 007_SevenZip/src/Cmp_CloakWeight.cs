/*
 * Keeps a weight hanging from its anchor on a hinge joint and reports how far it has swung.
 */
using UnityEngine;

public class Cmp_CloakWeight : MonoBehaviour 
{
	[SerializeField]
	private Transform anchor = null;
	
	private Transform self;
	
	private float dist;
	
	private Vector3 old;
	
	private Vector3 nextFramePos;
	
	private Vector3 reloadOffset;
	
	
	
	private void Awake()
	{
		// Records the offset and distance to the anchor, then unparents so physics moves the
		// weight in world space.
		this.dist = MathUtil.magnitudeFast(this.reloadOffset = this.anchor.position - (this.self = this.transform).position);
		this.old = this.nextFramePos = this.self.position;
		this.self.parent = null;
	}
	
	public void Reload()
	{
		HingeJoint joint;
		if ((joint = this.GetComponent<HingeJoint>()) != null)
		{
			Destroy(joint);
		}	
		// Parents briefly so the local reset puts the weight exactly 1 unit below the anchor.
		this.self.parent = this.anchor;
		this.self.localPosition = new Vector3(0, -1, 0);
		this.self.localRotation = Quaternion.identity;
		
		joint = this.gameObject.AddComponent<HingeJoint>();
		joint.connectedBody = this.anchor.rigidbody;
		// The hinge point is 1 unit up in local space, at the anchor, and it swings about z.
		joint.anchor = new Vector3(0, 1, 0);
		joint.axis = new Vector3(0, 0, 1);
		this.rigidbody.velocity = Vector3.zero;
		
		this.self.parent = null;
	}
	
	public float DeltaX
	{
		get
		{
			// Positive when the weight hangs to the left of its anchor.
			return this.anchor.position.x - this.self.position.x;
		}
	}
	
	public float DeltaY
	{
		get
		{
			return this.anchor.position.y - this.self.position.y;
		}
	}
	
	public float Angle
	{
		get
		{
			Vector2 point = this.self.position - this.anchor.position;
			// Angle in degrees, with 0 meaning straight down: a weight directly below gives
			// atan2(-1, 0) = -90°, plus 90.
			return Mathf.Atan2(point.y, point.x) * 180f / Mathf.PI + 90;
		}
	}
	
	public void DoUpdate()
	{
	}
}
