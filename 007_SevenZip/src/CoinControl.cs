using UnityEngine;

/// <summary>
/// One coin flying on the interface camera to the coin counter (or to another target): it bursts
/// out at its start velocity, then is pulled in to the target ever harder. There it flashes the end
/// effect, rings its sound, pays its coins and goes.
/// </summary>
public class CoinControl : MonoBehaviour
{
	/// <summary>
	/// Where the coin starts and how it bursts out, in units per frame at 60 frames a second.
	/// </summary>
	public Vector3 startOffset;
	public Vector3 startVelocity;

	/// <summary>
	/// The target: a transform (plus an offset) when one is given, otherwise a fixed point.
	/// </summary>
	public Vector3 targetOffset;
	public Transform targetTransform;
	public Vector3 targetTransformOffset;

	/// <summary>
	/// How fast the burst fades and the pull grows, per frame: 0.05 brings the coin home in about 20
	/// frames.
	/// </summary>
	public float fadeCoef = 0.03f;

	/// <summary>
	/// A smooth coin eases into the target instead of being pulled straight in.
	/// </summary>
	public bool smooth = true;

	public ParticleSystem endEffect;

	/// <summary>
	/// Sound folder rung on arrival; below 0 it stays silent.
	/// </summary>
	public int soundIndex = -1;

	/// <summary>
	/// Coins added to the run when this one arrives.
	/// </summary>
	public int coinsToAdd;

	public event System.Action OnEndAnimation;

	private Transform selfTransform;
	private Vector3 velocity;
	private float pull;
	private bool started;

	private void Start()
	{
		selfTransform = transform;
		selfTransform.position = startOffset;
		velocity = startVelocity;
		pull = 0f;
		started = true;
	}

	private Vector3 Target
	{
		get { return targetTransform != null ? targetTransform.position + targetTransformOffset : targetOffset; }
	}

	private void Update()
	{
		if (!started)
		{
			return;
		}

		// Frames of 60 a second, so the flight looks the same at any frame rate.
		float frames = Time.deltaTime * 60f;
		float fade = Mathf.Clamp01(fadeCoef);

		velocity *= Mathf.Pow(1f - fade, frames);
		pull = Mathf.Min(1f, pull + fade * frames);

		Vector3 target = Target;
		Vector3 pos = selfTransform.position + velocity * frames;
		float weight = smooth ? pull * pull * (3f - 2f * pull) : pull;
		pos = Vector3.Lerp(pos, target, weight);
		selfTransform.position = pos;

		if (pull >= 1f)
		{
			Arrive(target);
		}
	}

	private void Arrive(Vector3 target)
	{
		started = false;
		selfTransform.position = target;

		if (endEffect != null)
		{
			endEffect.transform.position = target;
			endEffect.Play();
		}

		if (soundIndex >= 0)
		{
			SoundsPlayer.Instance.PlayFolder(ObjectsSourcesStorage.Instance.AudioSourceCoin, soundIndex, QueueType.NotEnqueueForce);
		}

		if (coinsToAdd > 0)
		{
			GameInfo.GetInstance().AddCoin(coinsToAdd);
		}

		if (OnEndAnimation != null)
		{
			OnEndAnimation();
		}

		Destroy(gameObject);
	}
}
