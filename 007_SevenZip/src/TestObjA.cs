/*
 * Gives the attached rigidbody a starting velocity of speed along world x.
 */
using UnityEngine;

public class TestObjA : MonoBehaviour {
	
	public float speed;
	
	void Start() {
		rigidbody.velocity = speed * Vector3.right;
	}
}
