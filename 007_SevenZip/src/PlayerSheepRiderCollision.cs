/*
 * Turns physics and trigger events on the sheep rider into gameplay outcomes. Each outcome depends
 * on the other object's tag and on the rider's state: flying, falling, landing timeout and
 * invulnerability. Most handlers either bounce the rider upward and add a combo point, or call
 * ChangeToPlayer(true) to take the rider off the sheep. Initialize must run with firstInit before
 * any contact, because the handlers use the cached rider and sounds references. The handlers share
 * the ComboManager, TaskController, PlayerVelocityInfo and SheepocabraOnHeadController singletons,
 * and OnCollisionEnter counts each recognised hit in GameInfo before calling its handler.
 */
using UnityEngine;

public class PlayerSheepRiderCollision : ComponentBase
{
	private const float JUMP_SPEED = 20f;
	private const float JUMP_SPEED_SHEEP_BAG = 25f;
	private const float JUMP_SPEED_SHEEP_ROPE = 28f;

	private PlayerSheepRider m_playerSheepRider;

	private PlayerSheepRiderSounds m_sheepRiderSounds;

	public PlayerSheepRiderCollision()
	{
	}

	/// <summary>
	/// References are cached only on the first init, so later re-inits keep them. The "as" cast
	/// leaves m_playerSheepRider null if the owning play object is not a PlayerSheepRider.
	/// </summary>
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			m_playerSheepRider = playObject as PlayerSheepRider;
			m_sheepRiderSounds = playObject.GetComponent<PlayerSheepRiderSounds>();
		}
	}

	private void OnCollisionStay(Collision other)
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		GameObject gameObject = other.gameObject;
		// The two tag checks are independent ifs, not else-if, although one object carries one
		// tag.
		if (gameObject.CompareTag("Hole"))
		{
			// Entering a hole trigger calls FallInHole(true, true) at once, whatever the rider's
			// state.
			PlayerSheepRider_Hole(gameObject);
		}
		if (gameObject.CompareTag("HoleRight"))
		{
			PlayerSheepRider_HoleRight(true);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		GameObject gameObject = other.gameObject;
		if (gameObject.CompareTag("HoleRight"))
		{
			PlayerSheepRider_HoleRight(false);
		}
	}

	private void OnCollisionExit(Collision other)
	{
		// Leaving a Ground collider makes the rider re-check whether it is still grounded, since
		// Enter alone would never clear that state.
		if (other.gameObject.CompareTag("Ground"))
		{
			m_playerSheepRider.CheckGround();
		}
	}

	/// <summary>
	/// Dispatches on the tag in a fixed order. For each recognised tag except Ground, Ground-free
	/// tags first bump a GameInfo counter where one exists, then run the handler, then report the
	/// tag through CollisionWith.
	/// </summary>
	private void OnCollisionEnter(Collision other)
	{
		GameObject gameObject = other.gameObject;
		if (gameObject.CompareTag("Ground"))
		{
			PlayerSheepRider_Ground(gameObject);
		}
		else if (gameObject.CompareTag("Sheep"))
		{
			GameInfo.GetInstance().SheepCollision++;
			PlayerSheepRider_Sheep(gameObject);
		}
		else if (gameObject.CompareTag("SheepHappy"))
		{
			GameInfo.GetInstance().SheepCollision++;
			PlayerSheepRider_SheepHappy(gameObject);
		}
		else if (gameObject.CompareTag("Kentaurus"))
		{
			PlayerSheepRider_Kentaurus(gameObject, false);
		}
		else if (gameObject.CompareTag("KentaurusHead"))
		{
			PlayerSheepRider_Kentaurus(gameObject, true);
		}
		else if (gameObject.CompareTag("Sheepocabra"))
		{
			PlayerSheepRider_Sheepocabra(gameObject);
		}
		else if (gameObject.CompareTag("Cyclopus"))
		{
			PlayerSheepRider_Cyclopus(gameObject);
		}
		else if (gameObject.CompareTag("Minotaurus"))
		{
			PlayerSheepRider_Minotaurus(gameObject);
		}
		else if (gameObject.CompareTag("Barrier"))
		{
			GameInfo.GetInstance().BarrierCollision++;
			PlayerSheepRider_Barrier(gameObject);
		}
		else if (gameObject.CompareTag("BigBarrier"))
		{
			GameInfo.GetInstance().BigBarrierCollision++;
			Player_BigBarrier(gameObject);
		}
		else if (gameObject.CompareTag("Runner"))
		{
			GameInfo.GetInstance().RunnerCollision++;
			// The first letter of the object's name picks the handler: 'O' goes to OvertakeRunner,
			// anything else to Runner. An empty name would throw here.
			if (gameObject.name[0] == 'O')
			{
				// contacts[0].point is the first contact, used later to tell stomps from side
				// hits.
				PlayerSheepRider_OvertakeRunner(gameObject, other.contacts[0].point);
			}
			else
			{
				PlayerSheepRider_Runner(gameObject, other.contacts[0].point);
			}
		}
		else if (gameObject.CompareTag("BullMan"))
		{
			GameInfo.GetInstance().BullmanCollision++;
			PlayerSheepRider_BullMan(gameObject, other.contacts[0].point);
		}
		else if (gameObject.CompareTag("Bull"))
		{
			GameInfo.GetInstance().BullCollision++;
			// The handler runs once per contact point, so a single collision with several contacts
			// can invoke it several times.
			for (int i = 0; i < other.contacts.Length; i++)
			{
				GameObject gameObject2 = other.contacts[i].thisCollider.gameObject;
				// thisCollider is the collider on the rider's side of the contact. A grounded
				// rider whose "Sheepo..." collider touched the bull takes the Sheepocabra path
				// instead of becoming a bull rider.
				if (!m_playerSheepRider.IsFly() && gameObject2.name.StartsWith("Sheepo"))
				{
					PlayerSheepRider_Bull_Sheepocabra(gameObject);
				}
				else
				{
					PlayerSheepRider_Bull(gameObject);
				}
			}
		}
		else if (gameObject.CompareTag("PowerLifter"))
		{
			GameInfo.GetInstance().PowerlifterCollision++;
			PlayerSheepRider_PowerLifter(gameObject);
		}
		else if (gameObject.CompareTag("PowerLifterBag"))
		{
			GameInfo.GetInstance().PowerlifterBagCollision++;
			PlayerSheepRider_PowerLifterBag(gameObject, other.contacts[0].point);
		}
		else if (gameObject.CompareTag("PowerLifterStick"))
		{
			GameInfo.GetInstance().PowerlifterStickCollision++;
			PlayerSheepRider_PowerLifterStick(gameObject);
		}
		else if (gameObject.CompareTag("SheepBag"))
		{
			GameInfo.GetInstance().SheepBagCollision++;
			PlayerSheepRider_SheepBag(gameObject);
		}
		else if (gameObject.CompareTag("Ropers"))
		{
			GameInfo.GetInstance().RopersCollision++;
			PlayerSheepRider_Ropers(gameObject);
		}
		else if (gameObject.CompareTag("SheepRope"))
		{
			GameInfo.GetInstance().SheepRopeCollision++;
			PlayerSheepRider_SheepRope(gameObject);
		}
		else if (gameObject.CompareTag("SheepFly"))
		{
			GameInfo.GetInstance().SheepFlyCollision++;
			PlayerSheepRider_SheepFly(gameObject);
		}
		else if (gameObject.CompareTag("SheepFly_Ground"))
		{
			GameInfo.GetInstance().SheepFlyGroundCollision++;
			PlayerSheepRider_SheepFlyGround(gameObject);
		}
		else if (gameObject.CompareTag("HighScoreStatue"))
		{
			GameInfo.GetInstance().StatueCollision++;
			PlayerSheepRider_Statue(gameObject);
		}
		else if (gameObject.CompareTag("StatueHead"))
		{
			GameInfo.GetInstance().StatueCollision++;
			PlayerSheepRider_StatueHead(gameObject);
		}
		else if (gameObject.CompareTag("TearedHead"))
		{
			Player_TearedHead(gameObject, other.collider.transform);
		}
		else if (gameObject.CompareTag("HadesHit"))
		{
			Player_HadesHit();
		}
		else
		{
			// Unrecognised tags stop here, so CollisionWith only ever sees the tags listed above.
			return;
		}
		// Ground is handled by LandGround alone and is never reported through CollisionWith.
		if (!gameObject.CompareTag("Ground"))
		{
			m_playerSheepRider.CollisionWith(gameObject.tag);
		}
	}

	/// <summary>
	/// Touching a HadesHit object takes the rider off the sheep unless invulnerable.
	/// </summary>
	private void Player_HadesHit()
	{
		if (!m_playerSheepRider.IsInvulnerable())
		{
			m_playerSheepRider.ChangeToPlayer(true);
		}
	}

	private void Player_TearedHead(GameObject obj, Transform collider)
	{
		TearedHead component = obj.GetComponent<TearedHead>();
		// A stomp needs the rider's collider bottom above the head's collider pivot minus 0.6. For
		// example, with the head at y = 3 the threshold is 2.4. A bottom at 2.5 stomps, and a
		// bottom at 2.3 kills the head and costs the sheep.
		if (m_playerSheepRider.GetColliderBottom() > collider.position.y - 0.6f)
		{
			component.AttackHades();
			m_playerSheepRider.Jump(20f);
			ComboManager.GetInstance().AddPoint();
			TaskController.Instance.AddPoint<TaskReturnHeadsToHades>(1);
			m_sheepRiderSounds.JumpOnSheepFlyGround();
		}
		else
		{
			component.Kill();
			// The head is killed even when the rider is invulnerable; only the ChangeToPlayer call
			// is skipped.
			if (!m_playerSheepRider.IsInvulnerable())
			{
				m_playerSheepRider.ChangeToPlayer(true);
			}
		}
	}

	private void Player_BigBarrier(GameObject obj)
	{
		if (!m_playerSheepRider.IsInvulnerable())
		{
			m_playerSheepRider.ChangeToPlayer(true);
		}
	}

	private void PlayerSheepRider_Ground(GameObject obj)
	{
		// Touching ground ends the combo, so combo points chain only across bounces made without
		// landing.
		m_playerSheepRider.LandGround();
		ComboManager.GetInstance().EndCombo();
	}

	private void PlayerSheepRider_Sheep(GameObject obj)
	{
		Sheep component = obj.GetComponent<Sheep>();
		// The sheep becomes a corpse in both branches, before the outcome is known. The corpse can
		// be null, which the checks below allow for.
		SheepCorpse sheepCorpse = component.ChangeToCorpseSheep();
		// The rider bounces if it is airborne or within its landing timeout. Otherwise a grounded
		// rider runs into the sheep.
		if (m_playerSheepRider.IsFly() || m_playerSheepRider.IsLandGroundTimeout)
		{
			m_sheepRiderSounds.JumpOnSheepFlyGround();
			m_playerSheepRider.Jump(20f);
			ComboManager.GetInstance().AddPoint();
			if (sheepCorpse != null)
			{
				// The corpse's velocity is (8, current player velocity) after a bounce, and (0,
				// player velocity) after a ground hit.
				sheepCorpse.SetVelocity(new Vector2(8f, PlayerVelocityInfo.Instance.GetVelocity()));
			}
		}
		else
		{
			if (!m_playerSheepRider.IsInvulnerable())
			{
				m_playerSheepRider.ChangeToPlayer(true);
			}
			if (sheepCorpse != null)
			{
				sheepCorpse.SetVelocity(new Vector2(0f, PlayerVelocityInfo.Instance.GetVelocity()));
			}
		}
	}

	private void PlayerSheepRider_SheepHappy(GameObject obj)
	{
		SheepHappy component = obj.GetComponent<SheepHappy>();
		// The rider switches only when it is not already a happy-sheep rider and its GameObject is
		// active. ChangeToHappySheep receives the happy sheep's position and collider bottom.
		if (!(m_playerSheepRider is PlayerHappySheepRider) && m_playerSheepRider.gameObject.active)
		{
			m_playerSheepRider.ChangeToHappySheep(component.PlayTransform.position, component.GetColliderBottom());
			component.Ride();
		}
		// The dispatcher also calls CollisionWith after this returns, so this tag is reported
		// twice per contact. The same holds for Sheepocabra, Cyclopus and Minotaurus.
		m_playerSheepRider.CollisionWith(obj.tag);
	}

	private void PlayerSheepRider_Kentaurus(GameObject obj, bool isHead)
	{
		Kentaurus kentaurus;
		// The Kentaurus component is looked up on the tagged object first, then on its parent, so
		// a tagged child collider still finds it. A parent without the component leaves it null.
		if ((kentaurus = obj.GetComponent<Kentaurus>()) == null)
		{
			kentaurus = obj.transform.parent.GetComponent<Kentaurus>();
		}
		// The kentaurus dies either way. Flying only decides between a bounce with a combo point
		// and losing the sheep.
		if (m_playerSheepRider.IsFly())
		{
			m_sheepRiderSounds.JumpOnSheepFlyGround();
			m_playerSheepRider.Jump(20f);
			ComboManager.GetInstance().AddPoint();
			kentaurus.Die(true, 1);
		}
		else
		{
			if (!m_playerSheepRider.IsInvulnerable())
			{
				m_playerSheepRider.ChangeToPlayer(true);
			}
			kentaurus.Die(true, 1);
		}
	}

	private void PlayerSheepRider_Sheepocabra(GameObject obj)
	{
		Sheepocabra component = obj.GetComponent<Sheepocabra>();
		// A flying rider kills the sheepocabra only when it is above it. Otherwise, as with a
		// grounded rider, the sheepocabra rides on the rider's head if the controller has room
		// (CanAdd), or dies if Scratche is set. If neither holds, nothing happens.
		if (m_playerSheepRider.IsFly())
		{
			// An inactive rider ignores a flying contact entirely. The grounded branch below has
			// no such check.
			if (m_playerSheepRider.gameObject.active)
			{
				if (m_playerSheepRider.PlayTransform.position.y > component.PlayTransform.position.y)
				{
					component.Die(false);
					m_playerSheepRider.Jump(20f);
					ComboManager.GetInstance().AddPoint();
				}
				else if (SheepocabraOnHeadController.Instance.CanAdd)
				{
					m_playerSheepRider.AddSheepocabra(false);
					component.Hide();
				}
				else if (SheepocabraOnHeadController.Instance.Scratche)
				{
					component.Die(false);
				}
			}
		}
		else if (SheepocabraOnHeadController.Instance.CanAdd)
		{
			m_playerSheepRider.AddSheepocabra(false);
			component.Hide();
		}
		else if (SheepocabraOnHeadController.Instance.Scratche)
		{
			component.Die(false);
		}
		m_playerSheepRider.CollisionWith(obj.tag);
	}

	private void PlayerSheepRider_Cyclopus(GameObject obj)
	{
		Cyclopus component = obj.GetComponent<Cyclopus>();
		// The stomp needs both flight and a higher pivot. Any other contact takes the rider off
		// the sheep without an invulnerability check and sends the enemy rushing.
		if (m_playerSheepRider.IsFly() && m_playerSheepRider.PlayTransform.position.y > component.PlayTransform.position.y)
		{
			if (m_playerSheepRider.gameObject.active)
			{
				component.Die(false, 1);
				m_playerSheepRider.Jump(20f);
				ComboManager.GetInstance().AddPoint();
			}
		}
		else
		{
			m_playerSheepRider.ChangeToPlayer(true);
			component.Rush();
		}
		m_playerSheepRider.CollisionWith(obj.tag);
	}

	private void PlayerSheepRider_Minotaurus(GameObject obj)
	{
		Minotaurus component = obj.GetComponent<Minotaurus>();
		// Follows the same rules as Cyclopus, with DieFromPlayer as the stomp outcome.
		if (m_playerSheepRider.IsFly() && m_playerSheepRider.PlayTransform.position.y > component.PlayTransform.position.y)
		{
			if (m_playerSheepRider.gameObject.active)
			{
				component.DieFromPlayer();
				m_playerSheepRider.Jump(20f);
				ComboManager.GetInstance().AddPoint();
			}
		}
		else
		{
			m_playerSheepRider.ChangeToPlayer(true);
			component.Rush();
		}
		m_playerSheepRider.CollisionWith(obj.tag);
	}

	private void PlayerSheepRider_Barrier(GameObject obj)
	{
		if (!m_playerSheepRider.IsInvulnerable())
		{
			m_playerSheepRider.ChangeToPlayer(true);
		}
		// The barrier task point is added even when invulnerability spares the sheep.
		TaskController.Instance.AddPoint<TaskCollideWithBarrier>(1);
	}

	private void PlayerSheepRider_Hole(GameObject obj)
	{
		m_playerSheepRider.FallInHole(true, true);
	}

	private void PlayerSheepRider_HoleRight(bool stop)
	{
	}

	private void PlayerSheepRider_Runner(GameObject obj, Vector3 point)
	{
		Runner component = obj.GetComponent<Runner>();
		// This is a stomp only if this component's collider centre is more than 0.25 above the
		// runner's collider centre.
		bool flag = collider.bounds.center.y > component.collider.bounds.center.y + 0.25f;
		if (m_playerSheepRider.IsFly() && flag)
		{
			float jumpSpeed = 20f;
			// A rider still rising, or level, when it hits bounces higher: 20 × 1.15 = 23 instead
			// of 20.
			if (m_playerSheepRider.rigidbody.velocity.y >= 0f)
			{
				jumpSpeed *= 1.15f;
			}
			m_playerSheepRider.Jump(jumpSpeed);
			ComboManager.GetInstance().AddPoint();
			TaskController.Instance.AddPoint<TaskCollideWithRunner>(1);
			component.Die(0f, true);
		}
		else if (!m_playerSheepRider.IsInvulnerable() && point.x >= transform.position.x)
		{
			m_playerSheepRider.ChangeToPlayer(true);
			component.Die(0f, true);
		}
	}

	private void PlayerSheepRider_OvertakeRunner(GameObject obj, Vector3 point)
	{
		OvertakeRunner component = obj.GetComponent<OvertakeRunner>();
		bool flag = collider.bounds.center.y > component.collider.bounds.center.y + 0.25f;
		if (m_playerSheepRider.IsFly() && flag)
		{
			float jumpSpeed = 20f;
			if (m_playerSheepRider.rigidbody.velocity.y >= 0f)
			{
				jumpSpeed *= 1.15f;
			}
			m_playerSheepRider.Jump(jumpSpeed);
			ComboManager.GetInstance().AddPoint();
			TaskController.Instance.AddPoint<TaskCollideWithRunner>(1);
			component.Die(0f);
		}
		else if (!m_playerSheepRider.IsInvulnerable())
		{
			m_playerSheepRider.Jump(20f);
			ComboManager.GetInstance().AddPoint();
			TaskController.Instance.AddPoint<TaskCollideWithRunner>(1);
			component.Die(0f);
		}
	}

	private void PlayerSheepRider_BullMan(GameObject obj, Vector3 point)
	{
		BullMan component = obj.GetComponent<BullMan>();
		// The BullMan decides from the contact's y whether it was hit from above. Any other
		// contact takes the rider off the sheep with no invulnerability check, and the BullMan
		// dies.
		if (m_playerSheepRider.IsFly() && component.IsUpSide(point.y))
		{
			m_playerSheepRider.Jump(20f);
			ComboManager.GetInstance().AddPoint();
			TaskController.Instance.AddPoint<TaskCollideWithBullman>(1);
			component.MakeAngry();
			// Calls ReverseHead with 0.1 and 0.25 and no callbacks.
			Cmp_PlayerHeadModel.ReverseHead(0.1f, 0.25f, null, null);
		}
		else
		{
			m_playerSheepRider.ChangeToPlayer(true);
			component.Die();
		}
	}

	private void PlayerSheepRider_Bull_Sheepocabra(GameObject obj)
	{
		Bull component = obj.GetComponent<Bull>();
		// The bull stops reacting to the player, and all sheepocabras on the rider's head are
		// killed, so the rider keeps its sheep.
		component.IgnorePlayer(true);
		SheepocabraOnHeadController.Instance.KillAllSheepocabras(1);
	}

	private void PlayerSheepRider_Bull(GameObject obj)
	{
		// A dead sheep is spawned before the rider turns into a bull rider, and the bull itself is
		// hidden.
		m_playerSheepRider.CreateDeadSheep();
		Bull component = obj.GetComponent<Bull>();
		if ((bool)component)
		{
			component.Hide();
		}
		if ((bool)m_playerSheepRider)
		{
			PlayObject playObject = m_playerSheepRider.ChangeToBullRider();
			if ((bool)playObject)
			{
				// The new bull rider keeps its x and z but takes the bull's y, so it starts level
				// with the animal it replaces.
				Vector3 position = playObject.PlayTransform.position;
				position.y = component.PlayTransform.position.y;
				playObject.PlayTransform.position = position;
			}
		}
	}

	private void PlayerSheepRider_PowerLifter(GameObject obj)
	{
		// Only a falling rider bounces off the power lifter. The lifter dies in every case,
		// including when invulnerability spares the sheep.
		if (m_playerSheepRider.IsJumpDown())
		{
			m_playerSheepRider.Jump(20f);
			ComboManager.GetInstance().AddPoint();
			TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);
		}
		else if (!m_playerSheepRider.IsInvulnerable())
		{
			// SheepBag.LockRidding(2f) is called before the rider dismounts.
			SheepBag.LockRidding(2f);
			m_playerSheepRider.ChangeToPlayer(true);
		}
		obj.GetComponent<PowerLifter>().Die();
	}

	private void PlayerSheepRider_PowerLifterBag(GameObject obj, Vector3 point)
	{
		PowerLifterBag component = obj.GetComponent<PowerLifterBag>();
		// A top hit bounces at 25, and it adds a task point only while the bag has not been
		// dropped. The bag bursts via Bum whatever the outcome.
		if (m_playerSheepRider.IsFly() && component.IsUpSide(point.y))
		{
			m_playerSheepRider.Jump(25f);
			ComboManager.GetInstance().AddPoint();
			if (!component.IsDropped)
			{
				TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);
			}
		}
		else if (!m_playerSheepRider.IsInvulnerable())
		{
			SheepBag.LockRidding(2f);
			m_playerSheepRider.ChangeToPlayer(true);
		}
		component.Bum();
	}

	private void PlayerSheepRider_PowerLifterStick(GameObject obj)
	{
		if (m_playerSheepRider.IsJumpDown())
		{
			m_playerSheepRider.Jump(20f);
			ComboManager.GetInstance().AddPoint();
			TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);
		}
		else if (!m_playerSheepRider.IsInvulnerable())
		{
			// Unlike the lifter and its bag, a non-falling, non-invulnerable contact with the
			// stick calls Die rather than ChangeToPlayer.
			m_playerSheepRider.Die();
		}
		PowerLifterStick component = obj.GetComponent<PowerLifterStick>();
		component.Hit();
	}

	/// <summary>
	/// Sheep bags always bounce the rider, whatever its state or direction.
	/// </summary>
	private void PlayerSheepRider_SheepBag(GameObject obj)
	{
		m_sheepRiderSounds.JumpOnSheepFlyGround();
		m_playerSheepRider.Jump(20f);
		PlayObject playObject = obj.GetComponent<SheepBag>().ConvertToSheepBagBang();
		if (playObject != null)
		{
			// The burst bag moves forward at the player's speed and downward at 7.
			playObject.rigidbody.velocity = new Vector3(PlayerVelocityInfo.Instance.GetVelocity(), -7f, 0f);
		}
		ComboManager.GetInstance().AddPoint();
	}

	private void PlayerSheepRider_Ropers(GameObject obj)
	{
		Roper component = obj.GetComponent<Roper>();
		// A falling rider, or one within its landing timeout, bounces off ropers; otherwise it
		// loses the sheep unless invulnerable.
		if (m_playerSheepRider.IsJumpDown() || m_playerSheepRider.IsLandGroundTimeout)
		{
			m_playerSheepRider.Jump(20f);
			ComboManager.GetInstance().AddPoint();
			TaskController.Instance.AddPoint<TaskCollideWithRopers>(1);
		}
		else if (!m_playerSheepRider.IsInvulnerable())
		{
			m_playerSheepRider.ChangeToPlayer(true);
		}
	}

	private void PlayerSheepRider_SheepRope(GameObject obj)
	{
		m_playerSheepRider.Jump(20f);
		ComboManager.GetInstance().AddPoint();
		TaskController.Instance.AddPoint<TaskCollideWithRopers>(1);
	}

	private void PlayerSheepRider_SheepFly(GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		m_sheepRiderSounds.JumpOnSheepFlyGround();
		m_playerSheepRider.Jump(20f);
		ComboManager.GetInstance().AddPoint();
		PlayObject playObject = obj.GetComponent<SheepFly>().ConvertToSheepBagBang();
		if (playObject != null)
		{
			Rigidbody rigidbody = playObject.rigidbody;
			// Velocity is set only on non-kinematic bodies, because a kinematic rigidbody is moved
			// by script rather than by its velocity.
			if (!rigidbody.isKinematic)
			{
				rigidbody.velocity = new Vector3(PlayerVelocityInfo.Instance.GetVelocity(), -7f, 0f);
			}
		}
	}

	private void PlayerSheepRider_Statue(GameObject obj)
	{
	}

	private void PlayerSheepRider_StatueHead(GameObject obj)
	{
		m_playerSheepRider.Jump(20f);
	}

	private void PlayerSheepRider_SheepFlyGround(GameObject obj)
	{
		SheepFly component = obj.GetComponent<SheepFly>();
		SheepCorpse sheepCorpse = component.ChangeToCorpseSheep();
		// The rider bounces if within its landing timeout, if flying, or if its collider centre is
		// already past the sheep's in x. The 28 jump is the highest in this class.
		if (m_playerSheepRider.IsLandGroundTimeout || m_playerSheepRider.IsFly() || collider.bounds.center.x > component.collider.bounds.center.x)
		{
			m_sheepRiderSounds.JumpOnSheepFlyGround();
			m_playerSheepRider.Jump(28f);
			ComboManager.GetInstance().AddPoint();
			if (sheepCorpse != null)
			{
				sheepCorpse.SetVelocity(new Vector2(0f, 8f));
			}
		}
		else if (!m_playerSheepRider.IsInvulnerable())
		{
			m_playerSheepRider.ChangeToPlayer(true);
			if (sheepCorpse != null)
			{
				sheepCorpse.SetVelocity(new Vector2(PlayerVelocityInfo.Instance.GetVelocity(), 0f));
			}
		}
	}
}
