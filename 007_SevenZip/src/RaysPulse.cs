/*
 * Pulses an object with an undamped spring: the scale starts at 0.8 and swings around 0.9 up to
 * about 1.0, stepped per frame regardless of time scale, with z scale set to 0.
 */
using UnityEngine;

public class RaysPulse : MonoBehaviour {

	private float scaleVelocity = 0;
	private float scale = 0.8f;
	private float targetScale = 0.9f;

	// Update is called once per frame
	void Update () {
		scaleVelocity += (targetScale - scale) * 0.01f;
		scale += scaleVelocity;

		transform.localScale = new Vector3(scale, scale);
	}
}
