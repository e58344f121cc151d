using UnityEngine;

/// <summary>
/// The shine drawn over a button to draw the eye: while Animate is set its renderer is on and it
/// pulses in scale around the scale it had when first used; otherwise it is hidden at that scale.
/// </summary>
public class ButtonAnimation : MonoBehaviour
{
	[SerializeField]
	private float speed = 6f;

	[SerializeField]
	private float amplitude = 0.1f;

	private bool animate;

	private float time;

	private bool initialized;

	private Vector3 normalScale;

	public bool Animate
	{
		get { return animate; }
		set
		{
			Initialize();
			animate = value;
			time = 0f;
			transform.localScale = normalScale;
			renderer.enabled = value;
		}
	}

	/// <summary>
	/// The button may set Animate from its own Awake, before this one runs.
	/// </summary>
	private void Initialize()
	{
		if (!initialized)
		{
			initialized = true;
			normalScale = transform.localScale;
		}
	}

	private void Awake()
	{
		Initialize();
	}

	private void Update()
	{
		if (animate)
		{
			time += Time.deltaTime;
			transform.localScale = normalScale * (1f + amplitude * Mathf.Sin(time * speed));
		}
	}
}
