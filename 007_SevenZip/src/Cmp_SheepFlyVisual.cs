/*
 * Animates a flying sheep's sprite in response to SheepFly events and registers itself as a
 * listener on the first Initialize. While the sheep is free, it switches between rising and
 * falling clips. On landing, it picks a fall clip from the body's rotation, gives the jelly an
 * impulse and stops the particle trail. SetInfoAboutSprite chooses the sprite and which rising
 * clip Update uses.
 */
using UnityEngine;

public class Cmp_SheepFlyVisual : Cmp_VisualBase, ISheepFly
{
	private const float DEFAULT_SCALE = 0.013f;
	private const float DEFAULT_SCALE_GROUND = 0.014f;
	
	private const string ANIM_FLY_DEFAULT = "anim_sheep_rope";
	private const string ANIM_FLY_UP = "anim_sheep_rope_fly_1";
	private const string ANIM_FLY_UP_1 = "anim_sheep_rope_fly_1_1";
	private const string ANIM_FLY_UP_2 = "anim_sheep_rope_fly_1_2";
	private const string ANIM_FLY_DOWN = "anim_sheep_rope_fly_2";
	
	private const string ANIM_FALL_1 = "anim_sheep_rope_fall_1";
	private const string ANIM_FALL_2 = "anim_sheep_rope_fall_2";
	private const string ANIM_FALL_3 = "anim_sheep_rope_fall_3";
	private const string ANIM_FALL_4 = "anim_sheep_rope_fall_4";
	
	private const float EPSILON_VELOCITY_Y = 0.75f;
	
	
	[SerializeField]
	private Cmp_JellyController jelly;
	
	private SheepFly m_sheepFly;
	
	private exSpriteAnimation m_animation;
	private exSprite m_sprite;
	private exAtlas atlas;
	public bool m_isFree;
	
	private ParticlePerDistance pEff;
	
	private Cmp_SheepFlySplineGuid sheepSpline;
	private Transform playTransform;
	private Rigidbody playRigidBody;
	
	private string animationFlyName;
	
	private int type;
	
	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		
		if( firstInit )
		{
			m_sheepFly = playObject as SheepFly;
			m_animation = GetComponent<exSpriteAnimation>();
			m_sprite = GetComponent<exSprite>();
			m_sheepFly.AddListener( this );
			playTransform = m_sheepFly.PlayTransform;
			playRigidBody = m_sheepFly.rigidbody;
			
			sheepSpline = m_sheepFly.FlyGuid;
			
			pEff = GetComponent<ParticlePerDistance>();
			
			atlas = m_sprite.atlas;
		}
		m_isFree = false;
		
		// Every Initialize restores the flight scale and upright rotation; LandGround switches to
		// the larger ground scale.
		m_sprite.scale = new Vector2(DEFAULT_SCALE, DEFAULT_SCALE);
		playTransform.rotation = Quaternion.identity;
		
		if(!QualityEnabler.EnableParticles)
		{
			pEff.enabled = false;
		}
		else
		{
			pEff.Play();
		}
		
	}
	
	/// <summary>
	/// While free, plays the rising clip when moving up and ANIM_FLY_DOWN when moving down. A
	/// vertical velocity of exactly zero leaves the current clip running, and the IsPlaying checks
	/// keep a clip from restarting each frame.
	/// </summary>
	void Update()
	{
		if( m_isFree )
		{
			float vel_y = playRigidBody.velocity.y;
			if( vel_y > 0 )
			{
				if( !m_animation.IsPlaying( animationFlyName ) )
				{
					m_animation.Play( animationFlyName );
				}
			}
			else if( vel_y < 0 )
			{
				if( !m_animation.IsPlaying( ANIM_FLY_DOWN ) )
				{
					m_animation.Play( ANIM_FLY_DOWN );
				}
			}
		}
	}
	
	public void Free()
	{
		m_isFree = true;
	}
	
	public void LandGround()
	{
		float rotaionDegrees = Quaternion2DHelper.DegreesFromRotation( playTransform.rotation );
		m_sprite.scale = new Vector2(DEFAULT_SCALE_GROUND, DEFAULT_SCALE_GROUND);
		
		m_isFree = false;
		
		// Buckets the rotation into quarters centred on 0, 90, 180 and 270 degrees. Anything at or
		// below 45, negative values included, gives ANIM_FALL_1, and values above 360 play no fall
		// clip.
		if( rotaionDegrees <= 45 )
		{
			m_animation.Play( ANIM_FALL_1 );
		}
		else if( rotaionDegrees <= 135 )
		{
			m_animation.Play( ANIM_FALL_4 );
		}
		else if( rotaionDegrees <= 225 )
		{
			m_animation.Play( ANIM_FALL_3 );
		}
		else if( rotaionDegrees <= 315 )
		{
			m_animation.Play( ANIM_FALL_2 );
		}
		else if( rotaionDegrees <= 360 )
		{
			m_animation.Play( ANIM_FALL_1 );
		}

		jelly.Impulse(15.0f);
		
		// The scale was just set to the positive ground value, so this always resets the rotation
		// to 0 degrees.
		playTransform.rotation = Quaternion2DHelper.RotationWithDegrees( m_sprite.scale.x > 0 ? 0 : 180.0f );
		
		pEff.Stop();
	}
	
	public void StartFall()
	{
		pEff.Play();
	}
	
	/// <summary>
	/// Particles are stopped before the base deactivation runs.
	/// </summary>
	public override void Deactivate()
	{
		pEff.Stop();
		base.Deactivate();
	}

	public void SetInfoAboutSprite(int spriteIndex, int type)
	{
		
		m_animation.Stop();
		m_sprite.SetSprite(atlas, spriteIndex);
		this.type = type;
		// Type 0 selects ANIM_FLY_UP, 1 selects ANIM_FLY_UP_1, and any other value selects
		// ANIM_FLY_UP_2.
		animationFlyName = type == 0 ? ANIM_FLY_UP : type == 1 ? ANIM_FLY_UP_1 : ANIM_FLY_UP_2;
		
		
	}
}
