/*
 * Drives a ground-running enemy with a life counter. Initialize puts it on a fixed ground height
 * and resets its lives, rush timer and layer. Die and Rush take lives and hand it to the
 * play-object storage for deactivation at zero. Run is called with a base speed and picks a
 * collision layer and horizontal velocity from where the player stands relative to it.
 */
using UnityEngine;

/// <summary>
/// Cyclopus
/// </summary>
public class Cyclopus : PlayObject
{
	public int MAX_LIFE = 3;

	bool m_isFly;

	const float INVULNERABLE_TIME = 0.1f;

	int dead;
	int layerEvil;
	int layerKind;
	int layerCasper;

	const float GROUND_Y = 4.378289f;

	public float evilSpeed = 0.97f;
	Rigidbody body;
	Transform selfTransform;

	GameInfo gameInfo;
	PlayObjectStorage storage;

	public override string GetKeyName()
	{
		return "_obstacles/Cyclopus";
	}
	
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			body = rigidbody;
			layerCasper = LayerMask.NameToLayer("Casper");
			layerKind = LayerMask.NameToLayer("_obstacles/Giant");
			layerEvil = LayerMask.NameToLayer("_other/SheepFly");
			selfTransform = transform;
			gameInfo = GameInfo.GetInstance();
			storage = PlayObjectStorage.GetInstance();
			Physics.IgnoreLayerCollision(layerKind, LayerMask.NameToLayer("DeadBarrier"));
		}

		// Snaps to GROUND_Y on every initialization, not only the first.
		Vector3 position = selfTransform.position;
		position.y = GROUND_Y;
		selfTransform.position = position;
		dead = MAX_LIFE;
		rush = 0;
		SetLayer(layerCasper);
	}

	public override void KillPlayObject()
	{
		base.KillPlayObject();
	}

	public void Die(bool lethal = false, int lifes = 1)
	{
		if (lethal)
		{
			dead = 0;
		}
		else
		{
			dead -= lifes;
		}
		if(dead <= 0)
			Hide();
		// Invulnerability and the tilt apply on every hit, including the one that hides it.
		SetInvulnerableTime(INVULNERABLE_TIME);
		selfTransform.Rotate(new Vector3(0f, 0f, -20f));
	}

	public void Hide()
	{
		storage.DeactivatePlayObject(this);
	}

	float rush;
	public void Rush()
	{
		PlayObject player = gameInfo.Player;
		if(player.PlayTransform.position.x < PlayTransform.position.x)
		{
			// Set only when the player is to its left; Run counts it down by frame time, and while
			// it is positive the velocity is 1.5 times the player's.
			rush = 1f;
		}
		Die();
	}

	public void Run(float speed)
	{
		PlayObject start = gameInfo.Player;
		bool casperGen = false;
		// More than 18 units ahead of a non-falling player: Casper layer.
		if(start != null && start as PlayerFall == null
		&& start.PlayTransform.position.x + 18 < PlayTransform.position.x)
		{
			SetLayer(layerCasper);
		}
		else if(start != null && start.PlayTransform.position.x > PlayTransform.position.x
		&& 	dead < MAX_LIFE)
		{
			SetLayer(layerEvil);
			casperGen = true;
		}
		else
		{
			SetLayer(layerKind);
		}
			Vector3 velocity = body.velocity;
		{
			if (casperGen == false)
			{
				if (start != null && start as PlayerFall == null)
				{
					if (rush > 0 && ((Component)start).rigidbody != null)
					{
						rush -= Time.deltaTime;
						velocity.x = ((Component)start).rigidbody.velocity.x * 1.5f;
					}
					else
					{
						// Each lost life adds speed: with speed 10 and dead 3, (4-3)/4.5+1 ≈ 1.22
						// gives 12.2; with dead 1, (3/4.5+1) ≈ 1.67 gives 16.7.
						velocity.x = speed * ((4 - dead) / 4.5f + 1f);
					}

				}
				else
				{
					velocity.x = speed;
				}
			}
		else if(((Component)start).rigidbody != null)
				velocity.x = ((Component)GameInfo.GetInstance().Player).rigidbody.velocity.x * evilSpeed;
			else
				velocity.x = speed;
		}
		body.velocity = velocity;
	}
}
