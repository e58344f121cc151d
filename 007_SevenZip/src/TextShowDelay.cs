/*
 * Shrinks its object linearly to nothing over delay seconds while wobbling its rotation, then
 * destroys the object.
 */
using UnityEngine;

public class TextShowDelay : MonoBehaviour
{

	Transform selfTransform;
	private float _delay = 2;
	float currentDelay;

	float angle = 90;
	float angleDif = 0;
	float angleVel = 0;

	public float delay
	{
		set
		{
			_delay = value;
			// Setting delay also restarts the countdown.
			currentDelay = _delay;
		}
		get
		{
			return _delay;
		}
	}

	void Start()
	{
		currentDelay = delay;
		selfTransform = transform;
		angle = 90f;
		angleDif = 0;
		angleVel = 0;
	}

	void Update()
	{
		currentDelay -= Time.deltaTime;
		if (currentDelay <= 0.01f)
		{
			Destroy(gameObject);
		}
		else
		{
			transform.localScale = new Vector3(currentDelay / delay, currentDelay / delay, 1);

			// The angle flips sign and decays by 2% each frame, driving a damped spring that
			// produces the wobble angle.
			angle *= -0.98f;
			angleVel += (angle - angleDif) * 0.35f;
			angleDif += angleVel * Time.deltaTime * 60;
			transform.rotation = Quaternion2DHelper.RotationWithDegrees(angleDif);
		}
	}
}
