/*
 * Pins the play object's rigidbody at the position it had when Initialize ran, and zeroes its
 * linear and angular velocity every LateUpdate.
 */
using UnityEngine;

public class FreezeRigidbody : ComponentBase {

	Vector3 pos;
	Transform t;
	Rigidbody r;
	
	public override void Initialize (bool firstInit)
	{
		r = playObject.rigidbody;
		t = r.transform;
		pos = t.position;
	}
	
	public override void Deactivate ()
	{
		
	}
	
	void LateUpdate () {
		t.position = pos;
		r.velocity = Vector3.zero;
		r.angularVelocity = Vector3.zero;
	}
}
