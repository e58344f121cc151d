using UnityEngine;

public class WakeUp : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Keeps the body from sleeping so it responds every frame.
		rigidbody.WakeUp();
	}
}
