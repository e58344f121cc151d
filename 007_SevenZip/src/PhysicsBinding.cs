/*
 * Makes this object trail a body. Its position eases toward the body plus the offset captured at
 * setup. Its rotation eases toward a helper child of the body that holds the starting rotation.
 * Setup runs in Awake when body is assigned, or through Initialize.
 */
using UnityEngine;

public class PhysicsBinding : MonoBehaviour {
	[SerializeField]
	Transform	body;
	
	Transform self;
	Transform rotateTo;

	[SerializeField]
	bool	position;
	[SerializeField]
	bool	rotation;
	
	Vector3 positionOffset;
	float	rotationOffset;
	
	[SerializeField]
	Vector2	positionSpeed = new Vector2(10f, 10f);
	[SerializeField]
	float	rotationSpeed = 3.14f;

	public void Initialize (Transform body, bool position, bool rotation, Vector2 positionSpeed, float rotationSpeed = 3.14f) {
		this.body = body;
		this.position = position;
		this.rotation = rotation;
		this.positionSpeed = positionSpeed;
		this.rotationSpeed = rotationSpeed;
		Build();
	}
	
	void Build () {
		self = transform;
		if (position) {
			positionOffset = self.position - body.position;
			positionOffset.z = 0f;
		}
		if (rotation) {
			// As a child, the helper follows the body's rotation while keeping the initial
			// relative angle.
			rotateTo = new GameObject("rotate to").transform;
			rotateTo.parent = body;
			rotateTo.rotation = self.rotation;
			rotateTo.position = self.position;
		}
	}
	
	void Awake () {
		if (body != null)
			Build();
	}
	
	void LateUpdate () {
		if (position) {
			Vector3 pos = self.position, bodyPos = body.position;
			bodyPos.z = pos.z;
			// Only the x of positionSpeed is used as the step per second, and z is kept.
			self.position = MathUtil.MoveTowards(pos, bodyPos + positionOffset, positionSpeed.x * Time.deltaTime);
		}
		if (rotation)
			self.rotation = MathUtil.Lerp(self.rotation, rotateTo.rotation, Time.deltaTime * rotationSpeed);
	}
}
