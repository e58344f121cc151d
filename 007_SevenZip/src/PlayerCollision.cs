/*
 * Routes Unity physics callbacks on the player's collider to handlers chosen by the other object's
 * tag. Each handler decides from the player's flight state and relative height or position whether
 * the player bounces, mounts, or dies. OnCollisionEnter first finds the lowest contact point and
 * increments a per-kind counter in GameInfo, then dispatches. A winning hit usually calls Jump,
 * ComboManager.AddPoint and a TaskController task, a losing hit calls DieOf, and most handlers end
 * with CollisionWith. Initialize with firstInit true must run before any collision so that
 * m_player and m_playerSounds are set.
 */
using System;
using UnityEngine;

public class PlayerCollision : ComponentBase
{
    /// <summary>
    /// Default bounce speed passed to Jump after a successful stomp; the next two constants give
    /// stronger bounces for specific targets.
    /// </summary>
    public const float JUMP_SPEED = 20.0f;
    public const float JUMP_SPEED_SHEEP_BAG = 25.0f;
    /// <summary>
    /// Used only by Player_SheepFlyGround.
    /// </summary>
    public const float JUMP_SPEED_SHEEP_ROPE = 28.0f;

    /// <summary>
    /// playObject cast with 'as', so this is null when the owner is not a Player.
    /// </summary>
    private Player m_player = null;

    private PlayerSounds m_playerSounds = null;

