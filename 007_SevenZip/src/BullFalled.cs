using UnityEngine;

/// <summary>
/// The bull falling away after its rider was thrown off: it drops with the run's speed, or straight
/// down when the ride ended over a hole, and is gone once left behind.
/// </summary>
public class BullFalled : PlayObject
{
	private Rigidbody body;
	private Transform selfTransform;
	private PlayObjectStorage storage;

	private float speed;
	private float lockedX;
	private bool lockXPos;

	public override string GetKeyName()
	{
		return "_other/BullFalled";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			body = rigidbody;
			selfTransform = PlayTransform;
			storage = PlayObjectStorage.GetInstance();
		}

		SetLayer(LayerMask.NameToLayer("Shadow"));
		body.useGravity = true;
		body.velocity = Vector3.zero;
		speed = 0f;
		lockXPos = false;
	}

	/// <summary>
	/// Over a hole the bull falls straight down where it is.
	/// </summary>
	public bool LockXPos
	{
		get { return lockXPos; }
		set
		{
			lockXPos = value;
			lockedX = selfTransform.position.x;
		}
	}

	public void SetSpeed(float vx)
	{
		speed = vx;
		Vector3 velocity = body.velocity;
		velocity.x = vx;
		body.velocity = velocity;
	}

	private void FixedUpdate()
	{
		Vector3 velocity = body.velocity;
		velocity.x = lockXPos ? 0f : speed;
		body.velocity = velocity;

		if (lockXPos)
		{
			Vector3 pos = selfTransform.position;
			pos.x = lockedX;
			selfTransform.position = pos;
		}
	}

	private void Update()
	{
		Ground ground = Ground.GetInstance();
		if (ground != null && selfTransform.position.x < ground.GetDeactivateObjectsLeftRange())
		{
			storage.DeactivatePlayObject(this);
		}
	}
}
