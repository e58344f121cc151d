/*
 * Play object for a sheep thrown through the air; it tracks whether the sheep is still flying and
 * relays events to its ISheepFly listeners. Initialize puts it in the flying state on the Casper
 * layer with 2D constraints, and Free moves it to the SheepFly layer. LandGround snaps it to the
 * ground, freezes it and makes it a barrier. It ends either as a corpse or as a bag bang; a shared
 * dead flag lets the first of these win, and later calls return the earlier result.
 */
using System.Collections.Generic;
using UnityEngine;

public class SheepFly : PlayObject
{	
	/// <summary>
	/// Keeps the body moving in the x-y plane and rotating only around z.
	/// </summary>
	private const RigidbodyConstraints m_2D_Constrains = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
	private const float dustScaleFrom = 0.010f;
	private const float dustScaleTo = 0.013f;
	private const float dustScaleRange = dustScaleTo - dustScaleFrom;


	[SerializeField]
	private MeshRenderer CraterSprite;	

	private bool m_isFly;
	
	private List<ISheepFly> m_listeners;
	
	private RigidbodyConstraints m_defaultConstraints;
	
	private Cmp_SheepFlySplineGuid flyGuid;
	public Cmp_SheepFlySplineGuid FlyGuid
	{
		get
		{
			if( flyGuid == null )
			{
				flyGuid = GetComponentInChildren<Cmp_SheepFlySplineGuid>();
			}
			return flyGuid;
		}
	}
	
	private Cmp_Deactivate deactivator;
	public Cmp_Deactivate Deactivator
	{
		get
		{
			if( deactivator == null )
			{
				deactivator = GetComponentInChildren<Cmp_Deactivate>();
			}
			return deactivator;
		}
	}
	
	public Cmp_SheepFlyVisual visual;
	
	public override string GetKeyName()
	{
		return "_other/SheepFly";
	}
	
	public bool IsFly()
	{
		return m_isFly;
	}
	
	private int casperLayer;
	private int barrierLayer;
	private int sheepFlyLayer;
	private int layerDefault;
	
	private PlayObjectStorage storage;
	private GameInfo gameInfo;
	
	private float onGroundPosY;

	private SheepCorpse lastCorpse;

    private PlayObject lastSheepBagBang;
	
	private bool isInitilized;

	public override void Initialize (bool firstInit)
	{
		if( firstInit )
		{
			flyGuid = GetComponentInChildren<Cmp_SheepFlySplineGuid>();
			
			casperLayer = LayerMask.NameToLayer("Casper");
			barrierLayer = LayerMask.NameToLayer ("_obstacles/Barrier");
			sheepFlyLayer = LayerMask.NameToLayer("_other/SheepFly");
			layerDefault = LayerMask.NameToLayer("Default");
			
			storage = PlayObjectStorage.GetInstance();
			gameInfo = GameInfo.GetInstance();
			
			// Y of the capsule centre when it rests on the ground (ground height plus capsule
			// radius), cached on the first init.
			onGroundPosY = Ground.GetInstance().transform.position.y + (collider as CapsuleCollider).radius;
		}
		
		// The listener list is created only once, so listeners registered on their first
		// Initialize survive later re-initialisation of this pooled object.
		if( !isInitilized )
		{
			isInitilized = true;
			m_listeners = new List<ISheepFly>();
		}

		tag = "SheepFly";
		
		rigidbody.constraints = m_2D_Constrains;
		
		m_isFly = true;

		dead = false;
		lastCorpse = null;
        InHole = false;
		
		SetLayer( casperLayer );
		
		if( CraterSprite != null )
		{
			CraterSprite.enabled = false;
		}
	}
	
