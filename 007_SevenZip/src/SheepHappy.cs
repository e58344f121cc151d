/*
 * Bouncing happy sheep that keeps jumping on its own, tracks a danger count and can be collected
 * or fired. Serialized tuning values are copied into statics on each Initialize, so other code
 * reads the last initialized instance's values without needing an instance. LateUpdate drives a
 * collect cooldown, the descent clip, automatic jumps when vertical speed is near zero, and
 * deactivation once the sheep falls left of the ground's range. Movement changes go to ISheep
 * listeners, which are cleared on every Initialize.
 */
using UnityEngine;
using System.Collections.Generic;

public class SheepHappy : PlayObject
{
	[SerializeField]
	private float jumpPower = 30;
	
	[SerializeField]
	private float jumpPowerPlayer = 30;
	
	[SerializeField]
	private float additionalVelocityBegin;
	
	[SerializeField]
	private float additionalVelocityEnd = 10;
	
	[SerializeField]
	private float additionalVelocityAcceleration = 0.1f;
	
	
	private static float _jumpPowerPlayer;
	private static float _additionalVelocityBegin;
	private static float _additionalVelocityEnd;
	private static float _additionalVelocityAcceleration;
	
	public static float JumpPowerPlayer { get { return _jumpPowerPlayer; } }
	public static float AdditionalVelocityBegin { get { return _additionalVelocityBegin; } }	
	public static float AdditionalVelocityEnd { get { return _additionalVelocityEnd; } }
	/// <summary>
	/// Scaled by a multiplier from PropertiesResolverSheepRider on every read.
	/// </summary>
	public static float AdditionalVelocityAcceleration { get { return _additionalVelocityAcceleration * PropertiesResolverSheepRider.HappySheepAccelerationMultiplier ; } }
	
	
	
	private List<ISheep> m_listeners = new List<ISheep>();
	
	private AudioSource audioSource;
	
	private int _dangerCount;
	private int dangerCount
	{
		get{ return _dangerCount; }
		// Each assignment also moves the object to Ignore Raycast while the count is positive, and
		// back to _other/SheepFly otherwise.
		set
		{
			_dangerCount = value;
			gameObject.layer = LayerMask.NameToLayer( _dangerCount > 0 ? "Ignore Raycast" : "_other/SheepFly" );
		}
	}
	
	public void AddDangerous( int count = 1 )
	{
		dangerCount += count;
	}
	
	/// <summary>
	/// With dec true, the count drops by one and the result uses the value from before the drop.
	/// For example, count 1 returns true and leaves 0, while count 0 returns false and leaves -1.
	/// With dec false, the count is only read.
	/// </summary>
	public bool IsDangerous( bool dec = true )
	{
		int count;
		if( dec )
		{
			int dgrCount;
			dangerCount = (dgrCount = dangerCount) - 1;
			count = dgrCount;
		}
		else
		{
			count = dangerCount;
		}
		return count > 0;
	}
	
	private float collectCulldown = 0;
	
	/// <summary>
	/// Does nothing during the cooldown after Fire. Otherwise it clears the trigger, returns the
	/// sheep to the storage if active, and adds one happy-sheep bullet even if the sheep was
	/// already inactive.
	/// </summary>
	public void Collect()
	{
		if( collectCulldown > 0 ) return;
		
		if(rigidbody.collider.isTrigger)
			rigidbody.collider.isTrigger = false;
		
		if( gameObject.active )
		{
			PlayObjectStorage.GetInstance().DeactivatePlayObject( this );
		}
		HandBulletManager.Instance.AddBullet( HandBulletModel.BULLET_MODELS.HAPPY_SHEEP, 1 );
	}
	
	public void Fire()
	{
		// гипотетическая ошибка, может приводить к накручиванию монет за пули. (фазовый трагедиетр)
		collectCulldown = 0.15f;
		// For 0.15 seconds the collider is a trigger and Collect is refused; LateUpdate turns the
		// trigger off once the cooldown runs out.
		rigidbody.collider.isTrigger = true;
	}
	
	public override string GetKeyName()
	{
		return "_obstacles/SheepHappy";
	}
	
	private CapsuleCollider capsule;
	
	public float GetColliderBottom()
	{
		// World y of the capsule bottom: transform y plus the capsule centre's y, minus half the
		// height.
		return transform.position.y + capsule.center.y - capsule.height*0.5f;
	}
	
	[SerializeField]
	private SheepHappyVisual visual;
	
	private bool m_isFly;
	
