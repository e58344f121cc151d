/*
 * Saves the object's local pose and rigidbody settings on the first Initialize and restores them
 * on every later one. Both paths zero a non-kinematic body's velocities and put the body to sleep.
 */
using UnityEngine;

public class Cmp_StatueMemory : ComponentBase {
	[SerializeField] Rigidbody body;
	
	Transform self;
	Vector3 localPosition;
	float localRotation;
	RigidbodyConstraints constraints;
	float mass;
	
	public override void Initialize(bool firstInit = false)
	{
		if (firstInit)
		{
			self=transform;
			localPosition = self.localPosition;
			// The rotation is kept as one angle in radians and rebuilt from that angle on restore.
			localRotation = Quaternion2DHelper.RadiansFromRotation(self.localRotation);
			if (body != null)
			{
				constraints = body.constraints;
				mass = body.mass;
				if (!body.isKinematic)
				{
					body.velocity = Vector3.zero;
					body.angularVelocity = Vector3.zero;
				}
				body.Sleep();
			}
		}
		else
		{
			// self is assigned only on first init, so a restore needs an earlier first-init call.
			self.localPosition = this.localPosition;
			self.localRotation = Quaternion2DHelper.RotationWithRadians(localRotation);
			if (body != null)
			{
				body.constraints = constraints;
				body.mass = mass;
				if (!body.isKinematic)
				{
					body.velocity = Vector3.zero;
					body.angularVelocity = Vector3.zero;
				}
				body.Sleep();
			}
		}
	}
}
