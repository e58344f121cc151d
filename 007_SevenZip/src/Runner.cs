using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A rival runner on the track: its move logic makes it run and jump over what lies ahead, the hero
/// stomps it or dies on it. Its components listen to what it does. The same object serves the
/// ghost runners of other players' records.
/// </summary>
public class Runner : PlayObject
{
	/// <summary>
	/// A runner thrown by a blow flies forward at this speed, pushed down at DIE_FALL_SPEED.
	/// </summary>
	private const float DIE_SPEED = 25f;
	private const float DIE_FALL_SPEED = -25f;

	[SerializeField]
	private string keyName = "_obstacles/Runner";
	[SerializeField]
	private int skinID;

	private readonly List<IRunner> listeners = new List<IRunner>();

	private Cmp_RunnerVisual visual;
	private Rigidbody body;
	private PlayObjectStorage storage;
	private Transform selfTransform;

	private int layerRunner;
	private int layerShadow;

	private int groundCounter;
	private bool dead;
	private bool anotherPlayer;
	private GameObject avatar;

	public Cmp_RunnerVisual Visual
	{
		get { return visual; }
	}

	public int SkinID
	{
		get { return skinID; }
	}

	/// <summary>
	/// True for the ghost of another player's record.
	/// </summary>
	public bool AnotherPlayer
	{
		get { return anotherPlayer; }
	}

	/// <summary>
	/// The name plate over a ghost runner; it goes with the runner.
	/// </summary>
	public GameObject Avatar
	{
		get { return avatar; }
		set { avatar = value; }
	}

	public override string GetKeyName()
	{
		return keyName;
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			visual = GetComponentInChildren<Cmp_RunnerVisual>();
			body = rigidbody;
			storage = PlayObjectStorage.GetInstance();
			selfTransform = PlayTransform;

			layerRunner = LayerMask.NameToLayer("_obstacles/Runner");
			layerShadow = LayerMask.NameToLayer("Shadow");
		}

		// The components add themselves again on every initialize.
		listeners.Clear();

		dead = false;
		anotherPlayer = false;
		groundCounter = 0;

		SetLayer(layerRunner);
		body.drag = 0f;
		body.velocity = Vector3.zero;
	}

	public void AddListener(IRunner listener)
	{
		if (!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}

	public void SetAnotherPlayer()
	{
		anotherPlayer = true;
	}

	public bool IsFly()
	{
		return groundCounter < 1;
	}

	public bool IsDead()
	{
		return dead;
	}

	public void Run(float speed)
	{
		if (dead)
		{
			return;
		}

		Vector3 velocity = body.velocity;
		velocity.x = speed;
		body.velocity = velocity;

		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].Run();
		}
	}

	/// <summary>
	/// Only a live runner standing on the ground jumps.
	/// </summary>
	public void Jump(float speed)
	{
		if (dead || IsFly())
		{
			return;
		}

		Vector3 velocity = body.velocity;
		velocity.y = speed;
		body.velocity = velocity;

		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].Jump();
		}
	}

	/// <summary>
	/// Dies once: with a speed the runner is thrown forward, with throwHead its head flies off.
	/// </summary>
	public void Die(float speed = 0f, bool throwHead = false)
	{
		if (dead)
		{
			return;
		}
		dead = true;

		Vector3 velocity = body.velocity;
		if (speed > 0f)
		{
			velocity = new Vector3(speed, DIE_FALL_SPEED, 0f);
		}
		else
		{
			velocity.y = Mathf.Min(0f, velocity.y);
		}
		body.velocity = velocity;

		SetLayer(layerShadow);

		if (throwHead && !visual.IsHeadHidden)
		{
			visual.ThrowHead();
		}

		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].Die();
		}
	}

	/// <summary>
	/// The fall of death is over: the body lies where it fell.
	/// </summary>
	public void EndDeath()
	{
		Vector3 velocity = body.velocity;
		velocity.x = 0f;
		body.velocity = velocity;
	}

	public void FallOnGround()
	{
		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].FallOnGround();
		}
	}

	private void LandGround()
	{
		for (int i = 0; i < listeners.Count; i++)
		{
			listeners[i].LandGround();
		}
	}

	public override void KillPlayObject()
	{
		base.KillPlayObject();
		Die();
	}

	public override void Deactivate()
	{
		base.Deactivate();

		if (avatar != null)
		{
			Destroy(avatar);
			avatar = null;
		}
	}

	private void Update()
	{
		// A runner left behind the camera is no longer needed.
		Ground ground = Ground.GetInstance();
		if (ground != null && selfTransform.position.x < ground.GetDeactivateObjectsLeftRange())
		{
			storage.DeactivatePlayObject(this);
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		GameObject go = other.gameObject;
		if (go.CompareTag("Ground"))
		{
			// Counts every ground box touched; only the first contact is a landing.
			if (++groundCounter == 1)
			{
				LandGround();
			}
		}
		else if (go.CompareTag("SheepFly") || go.CompareTag("Bull"))
		{
			Die(DIE_SPEED);
		}
	}

	private void OnCollisionExit(Collision other)
	{
		if (other.gameObject.CompareTag("Ground") && groundCounter > 0)
		{
			--groundCounter;
		}
	}
}