	private Rigidbody body;
	private GameInfo gameInfo;
	private PlayObjectStorage storage;
	
	public override void Initialize (bool firstInit)
	{
		if( firstInit )
		{
			capsule = collider as CapsuleCollider;
			body = rigidbody;
			gameInfo = GameInfo.GetInstance();
			storage = PlayObjectStorage.GetInstance();
			
			// -2 marks the static sound index as not yet looked up, so the lookup happens once for
			// all instances.
			if (jumpSoundIndex == -2)
			{
				jumpSoundIndex = SoundsPlayer.Instance.GetFoldexIndex ("Hero/JumpOn/Sheep Falled");
			}
			audioSource = GetComponent<AudioSource>();
		}
		m_listeners.Clear();
		isDown = false;
		
		m_isFly = false;
		
		dangerCount = 0;
		
		_jumpPowerPlayer = jumpPowerPlayer;
		_additionalVelocityBegin = additionalVelocityBegin;
		_additionalVelocityEnd = additionalVelocityEnd;
		_additionalVelocityAcceleration = additionalVelocityAcceleration;
	}

	private static int jumpSoundIndex = -2;
	
	public void AddSheepListener( ISheep listener )
	{
		m_listeners.Add( listener );
	}
	
	public bool IsFly()
	{
		return m_isFly;
	}
	
	public void Run(float speed)
	{
		PlayObject player = gameInfo.Player;
		Vector3 velocity = body.velocity;
		velocity.x = speed;
		
		body.velocity = velocity;
		
		foreach( ISheep listenter in m_listeners )
		{
			listenter.Run();
		}
	}
	
	public void ApplySpeed( float vx, float vy )
	{
		body.velocity = new Vector3( vx, vy, 0 );
	}
	
	public void Stop()
	{
        body.velocity = Vector3.zero;	
    }
	
	public void Jump(float vy)
	{
		m_isFly = true;
		
		Vector3 velocity = body.velocity;
		velocity.y = vy;
		
		body.velocity = velocity;
		
		// Drag is removed in the air and set back to 0.07 on landing.
		body.drag = 0;
		
		foreach( ISheep listener in m_listeners )
		{
			listener.Jump();
		}
	}
	
	public void LandGround()
	{
		m_isFly = false;
		
		foreach( ISheep listener in m_listeners )
		{
			listener.LandGround();
		}

		body.drag = 0.07f;
		
		// Landing jumps again at once and runs at half the player's x speed, or at 3 without a
		// player rigidbody.
		JumpHappy( true );
		if (jumpSoundIndex != -2)
		{
			SoundsPlayer.Instance.PlayFolder (audioSource, jumpSoundIndex, QueueType.NotEnqueueForce);
		}
	}
	
	public void Ride()
	{
		foreach( ISheep listenter in m_listeners )
		{
			listenter.Ride();
		}
		
		gameInfo.AddRideSheep(1);
		storage.DeactivatePlayObject( this );
	}

	void LateUpdate()
	{
		collectCulldown -= Time.deltaTime;
		if( collectCulldown <= 0 && rigidbody.collider.isTrigger )
		{
			rigidbody.collider.isTrigger = false;
		}
		float velY = rigidbody.velocity.y;


		// isDown makes Down play once per descent; JumpHappy resets it.
		if (velY < 0 && !isDown) {
			isDown = true;
			if(visual) visual.Down();
		}

		// A vertical speed within 0.001 of zero, such as when resting on the ground, starts a new
		// jump.
		if( velY < 0.001f && velY > -0.001f )
		{
			Jump( jumpPower );
		} 

		if (rigidbody.position.x < Ground.GetInstance().GetDeactivateObjectsLeftRange ()) {
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
		}
	}

	public void JumpHappy( bool isGround = false )
	{
		if( isGround )
		{
			Jump( jumpPower );
			PlayObject player = GameInfo.GetInstance().Player;
			Run( player && player.rigidbody ? player.rigidbody.velocity.x*0.5f : 3 );
		}
		else
		{
			m_isFly = true;
			Vector3 velocity = body.velocity;
			// Caps speed at jumpPower by scaling the whole vector. For example, a speed of 60 with
			// jumpPower 30 halves each component.
			float vel = MathUtil.magnitudeFast(velocity);
			if( vel > jumpPower )
			{
				velocity *= jumpPower/vel;
				body.velocity = velocity;
			}
			foreach( ISheep listener in m_listeners )
			{
				listener.Jump();
			}
		}

		if(visual) visual.Jump();
		isDown = false;
	}

	private bool isDown;
	
}
