/*
 * Makes the rider bounce on its own and lets a click send it crashing down. Landing, a collision
 * or Initialize sets needJump, and the next Update launches a jump and clears breakJump. A click
 * while more than 4 units above the ground starts a countdown and notifies the static listeners.
 * When the countdown reaches zero, a single downward push is applied and breakJump blocks further
 * clicks until the next jump. The hit delay is shared through statics, so a value written to
 * SharedHitDelayInSeconds reaches each instance on its next Initialize.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cmp_PlayerHappySheepRiderControl : Cmp_PlayerSheepRiderControl
{
    /// <summary>
    /// Per-instance countdown length, which Initialize overwrites with the shared static value.
    /// </summary>
    [SerializeField]
    private float happySheepHitDelayInSeconds;
    /// <summary>
    /// True once the downward push has been applied; only a new jump clears it, so clicks are
    /// ignored until then.
    /// </summary>
    protected bool breakJump;

    protected PlayerHappySheepRider happyRider;

    /// <summary>
    /// While positive, Update only counts this down by frame time; at zero or below, the push and
    /// click handling run.
    /// </summary>
    protected float happySheepDelayCurrent;
    /// <summary>
    /// Set once the push has been applied, so it is applied only once per countdown; a valid click
    /// clears it to re-arm.
    /// </summary>
    protected bool happySheepHitDoes;

    /// <summary>
    /// Starts true, so the first Update after Initialize jumps.
    /// </summary>
    protected bool needJump = true;

    private static float defaultHitDelayInSeconds = 0.0f;
    private static float sharedHitDelayInSeconds = 0.0f;
    public static float DefaultHitDelayInSeconds { get { return defaultHitDelayInSeconds; } }
    public static float SharedHitDelayInSeconds { get { return sharedHitDelayInSeconds; } set { sharedHitDelayInSeconds = value; } }

    private float HAPPY_SHEEP_JUMP
    {
        get { return SheepHappy.JumpPowerPlayer; }
    }

    public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);
        if (firstInit)
        {
            // Only the first Initialize captures the inspector value; later calls just copy the
            // shared value back into the field.
            defaultHitDelayInSeconds = happySheepHitDelayInSeconds; // сохраняем первоначальное значение 
            sharedHitDelayInSeconds = defaultHitDelayInSeconds; // записываем в переменную 
            happyRider = m_playerSheepRider as PlayerHappySheepRider;
        }
        needJump = true;
        happySheepHitDelayInSeconds = sharedHitDelayInSeconds; // считыаем из переменной     
    }

    public override void LandGround()
    {
        base.LandGround();

        needJump = true;
    }

    public override void CollisionWith(string tag, bool isJumpDown)
    {
        base.CollisionWith(tag, isJumpDown);

        needJump = true;
    }

    protected override void Update()
    {
        base.Update();

        if (!CanUpdate())
            return;

        if (needJump)
        {
            // Jump strength is the happy sheep's base power plus the jump bonus from the
            // properties resolver.
            m_playerSheepRider.Jump(HAPPY_SHEEP_JUMP + PropertiesResolverJump.ValuePowerTotal);
            breakJump = false;
            needJump = false;
        }

        if (happySheepDelayCurrent <= 0.0f)//  если время удара не выставлено, то  
        {
            if (!happySheepHitDoes)// если еще не били о землю
            {
                // The push is the jump power plus 10; with a power of 20, vertical velocity drops
                // by 30.
                m_playerSheepRider.rigidbody.velocity += new Vector3(0.0f, -(HAPPY_SHEEP_JUMP + 10.0f));
                breakJump = true;
                happySheepHitDoes = true;
            }
            var isMouseButtonDown = Input.GetMouseButtonDown(0);
            if (!breakJump && isMouseButtonDown)
            {
                // A click counts only when the rider is more than 4 units above the ground height.
                if (m_playerSheepRider.rigidbody.position.y - Ground.GetInstance().GetHeighGround() > 4.0f)
                {
                    // With a delay of 0.5 s and a coefficient of 2, the push comes 1 s after the
                    // click.
                    happySheepDelayCurrent = happySheepHitDelayInSeconds * PropertiesResolverSheepRider.HappySheepAccelerationCoef;
                    happySheepHitDoes = false;

                    foreach (var item in listeners)
                    {
                        item.OnFallDown();
                    }
                }
            }
        }
        else
        {
            happySheepDelayCurrent -= Time.deltaTime;
        }
    }

    /// <summary>
    /// A single list for all instances; listeners hear about the click, not the moment the push is
    /// applied.
    /// </summary>
    private static List<IListener> listeners = new List<IListener>();
    public interface IListener
    {
        void OnFallDown();
    }
    /// <summary>
    /// Adding the same listener twice leaves one entry, so it is notified once per click.
    /// </summary>
    public static void AddListener(IListener listener)
    {
        if (!listeners.Contains(listener))
        {
            listeners.Add(listener);
        }
    }
    public static void RemoveListener(IListener listener)
    {
        if (listeners.Contains(listener))
        {
            listeners.Remove(listener);
        }
    }
}
