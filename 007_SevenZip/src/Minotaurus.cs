/*
 * Holds the Minotaurus's hit counter, player-hit and rush state, and layer choice. Initialize
 * resets it to ground height with MAX_LIFE hits and clears the hit and rush state. Run, called
 * every frame by its move logic, picks the layer and x speed from the player's position and from
 * whether the player has hit it. Die removes hits, starts 0.1 s of invulnerability and tilts the
 * body; at zero hits it returns to PlayObjectStorage.
 */
using UnityEngine;

public class Minotaurus : PlayObject
{
	public override string GetKeyName()
	{
		return "_obstacles/Minotaurus";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			this.body = base.rigidbody;
			this.layerCasper = LayerMask.NameToLayer("Casper");
			this.layerEvil = LayerMask.NameToLayer("_other/SheepFly");
			this.layerKind = LayerMask.NameToLayer("_obstacles/Giant");
			this.selfTransform = base.transform;
			this.gameInfo = GameInfo.GetInstance();
			this.storage = PlayObjectStorage.GetInstance();
			// Physics.IgnoreLayerCollision applies to the whole Giant and DeadBarrier layers, not
			// just this object.
			Physics.IgnoreLayerCollision(this.layerKind, LayerMask.NameToLayer("DeadBarrier"));
		}
		Vector3 position = this.selfTransform.position;
		position.y = 3.384124f;
		this.selfTransform.position = position;
		this.hitFromPlayer = false;
		// dead counts the remaining hits, 2 by default.
		this.dead = this.MAX_LIFE;
		this.additionalLifes = this.ADDITIONAL_LIFE;
		this.rush = 0f;
		base.SetLayer(this.layerKind);
		base.SetLayer(this.layerCasper);
	}

	public override void KillPlayObject()
	{
		base.KillPlayObject();
	}

	public void Die(bool lethal = false, int lifes = 1)
	{
		if (lethal)
		{
			this.dead = 0;
		}
		else
		{
			this.dead -= lifes;
		}
		if (this.dead <= 0)
		{
			this.Hide();
		}
		base.SetInvulnerableTime(0.1f);
		// Each hit turns it a further -25 degrees about z, so the tilt adds up across hits.
		base.transform.Rotate(new Vector3(0f, 0f, -25f));
	}

	public void DieFromPlayer()
	{
		this.hitFromPlayer = true;
		// Example: with dead=2 and ADDITIONAL_LIFE=5, a player hit raises dead to 7, then Die
		// lowers it to 6. It survives and later Run calls treat it as hit.
		this.dead += this.additionalLifes;
		this.Die(false, 1);
	}

	public void Hide()
	{
		this.storage.DeactivatePlayObject(this);
	}

	public void Rush()
	{
		PlayObject player = this.gameInfo.Player;
		// Rush is set only when the player is behind it (smaller x), but a hit is taken either
		// way.
		if (player.PlayTransform.position.x < this.PlayTransform.position.x)
		{
			this.rush = 1f;
		}
		this.Die(false, 1);
	}

	public void Run(float speed)
	{
		PlayObject player = this.gameInfo.Player;
		// Layer order: Casper when more than 18 units ahead of a living player; _other/SheepFly
		// once hit by the player while the player is ahead; otherwise Giant.
		if (player != null && !(player is PlayerFall) && player.PlayTransform.position.x + 18f < this.PlayTransform.position.x)
		{
			base.SetLayer(this.layerCasper);
		}
		else if (player.PlayTransform.position.x > this.PlayTransform.position.x && this.hitFromPlayer)
		{
			base.SetLayer(this.layerEvil);
		}
		else
		{
			base.SetLayer(this.layerKind);
		}
		Vector3 velocity = this.body.velocity;
		if (player != null && !(player is PlayerFall))
		{
			if (this.rush > 0f && player.rigidbody != null)
			{
				this.rush -= Time.deltaTime;
				// While rush is above 0, it runs at 1.5 times the player's x speed. rush drops by
				// frame time, so a rush lasts about one second.
				velocity.x = player.rigidbody.velocity.x * 1.5f;
			}
			else if (this.hitFromPlayer)
			{
				// After a player hit it runs at 75% of speed. Once more than 3 units behind the
				// player, it instead follows the player's x speed times evilSpeed, 0.97 by
				// default.
				velocity.x = speed * 0.75f;
				if (base.transform.position.x + 3f < GameInfo.GetInstance().Player.transform.position.x && player.rigidbody != null)
				{
					velocity.x = GameInfo.GetInstance().Player.rigidbody.velocity.x * this.evilSpeed;
				}
			}
			else
			{
				velocity.x = speed;
			}
		}
		else
		{
			// With no player, or a PlayerFall, it simply runs at speed.
			velocity.x = speed;
		}
		this.body.velocity = velocity;
	}

	private const float INVULNERABLE_TIME = 0.1f;

	private const float GROUND_Y = 3.384124f;

	private bool m_isFly;

	private bool hitFromPlayer;

	private int dead;

	private int additionalLifes;

	public int MAX_LIFE = 2;

	public int ADDITIONAL_LIFE = 5;

	public float evilSpeed = 0.97f;

	private int layerEvil;

	private int layerKind;

	private int layerCasper;

	private Rigidbody body;

	private Transform selfTransform;

	private GameInfo gameInfo;

	private PlayObjectStorage storage;

	private float rush;
}
