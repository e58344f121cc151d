/*
 * A bag held frozen while attached to a lifter, falling as a 2D rigid body once dropped, and
 * bursting into five sheep when Bum is called. Initialize resets the bag and drops it.
 * SetPowerLifter then re-freezes it through DisableDrop, so a spawned bag stays loose only if no
 * lifter claims it. Drop and DisableDrop switch both the constraints and the layer, which
 * IsDropped reads back, and forward to listeners such as the visual and collision components. The
 * flashed flag limits Bum to one burst until DisableDrop or Initialize clears it, and it also
 * blocks further drops.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class PowerLifterBag : PlayObject
{
    const string BAG_BANG = "Objects/PowerLifter/Bang";
	/// <summary>
	/// Leaves only x/y movement and rotation about z free.
	/// </summary>
	const RigidbodyConstraints m_2D_Constrains = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

    const float BUM_RADIUS = 0.8f;
    const float BUM_SPEED = 21.0f;

    // This defines how many sheep spawn and how are they affected directly after the explosion
    // they are calculated with this params
    // signed angle like mathematically but with axis Y and Z and instead of X and Y
    // angular velocity is similar, but anticlock wise
    static readonly float[]         SHEEP_ANGLE             = new[] {-30.0f, -20.0f, -10.0f, 30.0f, 40.0f};
    static readonly float[]         SHEEP_ANGULAR_VELOCITY  = new[] {-13.0f, -13.0f, -10.0f, 16.0f, 18.0f};
    /// <summary>
    /// Index-matched with the two arrays above: the three sheep with negative angles are lucky and
    /// the other two are not.
    /// </summary>
    static readonly bool[]          SHEEP_LUCK              = new[] {true,   true,   true,   false, false};

    /// <summary>
    /// Shared by all bags and filled once by InitSinCos.
    /// </summary>
    private static float[] sinRad, cosRad, sinSpd, cosSpd;

	readonly List<IPowerLifterBag> listeners = new List<IPowerLifterBag>();

	public Cmp_VisualBase selfVisual;

	[SerializeField]
	private float splitLine = 0.0f;
	PowerLifter powerLifter = null;
	bool flashed = false;
	Rigidbody body;
	Vector3 sphereCenter;
	float sphereRadius;
	PlayObjectStorage storage;
	int layerPowerlifterBag;
	int layerPowerlifterBagDead;

    SoundsPlayer soundsPlayer;
    AudioSource  audioSource;
    int          soundsFolder;

    static bool needBuildSinCos = true;

    /// <summary>
    /// Builds sin and cos lookup tables. Currently they are never recalculated as angles are readonly.
    /// </summary>
    private static void InitSinCos()
    {
        if (!needBuildSinCos) { return; }

        needBuildSinCos = false;
        sinRad = new float[5];
        cosRad = new float[5];
        sinSpd = new float[5];
        cosSpd = new float[5];

        // Each angle maps to -(angle + 270) degrees. Example: -30 becomes -240°, with cos -0.5 and
        // sin 0.866. That gives a spawn offset of (-0.4, 0.69) and a launch velocity of (-10.5,
        // 18.2). An angle of 30 gives the mirrored (0.4, 0.69).
        for (int i = 0; i < 5; ++i)
        {
            float rad = -(float)System.Math.PI / 180.0f * (SHEEP_ANGLE[i] + 90.0f + 180.0f);

            float cos = Mathf.Cos(rad);
            float sin = Mathf.Sin(rad);

            cosRad[i] = BUM_RADIUS * cos;
            sinRad[i] = BUM_RADIUS * sin;
            cosSpd[i] = BUM_SPEED * cos;
            sinSpd[i] = BUM_SPEED * sin;
        }
    }

    public override string GetKeyName()
    {
        return "_other/PowerLifterBag";
    }

    public override void Initialize( bool firstInit )
    {
        if (firstInit)
        {
            // Collider centre and radius are cached once for IsUpSide.
            body = this.rigidbody;
            SphereCollider sc = collider as SphereCollider;
            sphereCenter = sc.center;
            sphereRadius = sc.radius;
            layerPowerlifterBag = LayerMask.NameToLayer("_obstacles/PowerLifterBag");
            layerPowerlifterBagDead = LayerMask.NameToLayer("_obstacles/PowerLifterBag_dead");

            InitSinCos();

            soundsPlayer = SoundsPlayer.Instance;
            soundsFolder = soundsPlayer.GetFoldexIndex(BAG_BANG);
            audioSource  = ObjectsSourcesStorage.Instance.AudioSourceBagBang;
			storage = PlayObjectStorage.GetInstance();
        }
        
		splitLine = 0.0f;
		powerLifter = null;
		flashed = false;
		// Set frozen before Drop replaces the constraints with the 2D set; Drop then applies
		// velocity and spin.
		body.constraints = RigidbodyConstraints.FreezeAll;
        SetLayer( layerPowerlifterBag );

        // Side -2 gives velocity (-24, 0, 0). A following SetPowerLifter cancels this for bags
        // attached to a lifter.
        Drop( -2.0f );
    }

    public void AddListeneer( IPowerLifterBag listener )
    {
        listeners.Add( listener );
    }

    public void SetPowerLifter( PowerLifter powerLifter )
    {
        this.powerLifter = powerLifter;
        DisableDrop();
    }

	public bool IsFlashed { get { return flashed; } }

	/// <summary>
	/// flashed is set before the lifter dies. Its Die calls Drop on both bags, and this bag then
	/// ignores the drop while the other bag is flung away.
	/// </summary>
	public void Bum()
	{
		if (!flashed)
		{
			//Sound
			SoundsPlayer.Instance.PlayFolder( audioSource, soundsFolder, QueueType.NotEnqueueForce );
            flashed = true;

            Vector3 posit = PlayTransform.position;

            // A living lifter takes the Bang effects; a bag that is already loose or orphaned only
            // Explodes.
            if(powerLifter != null && powerLifter.IsAlive() )
            {
                powerLifter.Die();
            
                foreach (IPowerLifterBag listener in listeners)
                {
                    listener.Bang();
                }
            }
            else
            {
                foreach (IPowerLifterBag listener in listeners)
                {
                    listener.Explode();
                }
            }

            const float CENTER_CORRECTION = 1.0f;

            // Sheep are spread around a point one unit below the bag's position.
            posit.y -= CENTER_CORRECTION;

            #region Sheeps to destuff
            for (int i = 0; i < 5; ++i)
			{
                SheepBag bag = storage.CreatePlayObjectByName( 
                                   "_other/SheepBag", 
                                   new Vector3( posit.x + cosRad[i], posit.y + sinRad[i], posit.z ),
                                   Quaternion.identity, null ) as SheepBag;
                bag.SetLucky( SHEEP_LUCK[i] );
                bag.ApplySpeed( cosSpd[i], sinSpd[i], SHEEP_ANGULAR_VELOCITY[i] );
			}
            #endregion

			// The bag returns to storage right after the sheep spawn.
			Hide();
		}
	}

	void Hide()
	{
		storage.DeactivatePlayObject( this );
	}

	/// <summary>
	/// Zeroes motion and freezes the bag on the live layer. Listeners disable their own drop
	/// behaviour, which turns the bag collision component off.
	/// </summary>
	public void DisableDrop()
	{
		splitLine = 0.0f;
		flashed = false;

		body.velocity = Vector3.zero;
		body.angularVelocity = Vector3.zero;
		body.constraints = RigidbodyConstraints.FreezeAll;
		SetLayer( layerPowerlifterBag );

        foreach (IPowerLifterBag listener in listeners)
        {
            listener.DisableDrop();
        }
	}

	/// <summary>
	/// Side scales both launch speed and spin. Example: side 2 gives velocity 24 along +x and
	/// angular velocity -3 about z.
	/// </summary>
	public void Drop( float side )
	{
        if (flashed)
        {
            // If it is already flashed cancel dropping
            return;
        }

		body.constraints = m_2D_Constrains;
		body.velocity = new Vector3( 12.0f * side, 0.0f, 0.0f );
		body.angularVelocity = new Vector3( 0.0f, 0.0f, -1.5f * side );
		SetLayer( layerPowerlifterBagDead );

        foreach (IPowerLifterBag listener in listeners)
        {
            listener.Drop();
        }
	}

	public bool IsDropped { get { return gameObject.layer == layerPowerlifterBagDead; } }

	/// <summary>
	/// Initialize and DisableDrop reset splitLine to 0, so the threshold is the sphere centre's
	/// height. Example: bag at y 5 with centre y 0.2 makes any y above 5.2 count as upside.
	/// </summary>
	public bool IsUpSide( float y )
	{
		return y > PlayTransform.position.y + (sphereCenter.y + sphereRadius * splitLine);
	}
}
