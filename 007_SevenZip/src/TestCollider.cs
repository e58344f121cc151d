/*
 * If no Rigidbody is present on Awake, adds a gravity-free one of mass 1, locked in rotation and z
 * position and fixed-jointed to the parent's rigidbody. It wakes the body and clears its velocity
 * every frame, and logs the colliders of the first contact for an object named body_A.
 */
using UnityEngine;

public class TestCollider : MonoBehaviour {

	void Awake() {
		if (rigidbody == null) {
			Rigidbody rb = gameObject.AddComponent<Rigidbody>();
			rb.useGravity = false;
			rb.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ;
			rb.mass = 1;
			
			FixedJoint joint = gameObject.AddComponent<FixedJoint>();
			// Assumes a parent transform that has a rigidbody.
			joint.connectedBody = transform.parent.rigidbody;
		}
	}
	
	// Update is called once per frame
	void Update () {
		rigidbody.WakeUp();
		// Clears whatever velocity the physics step left on the body.
		rigidbody.velocity = Vector3.zero;
	}
	
	void OnCollisionEnter(Collision other) {
		if (gameObject.name == "body_A") {
			ContactPoint collision = other.contacts[0];
			
			print(collision.otherCollider.name);
			print(collision.thisCollider.name);
		}
	}
}
