/*
 * Drives the save-me button's look. Play turns its child renderers on and starts a sine pulse;
 * Press and Release switch to a fixed enlarged scale and back; Hide restores the scale and turns
 * the renderers off. GetInstance returns the most recently awoken instance.
 */
using UnityEngine;

/// <summary>
/// The picture of the save-me button: it pulses while shown, swells while pressed, and is dimmed
/// by SetOpacity when the player cannot pay.
/// </summary>
public class ResurrectButtonAnim : MonoBehaviour
{
	private static ResurrectButtonAnim instance;

	[SerializeField]
	private float pulseSpeed = 4f;

	[SerializeField]
	private float pulseAmplitude = 0.05f;

	[SerializeField]
	private float pressedScale = 1.1f;

	/// <summary>
	/// Taken in Awake; every scale set here is a multiple of it.
	/// </summary>
	private Vector3 normalScale;

	private bool playing;

	private bool pressed;

	private float time;

	public static ResurrectButtonAnim GetInstance()
	{
		return instance;
	}

	public void Play()
	{
		playing = true;
		pressed = false;
		time = 0f;
		SetDrawn(true);
	}

	public void Hide()
	{
		playing = false;
		pressed = false;
		transform.localScale = normalScale;
		SetDrawn(false);
	}

	public void Press()
	{
		pressed = true;
		transform.localScale = normalScale * pressedScale;
	}

	public void Release()
	{
		pressed = false;
		transform.localScale = normalScale;
	}

	/// <summary>
	/// 1 is fully drawn, 0 invisible.
	/// </summary>
	public void SetOpacity(float opacity)
	{
		foreach (exSprite sprite in GetComponentsInChildren<exSprite>())
		{
			Color color = sprite.color;
			color.a = opacity;
			sprite.color = color;
		}
	}

	private void SetDrawn(bool drawn)
	{
		foreach (Renderer item in GetComponentsInChildren<Renderer>())
		{
			item.enabled = drawn;
		}
	}

	private void Awake()
	{
		instance = this;
		normalScale = transform.localScale;
	}

	private void OnDestroy()
	{
		// Only the registered instance clears the static field, so destroying an older copy leaves
		// a newer one in place.
		if (instance == this)
		{
			instance = null;
		}
	}

	private void Update()
	{
		if (playing && !pressed)
		{
			time += Time.deltaTime;
			// With the defaults the scale swings between 0.95 and 1.05 times normal, one cycle
			// about every 1.57 seconds (2π / 4).
			transform.localScale = normalScale * (1f + pulseAmplitude * Mathf.Sin(time * pulseSpeed));
		}
	}
}