	public void LandGround()
	{
		if( !m_isFly ) return;
		
		// Contacts below the height reported by Ground are ignored, and the sheep keeps flying.
		Vector3 currentPos = PlayTransform.position;			
		if( currentPos.y < Ground.GetInstance().GetHeighGround() )
		{
			return;
		}
		
		if( CraterSprite != null )
		{
			CraterSprite.enabled = true;
		}
		
		m_isFly = false;
		
		tag = "SheepFly_Ground";
		
		SetLayer( barrierLayer );
		
		rigidbody.velocity = Vector3.zero;
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		
		// Dust spawns 0.08 below the snapped position, with a random scale between 0.010 and
		// 0.013.
		currentPos.y = onGroundPosY;
		PlayTransform.position = currentPos;
		
		currentPos.y -= 0.08f;
		Transform[] dustEffect = EffectManager.Instance.SpawDustSplash( currentPos, dustScaleFrom + dustScaleRange*UnityEngine.Random.value);
		// Drawing layers are set only when at least two dust transforms come back.
		if( dustEffect != null && dustEffect.Length > 1 )
		{
			DrawingOrder.SetLayer( dustEffect[1], 1, true );
			DrawingOrder.SetLayer( dustEffect[0], 9);
		}
		
		foreach( ISheepFly sheeper in m_listeners )
		{
			sheeper.LandGround();
		}
	}
	
	/// <summary>
	/// Counts the sheep as dead before returning it to the storage.
	/// </summary>
	public void Hide()
	{
		gameInfo.AddDeadSheep(1);
		storage.DeactivatePlayObject( this );
	}
	
	public void Free()
	{
		SetLayer( sheepFlyLayer );
		foreach( ISheepFly sheeper in m_listeners )
		{
			sheeper.Free();
		}
	}
	
	public void SetVelocity( Vector2 velocity, float angularVelocty )
	{
		rigidbody.velocity = new Vector3( velocity.x, velocity.y, 0 );
		rigidbody.angularVelocity = new Vector3( 0, 0, angularVelocty );
	}
	
	public bool InHole
	{
		get; set;
	}

	void FixedUpdate()
	{
		RaycastHit hit;
		// Casts up to 20 units straight down. InHole is set on a Hole hit and is cleared only by
		// Initialize.
		if( Physics.Raycast( PlayTransform.position, new Vector3( 0, -1, 0 ), out hit, 20f ) &&
			hit.transform.CompareTag( "Hole" ) )
		{
			InHole = true;
		}
	}
	
	public void StartFall()
	{
		foreach( ISheepFly sheeper in m_listeners )
		{
			sheeper.StartFall();
		}
	}
	
	public void AddListener( ISheepFly listener )
	{
		m_listeners.Add( listener );
	}
	
	public SheepCorpse ChangeToCorpseSheep()
	{
        // Second and later calls return the stored corpse. If the sheep ended through
        // ConvertToSheepBagBang instead, lastCorpse is still the null set by Initialize.
        if (dead || !gameObject.active)
        {
            return lastCorpse;
        }
        dead = true;

		Hide();
		
		lastCorpse = (SheepCorpse)storage.CreatePlayObjectByName( "_other/SheepCorpse", PlayTransform.position, Quaternion.identity, null, false );
		
		Vector3 velocity = rigidbody.velocity;
		
		// The corpse starts with the sheep's current x and y velocity.
		lastCorpse.Run( velocity.x, velocity.y );

		return lastCorpse;
	}

	public bool IsDead
	{
		get { return dead; }
	}

	public void SetInfoAboutSprite(int spriteIndex, int type)
	{
		visual.SetInfoAboutSprite( spriteIndex, type );
	}

    public PlayObject ConvertToSheepBagBang()
    {
        if (dead || !gameObject.active)
        {
            return lastSheepBagBang;
        }
        dead = true;

        // Unlike ChangeToCorpseSheep, this does not add a dead sheep to GameInfo.
        storage.DeactivatePlayObject( this );

        return lastSheepBagBang = storage.CreatePlayObjectByName( "_other/SheepBagBang", PlayTransform.position, Quaternion.identity, null, false );
    }
    private bool dead;
}
