/*
 * A pooled obstacle sheep that moves by rigidbody velocity, switches physics layers depending on
 * where the player is, and forwards run, jump, land and ride events to registered ISheep
 * listeners. Initialize resets state for reuse and empties the listener list, so listeners must
 * register again after it. Run is called with a speed; in the ride-along mode set by
 * ContinueRunWithPlayer, the sheep stays on the Casper layer for a grace period before moving to
 * the bullrider layer. Death and riding both deactivate the sheep into storage, and death also
 * spawns a SheepCorpse that carries over the velocity.
 */
using System.Collections.Generic;
using UnityEngine;

//================================================================================
public class Sheep : PlayObject
{
    //--------------------------------------------------------------------------------
    private const float INVULNERABLE_TIME = 0.0f;
    //--------------------------------------------------------------------------------
    public override string GetKeyName()
    {
        return "_obstacles/Sheep";
    }
    //--------------------------------------------------------------------------------
    public Cmp_SheepMoveLogic Logic
    {
        get { return logic; }
    }
    //--------------------------------------------------------------------------------
    public float GetColliderBottom()
    {
        // World y of the capsule's bottom: position plus center offset minus half the height.
        // Example: y 2, center.y 0.5 and height 1 give 2 + 0.5 - 0.5 = 2.
        return PlayTransform.position.y + capsule.center.y - capsule.height * 0.5f;
    }

    //--------------------------------------------------------------------------------

    private List<ISheep> m_listeners = new List<ISheep>();
    private bool m_isFly = false;

    private bool dead = false;

    private int layerCasper;
    private int layerSheep;
    private int layerBullrider;
    private Rigidbody body;
    private CapsuleCollider capsule;
    private Cmp_FakeRun fakeRun;
    private GameInfo gameInfo;
    private PlayObjectStorage storage;
    private Cmp_SheepMoveLogic logic;

    private RigidbodyConstraints constrainsSheep = RigidbodyConstraints.FreezeRotation | 
                                                   RigidbodyConstraints.FreezePositionZ;
    private RigidbodyConstraints constrainsFollowToPlayer = RigidbodyConstraints.FreezeRotation | 
                                                            RigidbodyConstraints.FreezePositionZ | 
                                                            RigidbodyConstraints.FreezePositionX;
    /// <summary>
    /// True while the sheep is ridden along with the player; Run then uses a different layer rule
    /// and only drives velocity for a Player.
    /// </summary>
    private bool continueRunWithPlayer;
    /// <summary>
    /// Set to 0.25 when ride-along starts. While it is above zero, Run keeps the Casper layer, and
    /// Run zeroes it once the player is more than 4 units higher or the sheep has landed.
    /// </summary>
    private float timeToBeCasper;

    //--------------------------------------------------------------------------------

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            // Components are cached only on first init because the storage reuses the same object.
            capsule = collider as CapsuleCollider;
            body = rigidbody;
            fakeRun = GetComponent<Cmp_FakeRun>();
            logic = GetComponentInChildren<Cmp_SheepMoveLogic>();

            layerCasper = LayerMask.NameToLayer("Casper");
            layerSheep = LayerMask.NameToLayer("_obstacles/Sheep");
            layerBullrider = LayerMask.NameToLayer("_persey/PlayerBullRider");;

