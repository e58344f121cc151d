using UnityEngine;

/// <summary>
/// Makes its object wobble like jelly after a push: a damped spring stretches it in width and squashes it in height
/// (and back) until it comes to rest at its own scale.
/// </summary>
public class Cmp_JellyController : MonoBehaviour
{
	[SerializeField]
	private float stiffness = 150f;
	[SerializeField]
	private float damping = 8f;
	[SerializeField]
	private float impulseToStretch = 0.02f;
	[SerializeField]
	private float maxStretch = 0.3f;

	private Transform selfTransform;
	private Vector3 baseScale;
	private float stretch;
	private float velocity;

	private void Awake()
	{
		selfTransform = transform;
		baseScale = selfTransform.localScale;
	}

	/// <summary>
	/// Pushes the spring; a force of 15 starts it at 0.3 units of stretch per second.
	/// </summary>
	public void Impulse(float force)
	{
		velocity += force * impulseToStretch;
	}

	private void Update()
	{
		if (stretch == 0f && velocity == 0f)
			return;

		float dt = Time.deltaTime;
		velocity += (-stiffness * stretch - damping * velocity) * dt;
		stretch = Mathf.Clamp(stretch + velocity * dt, -maxStretch, maxStretch);

		// Once the motion is too small to see, the object is put back at rest.
		if (Mathf.Abs(stretch) < 0.0001f && Mathf.Abs(velocity) < 0.001f)
		{
			stretch = 0f;
			velocity = 0f;
		}

		selfTransform.localScale = new Vector3(baseScale.x * (1f + stretch), baseScale.y * (1f - stretch), baseScale.z);
	}
}