    /// <summary>
    /// References are wired only on the first initialization; later calls with firstInit false keep
    /// the existing ones.
    /// </summary>
    public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
        {
            m_player = playObject as Player;

            m_playerSounds = this.playObject.GetComponent<PlayerSounds>();
        }
    }

    /// <summary>
    /// Runs every physics step while contact lasts, so a sheep bag that was locked at first touch
    /// can still be mounted once SheepBag.IsLock turns false.
    /// </summary>
    void OnCollisionStay(Collision other)
    {
        GameObject playerObj = other.gameObject;
        if (playerObj.CompareTag("SheepBag"))
        {
            Player_SheepBag(playerObj);
            return;
        }
    }

    void OnCollisionExit(Collision other)
    {

    }


    /// <summary>
    /// Hole triggers drop the player; HoleRight passes true on enter and false on exit to the same
    /// handler.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        GameObject playerObj = other.gameObject;
        if (playerObj.CompareTag("Hole"))
        {
            Player_Hole(playerObj);
            return;
        }
        if (playerObj.CompareTag("HoleRight"))
        {
            Player_HoleRight(true);
            return;
        }
    }
    
    void OnTriggerExit(Collider other)
    {
        GameObject playerObj = other.gameObject;
        if (playerObj.CompareTag("HoleRight"))
        {
            Player_HoleRight(false);
            return;
        }
    }

    void OnCollisionEnter(Collision other)
    {
        GameObject playerObj = other.gameObject;

        // Assumes at least one contact. Keeps the contact with the smallest y, e.g. contacts at y
        // 1.2, 0.8 and 1.0 give 0.8; the Runner, BullMan and PowerLifterBag handlers receive this
        // lowest point.
        Vector3 collisionPoint = other.contacts[0].point;
        for (int i = 1, count = other.contacts.Length; i < count; ++i)
        {
            if (other.contacts[i].point.y < collisionPoint.y)
            {
                collisionPoint = other.contacts[i].point;
            }
        }

        // Ground, Sheep and SheepHappy form a separate if-chain from the one below, but an object
        // has one tag, so at most one branch runs per collision.
        if (playerObj.CompareTag("Ground"))
        {
            Player_Ground(playerObj);
        }
        else if (playerObj.CompareTag("Sheep"))
        {
            ++GameInfo.GetInstance().SheepCollision;
            Player_Sheep(playerObj);
        }
        else if (playerObj.CompareTag("SheepHappy"))
        {
            ++GameInfo.GetInstance().SheepCollision;
            Player_SheepHappy(playerObj);
        }

        if (playerObj.CompareTag("Kentaurus"))
        {
            // Only the first contact decides the head case, by checking whether the other object's
            // collider there is tagged KentaurusHead.
            Player_Kentaurus(playerObj, other.contacts[0].otherCollider.tag == "KentaurusHead");
        }
        else if (playerObj.CompareTag("Sheepocabra"))
        {
            Player_Sheepocabra(playerObj);
        }
        else if (playerObj.CompareTag("Cyclopus"))
        {
            Player_Cyclopus(playerObj);
        }
        else if (playerObj.CompareTag("Minotaurus"))
        {
            Player_Minotaurus(playerObj);
        }
        else if (playerObj.CompareTag("Barrier"))
        {
            ++GameInfo.GetInstance().BarrierCollision;
            TaskController.Instance.AddPoint<TaskCollideWithBarrier>(1);
            Player_Barrier(playerObj);
        }
        else if (playerObj.CompareTag("Runner"))
        {
            ++GameInfo.GetInstance().RunnerCollision;
            // A runner whose name starts with 'O' is handled as an overtaking runner; the name
            // must be non-empty for this index.
            if (playerObj.name[0] == 'O')
            {
                Player_OvertakeRunner(playerObj, collisionPoint);
            }
            else
            {
                Player_Runner(playerObj, collisionPoint);
            }
        }
        else if (playerObj.CompareTag("BullMan"))
        {
            ++GameInfo.GetInstance().BullmanCollision;
            Player_BullMan(playerObj, collisionPoint);
        }
        else if (playerObj.CompareTag("Bull"))
        {
            ++GameInfo.GetInstance().BullCollision;
            // Check for Sheepocabra on head.
            for (int i = 0; i < other.contacts.Length; ++i)
            {
                GameObject collider = other.contacts[i].thisCollider.gameObject;
                if (!m_player.IsFly() && collider.name.StartsWith("Sheepo"))
                {
                    Player_Bull_Sheepocabra();
                    continue;
                }
                Player_Bull(playerObj);
            }
        }
        else if (playerObj.CompareTag("PowerLifter"))
        {
            ++GameInfo.GetInstance().PowerlifterCollision;
            Player_PowerLifter(playerObj);
        }
        else if (playerObj.CompareTag("PowerLifterBag"))
        {
            ++GameInfo.GetInstance().PowerlifterBagCollision;
            Player_PowerLifterBag(playerObj, collisionPoint);
        }
        else if (playerObj.CompareTag("PowerLifterStick"))
        {
            ++GameInfo.GetInstance().PowerlifterStickCollision;
            Player_PowerLifterStick(playerObj);
        }
        else if (playerObj.CompareTag("SheepBag"))
        {
            ++GameInfo.GetInstance().SheepBagCollision;
            Player_SheepBag(playerObj);
        }
        else if (playerObj.CompareTag("Ropers"))
        {
            ++GameInfo.GetInstance().RopersCollision;
            Player_Ropers(playerObj);
        }
        else if (playerObj.CompareTag("SheepRope"))
        {
            ++GameInfo.GetInstance().SheepRopeCollision;
            Player_SheepRope(playerObj);
        }
        else if (playerObj.CompareTag("SheepFly"))
        {
            ++GameInfo.GetInstance().SheepFlyCollision;
            Player_SheepFly(playerObj);
        }
        else if (playerObj.CompareTag("SheepFly_Ground"))
        {
            ++GameInfo.GetInstance().SheepFlyGroundCollision;
            Player_SheepFlyGround(playerObj);
        }
        else if (playerObj.CompareTag("HighScoreStatue"))
        {
            ++GameInfo.GetInstance().StatueCollision;
            Player_Statue(playerObj);
        }
        else if (playerObj.CompareTag("StatueHead"))
        {
            ++GameInfo.GetInstance().StatueCollision;
            Player_StatueHead(playerObj);
        }
        else if (playerObj.CompareTag("BigBarrier"))
        {
            ++GameInfo.GetInstance().BigBarrierCollision;
            Player_BigBarrier(playerObj);
        }
        else if (playerObj.CompareTag("TearedHead"))
        {
            // The hit collider's transform supplies the head height used in the stomp test.
            Player_TearedHead(playerObj, other.collider.transform);
        }
        else if (playerObj.CompareTag("HadesHit"))
        {
            Player_HadesHit(playerObj);
        }
    }

    private void Player_HadesHit(GameObject obj)
    {
        m_player.DieOf(obj.GetComponent<TearedHead>());
    }

    private void Player_TearedHead(GameObject obj, Transform collider)
    {
        TearedHead head = obj.GetComponent<TearedHead>();
        // Counts as a stomp when the player's collider bottom is above the head's y minus 0.6;
        // with the head at 2.0 the threshold is 1.4, so a bottom of 1.5 stomps and 1.3 kills the
        // player.
        if (m_player.GetColliderBottom() > collider.position.y - 0.6f)
        {
            head.AttackHades();
            m_player.Jump(JUMP_SPEED);
            ComboManager.GetInstance().AddPoint();
            // The flag tells CollisionWith whether the hit was a win (true) or a death (false).
            m_player.CollisionWith(obj.tag, true);
            TaskController.Instance.AddPoint<TaskReturnHeadsToHades>(1);
        }
        else
        {
            head.Kill();
            m_player.DieOf(obj.GetComponent<TearedHead>());
            m_player.CollisionWith(obj.tag, false);
        }
    }

    private void Player_BigBarrier(GameObject obj)
    {
        m_player.DieOf(obj.transform.parent.GetComponent<BigBarrier>());
    }

    private void Player_Ground(GameObject obj)
    {
        m_player.CheckIsFlying();                        
    }

    private void Player_Sheep(GameObject obj)
    {
        Sheep sheep = obj.GetComponent<Sheep>();

        // The player mounts when falling on the last step, flying, within the land-ground timeout,
        // or when the sheep counts as smart; otherwise the player dies and the sheep becomes a
        // corpse.
        if (m_player.m_lastStepSpeedY < 0 || m_player.IsFly() || m_player.IsLandGroundTimeout || Cmp_SheepMoveLogic.IsSheepIsSmart(sheep))
        {
            // The inactive check skips mounting but still lets CollisionWith run below.
            if (m_player.gameObject.active)
            {
                float playerVelocityCoef = PlayerVelocityInfo.Instance.RealVelocityCoef;
                m_player.ChangeToSheepRider(sheep.PlayTransform.position, sheep.GetColliderBottom(), PlayerSheepRider.SheepTypeEnum.SHEEP);

                // For a sheep that keeps running, the current player from GameInfo is cast to
                // PlayerSheepRider and restored.
                if (sheep.IsContinueRunWithPlayer)
                {
                    (GameInfo.GetInstance().Player as PlayerSheepRider).RestoreSheepRider();
                }

                sheep.Ride();
            }
        }
        else
        {
            m_player.DieOf(sheep);
            sheep.ChangeToCorpseSheep();
        }

        // Reached on both outcomes and also when the player is inactive.
        m_player.CollisionWith(obj.tag);
    }

    private void Player_SheepHappy(GameObject obj)
    {
        SheepHappy sheep = obj.GetComponent<SheepHappy>();
        if (m_player.gameObject.active)
        {
            m_player.ChangeToSheepRider(sheep.PlayTransform.position, sheep.GetColliderBottom(), PlayerSheepRider.SheepTypeEnum.SMALL_SHEEP);
            sheep.Ride();
        }

        m_player.CollisionWith(obj.tag);
    }


    private void Player_Kentaurus(GameObject obj, bool isHead)
    {
        // The hit collider may belong to a child part, so the Kentaurus component is looked up on
        // the parent as a fallback.
        Kentaurus kent = obj.GetComponent<Kentaurus>();
        if (kent == null)
        {
            kent = obj.transform.parent.GetComponent<Kentaurus>();
        }

        if (m_player.IsFly()) //player jump drop then we check head or side 
        {
            if (m_player.gameObject.active)
            {
                if (isHead) //player flying and this is head hit we kill centaurus
                {
                    kent.Die(true, 1);
                    m_player.Jump(JUMP_SPEED);
                    ComboManager.GetInstance().AddPoint();
                }
                else
                {
					// On a non-head hit while flying, a kentaurus above the player kills both;
					// otherwise the player rides it with the rider bottom set 0.7 below its
					// position.
					if(kent.transform.position.y > m_player.transform.position.y)
					{
						//Centaurus is higher than player
	                    m_player.DieOf(kent);
	                    kent.Die(true, 1);						
					}
					else
					{
						//Access for riding - player higher than centaurus 
						//lets add this position to sheeprider				

                    	kent.Ride();
                    	m_player.ChangeToSheepRider(kent.transform.position, kent.transform.position.y - 0.7f, PlayerSheepRider.SheepTypeEnum.SHEEP);						
					}			 
                }
            }
        }
        else
        {
            // On the ground any contact kills both the player and the kentaurus.
            m_player.DieOf(kent);
            kent.Die(true, 1);
        }

        m_player.CollisionWith(obj.tag);
    }

    private void Player_Sheepocabra(GameObject obj)
    {
        Sheepocabra sheepo = obj.GetComponent<Sheepocabra>();

        if (m_player.IsFly()) //player jump drop then we check head or side 
        {
            if (m_player.gameObject.active)
            {
                // Always false here and passed unchanged to Die and AddSheepocabra.
                bool scratch = false;

                // Being strictly above the sheepocabra's position counts as a stomp.
                if (m_player.PlayTransform.position.y > sheepo.PlayTransform.position.y)
                {
                    //player flying and this is head hit we kill sheepocabra
                    sheepo.Die(scratch);
                    m_player.Jump(JUMP_SPEED);
                    ComboManager.GetInstance().AddPoint();
                }
                else
                {
                    // If the head stack can take another, it is added and the sheepocabra hidden;
                    // otherwise it dies only when Scratche is set, and is left alone if not.
                    if (SheepocabraOnHeadController.Instance.CanAdd)
                    {
                        //player side hit or jump hit player gets sheeps on head
                        m_player.AddSheepocabra(scratch);
                        sheepo.Hide();
                    }
                    else
                    {
                        if (SheepocabraOnHeadController.Instance.Scratche)
                        {
                            sheepo.Die(scratch);
                        }
                    }
                }
            }
        }
        else
        {
            // The grounded path mirrors the flying side-hit path but has no active-player check.
            bool scratch = false;

            //this is jump or just side hit, we give sheep to player 
            if (SheepocabraOnHeadController.Instance.CanAdd)
            {
                m_player.AddSheepocabra(scratch);
                sheepo.Hide();
            }
            else
            {
                if (SheepocabraOnHeadController.Instance.Scratche)
                {
                    sheepo.Die(scratch);
                }
            }
        }

        m_player.CollisionWith(obj.tag);
    }

    private void Player_Cyclopus(GameObject obj)
    {
        Cyclopus cyclop = obj.GetComponent<Cyclopus>();

        if (m_player.IsFly()) //player jump drop then we check head or side 
        {
            // Equal height counts as a side hit, so the player must be strictly above the cyclopus
            // to stomp it.
            if (m_player.PlayTransform.position.y <= cyclop.PlayTransform.position.y)
            {
                //this is side hit, we kill player
                m_player.DieOf(cyclop);
                cyclop.Rush();
            }
            else
            {
                // The active check guards only the stomp; a side hit kills even an inactive
                // player.
                if (m_player.gameObject.active)
                {
                    cyclop.Die(false, 1);
                    m_player.Jump(JUMP_SPEED);
                    ComboManager.GetInstance().AddPoint();
                }
            }
        }
        else
        {
            // On the ground any contact kills the player and makes the cyclopus rush.
            m_player.DieOf(cyclop);
            cyclop.Rush();
        }

        m_player.CollisionWith(obj.tag);
    }

    private void Player_Minotaurus(GameObject obj)
    {
        Minotaurus minotaurus = obj.GetComponent<Minotaurus>();

        if (m_player.IsFly()) //player jump drop then we check head or side 
        {
            // Same rules as Player_Cyclopus, except that a stomp calls DieFromPlayer.
            if (m_player.PlayTransform.position.y <= minotaurus.PlayTransform.position.y)
            {
                //this is side hit, we kill player
                m_player.DieOf(minotaurus);
                minotaurus.Rush();
            }
            else
            {
                if (m_player.gameObject.active)
                {
                    minotaurus.DieFromPlayer();
                    m_player.Jump(JUMP_SPEED);
                    ComboManager.GetInstance().AddPoint();
                }
            }
        }
        else
        {
            m_player.DieOf(minotaurus);
            minotaurus.Rush();
        }

        m_player.CollisionWith(obj.tag);
    }
    
    private void Player_Barrier(GameObject obj)
    {
        // Unlike most handlers, CollisionWith runs before DieOf here.
        m_player.CollisionWith(obj.tag);

        m_player.DieOf(obj.GetComponent<PlayObject>());
    }

    private void Player_Hole(GameObject obj)
    {
        m_player.FallInHole(true, true);
    }

    private void Player_HoleRight(bool stop)
    {
    }

    private void Player_Runner(GameObject obj, Vector3 point)
    {
        Runner runner = obj.GetComponent<Runner>();
        // A top hit needs the player's bounds center more than 0.25 above the runner's; with the
        // runner's center at 1.0 the player's must exceed 1.25.
        bool upHit = this.collider.bounds.center.y > runner.collider.bounds.center.y + 0.25f;

        if ((m_player.IsFly() == true) && upHit)
        {
            float jumpForce = PlayerCollision.JUMP_SPEED;
            // When the player is rising or falling slower than 1, the bounce grows to 20 × 1.15 =
            // 23.
            if (m_player.rigidbody.velocity.y >= -1.0f)
            {
                jumpForce *= 1.15f;
            }
            m_player.Jump(jumpForce);

            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithRunner>(1);               
            
            runner.Die();
            m_player.CollisionWith(obj.tag);
        }
        else
        {
            // Side collision is when point is ahead of the player
            if (point.x >= m_player.PlayTransform.position.x)
            {                
                m_player.DieOf(runner);
                runner.Die();
                m_player.CollisionWith(obj.tag);
            }
        }
    }

    private void Player_OvertakeRunner(GameObject obj, Vector3 point)
    {
        OvertakeRunner overRunner = obj.GetComponent<OvertakeRunner>();
        bool upHit = this.collider.bounds.center.y > overRunner.collider.bounds.center.y + 0.25f;

        //Side hit as bottom hit
        if (m_player.IsFly() && upHit)
        {
            float jumpForce = PlayerCollision.JUMP_SPEED;
            if (m_player.rigidbody.velocity.y >= -1.0f)
            {
                jumpForce *= 1.15f;
            }
            m_player.Jump(jumpForce);

            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithRunner>(1);               

            overRunner.Die();
            m_player.CollisionWith(obj.tag);
        }
        else
        {
            // Unlike the top hit, this bounce always uses plain JUMP_SPEED with no velocity bonus.
            m_player.Jump(JUMP_SPEED);
            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithRunner>(1);
            overRunner.Die();
            m_player.CollisionWith(obj.tag);
        }
    }

    private void Player_BullMan(GameObject obj, Vector3 point)
    {
        BullMan bullman = obj.GetComponent<BullMan>();

        // The lowest contact point's y is what BullMan checks to tell a top hit.
        if (m_player.IsFly() && bullman.IsUpSide(point.y))
        {
            m_player.Jump(JUMP_SPEED);
            bullman.MakeAngry();
            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithBullman>(1);

            Cmp_PlayerHeadModel.ReverseHead(0.10f, 0.25f);
        }
        else
        {
            m_player.DieOf(bullman);
            // The bullman also dies when it kills the player.
            bullman.Die();
        }

        m_player.CollisionWith(obj.tag);
    }

    private void Player_Bull_Sheepocabra()
    {
        SheepocabraOnHeadController.Instance.KillAllSheepocabras();
    }

    private void Player_Bull(GameObject obj)
    {
        // ChangeToBullRider may return null, in which case nothing is moved or hidden. Otherwise
        // the new bull keeps its x and z but takes the struck bull's height.
        PlayObject bull = m_player.ChangeToBullRider();
        if (bull != null)
        {
            Vector3 bullPos = bull.PlayTransform.position;
            bullPos.y = obj.transform.position.y;
            bull.PlayTransform.position = bullPos;
            Bull bullObj = obj.GetComponent<Bull>();
            // The struck bull is hidden only if it carries a Bull component.
            if (bullObj != null)
            {
                bullObj.Hide();
            }
        }
        m_player.CollisionWith(obj.tag);
    }

    private void Player_PowerLifter(GameObject obj)
    {
        PowerLifter powerLifter = obj.GetComponent<PowerLifter>();

        // Only a downward jump counts as a win; the powerlifter dies on both outcomes.
        if (m_player.IsJumpDown())
        {
            m_player.Jump(JUMP_SPEED);
            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);       
        }
        else
        {
            m_player.DieOf(powerLifter);
        }

        powerLifter.Die();
        m_player.CollisionWith(obj.tag);
    }

    private void Player_PowerLifterBag(GameObject obj, Vector3 point)
    {
        PowerLifterBag bag = obj.GetComponent<PowerLifterBag>();

        // A top hit while flying bounces with the stronger bag speed.
        if (m_player.IsFly() && bag.IsUpSide(point.y))
        {
            m_player.Jump(JUMP_SPEED_SHEEP_BAG);
            ComboManager.GetInstance().AddPoint();

            // The task point is counted only for a bag that has not been dropped.
            if (!bag.IsDropped)
            {
                TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);
            }
        }
        else
        {
            m_player.DieOf(bag);
        }

        // The bag bursts on both outcomes.
        bag.Bum();
        m_player.CollisionWith(obj.tag);
    }

    private void Player_PowerLifterStick(GameObject obj)
    {
        PowerLifterStick stick = obj.GetComponent<PowerLifterStick>();

        // The stick is hit on both outcomes, and only a downward jump avoids death.
        if (m_player.IsJumpDown())
        {
            m_player.Jump(JUMP_SPEED);
            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithPowerlifter>(1);    
        }
        else
        {
            m_player.DieOf(stick);
        }

        stick.Hit();
        m_player.CollisionWith(obj.tag);
    }
    
    private void Player_SheepBag(GameObject obj)
    {
        // While the static lock is set nothing happens, not even CollisionWith, and
        // OnCollisionStay retries on later steps.
        if (!SheepBag.IsLock())
        {
            SheepBag sheepBag = obj.GetComponent<SheepBag>();
            m_player.ChangeToSheepRider(sheepBag.PlayTransform.position, sheepBag.GetColliderBottom(), PlayerSheepRider.SheepTypeEnum.SHEEP);
            sheepBag.Hide();
            m_player.CollisionWith(obj.tag);
        }
    }
    
    void Player_Ropers(GameObject obj)
    {
        // Falling or being inside the land-ground timeout both count as a win against ropers.
        if (m_player.IsJumpDown() || m_player.IsLandGroundTimeout)
        {
            m_player.Jump(JUMP_SPEED);
            ComboManager.GetInstance().AddPoint();
            TaskController.Instance.AddPoint<TaskCollideWithRopers>(1);                
        }
        else
        {
            m_player.DieOf(obj.GetComponent<PlayObject>());
        }
        m_player.CollisionWith(obj.tag);
    }

    void Player_SheepRope(GameObject obj)
    {
        // Always bounces and counts toward the ropers task, with no death case.
        m_player.Jump(JUMP_SPEED);
        ComboManager.GetInstance().AddPoint();
        TaskController.Instance.AddPoint<TaskCollideWithRopers>(1);                

        m_player.CollisionWith(obj.tag);
    }

    private void Player_SheepFly(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        // Sound
        m_playerSounds.JumpOnSheepFlyGround();

        m_player.Jump(JUMP_SPEED);

        ComboManager.GetInstance().AddPoint();

        // The flying sheep becomes a bag. A null or kinematic bag gets no velocity, and the
        // assignment inside the test sets rbody only when bag is non-null.
        PlayObject bag = obj.GetComponent<SheepFly>().ConvertToSheepBagBang();

        Rigidbody rbody = null;
        if ((bag == null) || ((rbody = bag.rigidbody).isKinematic == true))
        {
            return;
        }

        float velX = PlayerVelocityInfo.Instance.GetVelocity();
        // The bag takes the player's current forward velocity and drops at 7, so it keeps pace
        // horizontally while falling.
        rbody.velocity = new Vector3(velX, -7.0f, 0.0f);
    }

    private void Player_Statue(GameObject obj)
    {
    }

    private void Player_StatueHead(GameObject obj)
    {
        // Only bounces; no combo point or task is counted.
        m_player.Jump(JUMP_SPEED);
    }

    private void Player_SheepFlyGround(GameObject obj)
    {
        SheepFly sheepfly = obj.GetComponent<SheepFly>();

        // The corpse is made before the outcome is decided and moved to the "Casper" layer
        // whichever way it ends.
        SheepCorpse sheepcorpse = sheepfly.ChangeToCorpseSheep();
        if (sheepcorpse != null)
        {
            sheepcorpse.SetLayer(LayerMask.NameToLayer("Casper"));
        }
        // Besides falling or the timeout, the player also wins when its collider center is past
        // the sheep's center in x.
        if (m_player.IsLandGroundTimeout || m_player.IsFly() || this.collider.bounds.center.x > sheepfly.collider.bounds.center.x)
        {
            m_playerSounds.JumpOnSheepFlyGround();

            m_player.Jump(JUMP_SPEED_SHEEP_ROPE);
            ComboManager.GetInstance().AddPoint();

            if (sheepcorpse != null)
            {
                // On a win the corpse is launched straight up at 12.
                sheepcorpse.SetVelocity(new Vector2(0, 12));
            }
        }
        else
        {
            m_player.DieOf(sheepfly);

            if (sheepcorpse != null)
            {
                // On death the corpse is thrown forward at 1.5 times the player's velocity and up
                // at 8, e.g. velocity 10 gives (15, 8).
                sheepcorpse.SetVelocity(new Vector2(1.5f * PlayerVelocityInfo.Instance.GetVelocity(), 8));
            }
        }        

        // Runs on both outcomes, even when no corpse was produced.
        m_player.CollisionWith(obj.tag);
    }
}
