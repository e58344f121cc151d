/*
 * Handles every collision of the Kentaurus. Ground ends a jump, while the player tags and a
 * non-dangerous SheepHappy are ignored. Otherwise, unless invulnerable, the tag decides whether
 * the Kentaurus loses lives, dies at once, or damages the other object. After damaging another
 * object, it jumps again if airborne and loses one life if not.
 */
using UnityEngine;

public class KentaurusCollision : ComponentBase
{
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			this.kent = (this.playObject as Kentaurus);
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		GameObject gameObject = other.gameObject;
		if (gameObject.CompareTag("Ground"))
		{
			this.kent.LandGround();
		}
		else
		{
			// Passes through a SheepHappy whose IsDangerous(true) returns false.
			if (gameObject.CompareTag("SheepHappy") && !gameObject.GetComponent<SheepHappy>().IsDangerous(true))
			{
				return;
			}
			string[] misscolliders_TAG = KentaurusCollision.MISS_COLLIDERS_TAG;
			for (int i = 0; i < misscolliders_TAG.Length; i++)
			{
				if (gameObject.CompareTag(misscolliders_TAG[i]))
				{
					return;
				}
			}
			if (!this.kent.IsInvulnerable())
			{
				// Barriers cost one life and return early, so no air bounce follows.
				if (gameObject.CompareTag("Barrier") || gameObject.CompareTag("BigBarrier"))
				{
					this.kent.Die(false, 1);
					return;
				}
				// Bulls and bull riders kill it outright.
				if (gameObject.CompareTag("PlayerBullRider") || gameObject.CompareTag("Bull"))
				{
					this.kent.Die(true, 1);
					return;
				}
				if (gameObject.CompareTag("Minotaurus"))
				{
					gameObject.GetComponent<Minotaurus>().Die(false, 1);
				}
				else if (gameObject.CompareTag("Cyclopus"))
				{
					gameObject.GetComponent<Cyclopus>().Die(false, 1);
				}
				else if (gameObject.CompareTag("Sheep"))
				{
					gameObject.GetComponent<Sheep>().ChangeToCorpseSheep();
				}
				else if (gameObject.CompareTag("PowerLifter"))
				{
					gameObject.GetComponent<PowerLifter>().Die();
				}
				else if (gameObject.CompareTag("PowerLifterBag"))
				{
					gameObject.GetComponent<PowerLifterBag>().Bum();
				}
				else if (gameObject.CompareTag("SheepBag"))
				{
					// A SheepBag costs three lives, more than the two Initialize gives, and the
					// bag is hidden.
					this.kent.Die(false, 3);
					gameObject.GetComponent<SheepBag>().Hide();
				}
				else if (gameObject.CompareTag("SheepFly"))
				{
					PlayObject playObject = gameObject.GetComponent<SheepFly>().ConvertToSheepBagBang();
					if (playObject != null)
					{
						float velocity = PlayerVelocityInfo.Instance.GetVelocity();
					}
				}
				else if (gameObject.CompareTag("Sheepocabra") && this.kent.transform.position.y + 1f < gameObject.transform.position.y)
				{
					// Dies only when the Sheepocabra is more than 1 unit higher. Either way,
					// control continues to the air or ground step below.
					this.kent.Die(true, 1);
				}
				// Every tag not handled above also ends here: in the air it bounces with
				// jumpFromObstacles, and on the ground it loses one life.
				if (this.kent.IsFly())
				{
					this.kent.Jump(this.kent.jumpFromObstacles);
				}
				else
				{
					this.kent.Die(false, 1);
				}
			}
		}
	}

	private static readonly string[] MISS_COLLIDERS_TAG = new string[]
	{
		"Player",
		"PlayerKentaurusRider"
	};

	private Kentaurus kent;
}
