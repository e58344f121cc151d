using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The flying bull the hero can mount. It comes from behind, flies past the hero at riding height
/// and is gone once it has left the screen. A bull the hero jumped off keeps the way it was going.
/// </summary>
public class Bull : PlayObject
{
	/// <summary>
	/// How much faster than the hero the bull flies, so it catches him up from behind.
	/// </summary>
	private const float OVERTAKE_SPEED = 5f;
	/// <summary>
	/// A bull left behind by the rider goes on as fast as the ride went.
	/// </summary>
	private const float FREEZE_SPEED = 10f;
	private const float OFF_SCREEN_RANGE = 20f;

	private readonly List<IBull> listeners = new List<IBull>();

	private Rigidbody body;
	private Transform selfTransform;
	private PlayObjectStorage storage;

	private int layerBull;
	private int layerCasper;

	private bool frozen;
	private Vector3 frozenVelocity;

	private float powerUpTime;
	private float powerUpDuration;
	private Vector3 powerUpStart;

	public override string GetKeyName()
	{
		return "_other/Bull";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			body = rigidbody;
			selfTransform = PlayTransform;
			storage = PlayObjectStorage.GetInstance();

			layerBull = LayerMask.NameToLayer("_other/Bull");
			layerCasper = LayerMask.NameToLayer("Casper");
		}

		frozen = false;
		powerUpDuration = 0f;
		body.useGravity = false;
		body.velocity = Vector3.zero;
		SetLayer(layerBull);
	}

	/// <summary>
	/// The components listen from their first initialize on.
	/// </summary>
	public void AddListener(IBull listener)
	{
		if (!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}

	/// <summary>
	/// Called once the bull is out in the run: it takes off.
	/// </summary>
	public override void Play()
	{
		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].Fly();
		}
	}

	/// <summary>
	/// An ignoring bull goes through the hero.
	/// </summary>
	public void IgnorePlayer(bool ignore)
	{
		SetLayer(ignore ? layerCasper : layerBull);
	}

	/// <summary>
	/// The bull stops steering and goes on at the ride's speed and the given vertical speed.
	/// </summary>
	public void FreezeMotion(float velocityY)
	{
		frozen = true;
		frozenVelocity = new Vector3(PlayerVelocityInfo.Instance.GetVelocity() + FREEZE_SPEED, velocityY, 0f);
		body.velocity = frozenVelocity;
	}

	/// <summary>
	/// For the quick start: within the time the bull flies to the hero's place, under him.
	/// </summary>
	public void SetPowerUpAnimation(float time)
	{
		powerUpDuration = time;
		powerUpTime = 0f;
		powerUpStart = selfTransform.position;
		body.velocity = Vector3.zero;
	}

	public void Hide()
	{
		storage.DeactivatePlayObject(this);
	}

	private void FixedUpdate()
	{
		if (frozen)
		{
			body.velocity = frozenVelocity;
		}
		else if (powerUpDuration <= 0f)
		{
			body.velocity = new Vector3(PlayerVelocityInfo.Instance.GetVelocity() + OVERTAKE_SPEED, 0f, 0f);
		}
	}

	private void Update()
	{
		if (powerUpDuration > 0f)
		{
			PlayObject player = GameInfo.GetInstance().Player;
			if (player != null)
			{
				powerUpTime = Mathf.Min(powerUpDuration, powerUpTime + Time.deltaTime);
				Vector3 pos = powerUpStart;
				pos.x = Mathf.Lerp(powerUpStart.x, player.PlayTransform.position.x, powerUpTime / powerUpDuration);
				selfTransform.position = pos;
			}
			return;
		}

		Camera cam = Camera.mainCamera;
		if (cam == null)
		{
			return;
		}

		// Gone once it has left the screen on either side by a good way.
		float x = selfTransform.position.x;
		float left = cam.ViewportToWorldPoint(new Vector3(0f, 0f, cam.nearClipPlane)).x - OFF_SCREEN_RANGE;
		float right = cam.ViewportToWorldPoint(new Vector3(1f, 0f, cam.nearClipPlane)).x + OFF_SCREEN_RANGE;
		if (x < left || x > right)
		{
			Hide();
		}
	}
}