            gameInfo = GameInfo.GetInstance();
            storage = PlayObjectStorage.GetInstance();
        }
        
        SetInvulnerableTime(INVULNERABLE_TIME);

        // Listeners from the previous use are dropped; each component adds itself back in its own
        // Initialize.
        m_listeners.Clear();
        dead = false;
        // Resets to free-running mode, which also puts the sheep on the Casper layer and turns
        // smart logic off.
        ContinueRunWithPlayer(false);
        body.constraints = constrainsSheep;
        body.velocity = Vector3.zero;
        // Starts as airborne; only LandGround sets it back to false.
        m_isFly = true;
    }
    
    public void ContinueRunWithPlayer(bool runWithPlayer = true)
    {
        if (runWithPlayer)
        {
            continueRunWithPlayer = true;
            body.constraints = constrainsSheep;
            timeToBeCasper = 0.25f;
            // The target speed is computed from the current position before smart logic is
            // enabled.
            logic.fakeSpeed = logic.ComputeTargetSpeed(PlayTransform.position);
            logic.EnableSmart();
        }
        else
        {
            continueRunWithPlayer = false;
            SetLayer(layerCasper);
            logic.DisableSmart();
        }
    }

    public bool IsContinueRunWithPlayer
    {
        get { return continueRunWithPlayer; }
    }

    public void AddSheepListener(ISheep listener)
    {
        m_listeners.Add(listener);
    }

    public bool IsFly()
    {
        return m_isFly;
    }

    public void Run(float speed)
    {
        PlayObject player = gameInfo.Player;
        bool playerIsPlayer = false;
        // With no player or a falling player, the sheep uses its normal layer.
        if (player != null && !(player is PlayerFall))
        {
            if (continueRunWithPlayer)
            {
                playerIsPlayer = player is Player;
                if (timeToBeCasper > 0.0f)
                {
                    SetLayer(layerCasper);
                    // The grace period ends early when the player is more than 4 units above the
                    // sheep or the sheep is grounded. The Casper layer still applies for this
                    // call, and the bullrider layer applies from the next call.
                    if (( (player.PlayTransform.position.y - PlayTransform.position.y) > 4.0f ) || m_isFly == false)
                    {
                        timeToBeCasper = 0.0f;
                    }
                }
                else
                {
                    SetLayer(layerBullrider);
                }
            }
            else if (player.PlayTransform.position.x + 18.0f < PlayTransform.position.x)
            {
                SetLayer(layerCasper);
            }
            else
            {
                SetLayer(layerSheep);
            }
        }
        else
        {
            SetLayer(layerSheep);
        }

        // In ride-along mode, velocity is set only when the player is a Player. Any other case,
        // including no player or a falling player, ends ride-along and leaves velocity unchanged
        // for that call.
        if (continueRunWithPlayer)
        {
            if (playerIsPlayer)
            {
                Vector3 v = body.velocity;
                v.x = speed;
                body.velocity = v;
            }
            else
            {
                ContinueRunWithPlayer(false);
            }

        }
        else
        {
            Vector3 v = body.velocity;
            v.x = speed;
            body.velocity = v;
        }
        // Listeners are notified on every Run call, after velocity and layer are updated.
        foreach (ISheep listener in m_listeners)
        {
            listener.Run();
        }
    }
    //--------------------------------------------------------------------------------
    public void ApplySpeed(float vx, float vy)
    {
        body.velocity = new Vector3(vx, vy, 0.0f);
    }
    //--------------------------------------------------------------------------------
    public void Stop()
    {
        body.velocity = Vector3.zero;
    }
    //--------------------------------------------------------------------------------
    public void Jump(float vy)
    {
        // Drag is cleared while airborne and restored to 0.07 by LandGround.
        m_isFly = true;
        Vector3 v = body.velocity;
        v.y = vy;
        body.velocity = v;
        body.drag = 0.0f;
        foreach (ISheep listener in m_listeners)
        {
            listener.Jump();
        }
    }
    //--------------------------------------------------------------------------------
    public SheepCorpse ChangeToCorpseSheep()
    {
        // The dead flag lets this run once per use. Later calls return null, which SheepCollision
        // checks before pushing the corpse.
        if (!dead)
        {
            dead = true;
            // Velocity is read before Hide deactivates the sheep, so the corpse continues with the
            // sheep's motion.
            Vector3 v = body.velocity;
            Hide();
            fakeRun.TargetX = -1;
            const string name = "_other/SheepCorpse";
            SheepCorpse t = (SheepCorpse)storage.CreatePlayObjectByName(name, PlayTransform.position, Quaternion.identity, null, false);
            t.Run(v.x, v.y);
            return t;
        }
        return null;
    }
    //--------------------------------------------------------------------------------
    public override void KillPlayObject()
    {
        base.KillPlayObject();
        // Turns the killed sheep into a corpse, or does nothing if it already died.
        ChangeToCorpseSheep();
    }
    //--------------------------------------------------------------------------------
    public override void Deactivate()
    {
        base.Deactivate();
        logic.DisableSmart();
    }
    //--------------------------------------------------------------------------------
    public void Hide()
    {
        // Counts the sheep as dead and returns it to storage; Ride counts it as ridden instead.
        gameInfo.AddDeadSheep(1);
        storage.DeactivatePlayObject(this);
    }
    //--------------------------------------------------------------------------------
    public void LandGround()
    {
        m_isFly = false;
        foreach (ISheep listener in m_listeners)
        {
            listener.LandGround();
        }
        body.drag = 0.07f;
    }
    //--------------------------------------------------------------------------------
    public void Ride()
    {
        // Listeners hear Ride before the sheep is counted and deactivated.
        foreach (ISheep listener in m_listeners)
        {
            listener.Ride();
        }
        gameInfo.AddRideSheep(1);
        storage.DeactivatePlayObject(this);
    }
}
//================================================================================
public class SheepModelSheme: Sheep
{
    /// <summary>
    /// Same behavior as Sheep, registered under a different storage key.
    /// </summary>
    public override string GetKeyName()
    {
        return "_obstacles/SheepXsi";
    }
}
//================================================================================
