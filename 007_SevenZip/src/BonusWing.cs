using UnityEngine;

/// <summary>
/// A flapping wing of a bonus: it swings about its pivot. DeltaAngle is how fast it turns now, in
/// degrees a second, so a wing torn off goes on spinning the way it flapped.
/// </summary>
public class BonusWing : MonoBehaviour
{
	[SerializeField]
	private float amplitude = 25f;
	[SerializeField]
	private float flapsPerSecond = 2f;

	private Transform selfTransform;
	private float phase;
	private float angle;
	private float deltaAngle;

	public float DeltaAngle
	{
		get { return deltaAngle; }
	}

	void Awake()
	{
		selfTransform = transform;
		phase = Random.value * Mathf.PI * 2f;
	}

	void Update()
	{
		if (Time.deltaTime <= 0f)
		{
			return;
		}

		phase += Time.deltaTime * flapsPerSecond * Mathf.PI * 2f;
		float newAngle = Mathf.Sin(phase) * amplitude;
		deltaAngle = (newAngle - angle) / Time.deltaTime;
		angle = newAngle;

		selfTransform.localRotation = Quaternion2DHelper.RotationWithDegrees(angle);
	}
}
