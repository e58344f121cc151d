/*
 * Holds the Kentaurus's rigidbody, air state and hit counter, and provides Run, Jump, LandGround
 * and Die to its move logic and collision components. Each Initialize puts it back at ground
 * height, gives it 2 hits and sets the Casper layer. Die counts hits down and returns the object
 * to PlayObjectStorage at zero. Run also picks the layer on every call from the player's position.
 */
using UnityEngine;

public class Kentaurus : PlayObject
{
	public override string GetKeyName()
	{
		return "_obstacles/Kentaurus";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			this.body = base.rigidbody;
			this.layerCasper = LayerMask.NameToLayer("Casper");
			this.layerKent = LayerMask.NameToLayer("_other/SheepFly");
			this.gameInfo = GameInfo.GetInstance();
			this.storage = PlayObjectStorage.GetInstance();
			this.selfTransform = base.transform;
			// Makes the head and body colliders ignore each other, so the two parts of this object
			// never collide.
			Physics.IgnoreCollision(this.collHead, this.collBody);
		}
		Vector3 position = this.selfTransform.position;
		// Runs on every initialization, so a re-initialized object always starts at GROUND_Y.
		position.y = 1.681512f;
		this.selfTransform.position = position;
		this.dead = 2;
		base.SetLayer(this.layerCasper);
	}

	public override void KillPlayObject()
	{
		base.KillPlayObject();
		this.Die(false, 1);
	}

	public bool IsFly()
	{
		return this.m_isFly;
	}

	public void Run(float speed)
	{
		PlayObject player = this.gameInfo.Player;
		// More than 18 units ahead of a player that is not a PlayerFall, it uses the Casper layer;
		// otherwise it uses _other/SheepFly. Example: player at x=0 and Kentaurus at x=20 gives
		// Casper. Only the x velocity is replaced, so a jump's y velocity survives.
		if (player != null && !(player is PlayerFall) && player.PlayTransform.position.x + 18f < this.PlayTransform.position.x)
		{
			base.SetLayer(this.layerCasper);
		}
		else
		{
			base.SetLayer(this.layerKent);
		}
		Vector3 velocity = this.body.velocity;
		velocity.x = speed;
		this.body.velocity = velocity;
	}

	public void Stop()
	{
		this.body.velocity = Vector3.zero;
	}

	public void Die(bool lethal = false, int lifes = 1)
	{
		if (lethal)
		{
			this.dead = 0;
		}
		else
		{
			// Example: starting from 2, a normal hit leaves 1, while a SheepBag hit of 3 leaves -1
			// and hides it.
			this.dead -= lifes;
		}
		if (this.dead <= 0)
		{
			this.Hide();
		}
	}

	public void Jump(float vy)
	{
		this.m_isFly = true;
		Vector3 velocity = this.body.velocity;
		velocity.y = vy;
		this.body.velocity = velocity;
		// Drag is removed while airborne and set back to 0.07 by LandGround.
		this.body.drag = 0f;
	}

	public void Hide()
	{
		this.storage.DeactivatePlayObject(this);
	}

	public void LandGround()
	{
		this.m_isFly = false;
		this.body.drag = 0.07f;
		Vector3 position = this.selfTransform.position;
		// The dust splash is placed GROUND_Y below the current position.
		position.y -= 1.681512f;
		EffectManager.Instance.SpawDustSplash(position, 0.017f, null, true);
	}

	public void Ride()
	{
		this.storage.DeactivatePlayObject(this);
	}

	[SerializeField]
	private Collider collHead;

	[SerializeField]
	private Collider collBody;

	public float jumpFromObstacles = 20f;

	private const float INVULNERABLE_TIME = 0f;

	private const float GROUND_Y = 1.681512f;

	private bool m_isFly;

	private int dead;

	private Rigidbody body;

	private int layerCasper;

	private int layerKent;

	private GameInfo gameInfo;

	private PlayObjectStorage storage;

	private Transform selfTransform;
}
