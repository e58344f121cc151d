/*
 * Animates a bonus sprite through its states. On the first Initialize it caches the sprite, wings
 * and a converted screen target, then resets the fly-out and bob state. Each OnUpdate eases
 * CurrScreenPos toward the normal or alternate target, then by bonus.State runs the delayed
 * fly-out (a parabola that ends in DestroyThis) or the flight to the screen corner, and always
 * bobs the sprite with a swinging Verlet weight. Initialize must run before OnUpdate or
 * LateUpdate, since it sets bonus, self and spriteSelf.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Implementation of visual component for Bonus
/// </summary>
public class Cmp_BonusVisual : Cmp_VisualBase, IBonus {

	/// <summary>
	/// Total time of the fly to the screen position in state Activated
	/// </summary>
	private float totalTime = 0.5f;
    /// <summary>
    /// Flag to determine, whether the fly to the screen position uses spherical interpolation
    /// </summary>
    [SerializeField]
    bool SphericalFlyStyle = false;
    /// <summary>
	/// Screen position
	/// </summary>
	[SerializeField]
	protected Vector2 screenPosition = new Vector2( 0.95f, 0.05f );
	/// <summary>
	/// Screen position
	/// </summary>
	public Vector2 ScreenPosition { get { return screenPosition; } set { screenPosition = value; } }

    /// <summary>
    /// Set only on first init: x is 5 units left of the converted screenPosition.x and y is fixed
    /// at 3.5; it is the target while IsAlterScreenPos is true.
    /// </summary>
    Vector2 screenAlterPosition;
    bool IsAlterScreenPos;
	/// <summary>
	/// Screen position
	/// </summary>
	protected Vector2 CurrScreenPos;

	/// <summary>
	/// Current screen position for move from can to can
	/// </summary>
	public Vector2 CurrentScreenPosition { get { return CurrScreenPos; } set { CurrScreenPos = value; } }

	private Vector2 startPosition;
	private Vector3 normalScale;
	private Vector3 oldSpritePos;

	/// <summary>
	/// Fly-out progress from 0 to 1; OnDeactivate sets it to 0 and AnimateDeactivated destroys the
	/// bonus when it reaches 1.
	/// </summary>
	private float w = 1f;
	private Vector3 oldPos, newPos;

	/// <summary>
	/// time counts from 0 up to totalTime in AnimateActivated and is reset by ActivateBonus.
	/// </summary>
	private float time = 0, startTime;
	private float step = 0;

	private float spriteRotationAngle = 0f;
	private float spriteAnimation;
	private float spriteAnimationDelta;
    /// <summary>
    /// Reloaded from the bonus on every Initialize and counted down in FlyOut before the fly-out
    /// starts moving.
    /// </summary>
    private float timeBeforeDeavtivateAnimation = 0.0f;

    private float spriteTransformWeight = 1.0f;

    /// <summary>
	/// Collected time
	/// </summary>
	protected float collectedTime = 0f;

	private exSprite sprite;
	private Transform self, spriteSelf;
	private List<BonusWing> wings;
	private Bonus bonus;
	/// <summary>
	/// Current and previous positions of the pendulum weight; their difference is its implicit
	/// Verlet velocity.
	/// </summary>
	private Vector2 weightPos, weightOld;
	private bool weightLocal = false;

	/// <summary>
	/// Initialize components
	/// </summary>
	public override void Initialize(bool firstInit = false) {
		base.Initialize(firstInit);
		bonus = playObject as Bonus;
		bonus.AddListener(this);

		timeBeforeDeavtivateAnimation = bonus.TimeBeforeDeavtivateAnimation;
        
		// The conversion below changes screenPosition in place, so it is guarded to run once; a
		// second run would shift x again.
		if (firstInit) {
			sprite = transform.GetChild(0).GetComponent<exSprite>();
			self = transform;
			spriteSelf = sprite.transform;
			wings = new List<BonusWing>( );
			for( int i = 0; i < self.GetChildCount(); i++ ) {
				BonusWing wing = self.GetChild( i ).GetComponent<BonusWing>( );
				if( wing != null ) {
					wings.Add( wing );
				}
			}

			//convert element x screen position in 2d space coordinate to 3d space, acc tag UI_Camera
			Camera cam = GameObject.FindGameObjectWithTag("UI_Camera").camera;
			// orthographicSize times aspect is half the view width. Example: size 5 and aspect 1.6
			// give 8, so x 0.95 becomes -7.05. y is not converted.
			this.screenPosition.x = this.screenPosition.x - cam.orthographicSize * cam.aspect;
            this.screenAlterPosition.x = this.screenPosition.x - 5.0f;
            this.screenAlterPosition.y = 3.5f;
		}
		//setup default scales
		spriteSelf.localScale = normalScale = Vector3.one;
        IsAlterScreenPos = false;
		this.CurrScreenPos = this.screenPosition;
		//reset states
		OnDeactivate( );

		AnimationReset( );

		// The weight starts 2 units below the sprite with equal old and new positions, so it has
		// zero velocity.
		weightOld = weightPos = spriteSelf.position + new Vector3( 0, -2 );
		weightLocal = false;
	}

    public void AlternatePos()
    {
        this.IsAlterScreenPos = true;
    }

    public void NormalPos()
    {
        this.IsAlterScreenPos = false;
    }

	/// <summary>
	/// When Bonus state become Activated
	/// </summary>
	public void ActivateBonus( ) {
		// The Transform.parent setter keeps the world position, so startPosition is the same point
		// expressed in camera space.
		self.parent = Camera.mainCamera.transform;
		startPosition = self.localPosition;
		time = 0f;
		collectedTime = Time.time;
	}

	/// <summary>
	/// /When Bonus state become FlyOut
	/// </summary>
	public void OnDeactivate( ) {
		oldPos = self.localPosition;
		// The target is 50 units to the right at height 4. step makes the fly-out speed three
		// times the player velocity: over a distance of 50 at velocity 10, step is 0.6 and the
		// flight takes about 1.7 s.
		newPos = new Vector3( oldPos.x + 50, 4, oldPos.z );
		w = 0f;
		step = PlayerVelocityInfo.Instance.GetVelocity() * 3 / MathUtil.Distance(oldPos, newPos);
	}

	public void Pulse( ) {
		// Scales x and y by 1.2 and keeps z at 1; the scale eases back in AnimateActivated.
		Vector3 scale = normalScale * 1.2f;
		scale.z = 1f;
		if( spriteSelf != null ) {
			spriteSelf.localScale = scale;
		}
	}

	public void SetNormalScale( ) {
		spriteSelf.localScale = normalScale;
	}


	/// <summary>
	/// Update state for Bonus
	/// Call tweening when Activate Bonus and when Deactivate
	/// </summary>
	public virtual void OnUpdate() {
        if (this.IsAlterScreenPos)
        {
            // Exponential easing: each frame closes 5 * dt of the remaining gap, about 10% at dt
            // 0.02.
            CurrScreenPos += (this.screenAlterPosition - CurrScreenPos) * Time.smoothDeltaTime * 5.0f;

        }
        else
        {
            Vector2 deltaPosition = (screenPosition - CurrScreenPos) * Time.smoothDeltaTime * 5.0f;
            var player = GameInfo.GetInstance().Player;
            if (this is Cmp_BonusShieldVisual)
            {
                if (player is Player || player is PlayerSheepRider)
                {
                    // For a shield with Player or PlayerSheepRider, a step longer than 15 snaps
                    // straight to the target.
                    if (MathUtil.magnitudeFast(deltaPosition) > 15.0f)
                        deltaPosition = screenPosition - CurrScreenPos;
                }
            }

            CurrScreenPos += deltaPosition;
        }

		// Other states only get the bob animation below.
		switch( bonus.State ) {
		case Bonus.States.FlyOut:
            if (this.timeBeforeDeavtivateAnimation > 0.0f) {
                this.timeBeforeDeavtivateAnimation -= Time.smoothDeltaTime;
            } else {
                AnimateDeactivated();
            }
			break;
		case Bonus.States.Activated:
			AnimateActivated( );
			break;
		}

		AnimateSprite( );
	}

	private void LateUpdate() {
		// Sets the collider center's local z to minus the bonus's world z; any collider that is
		// not a capsule is cast as a BoxCollider.
		Collider coll = spriteSelf.collider;
		if (coll is CapsuleCollider) {
			Vector3 center = (coll as CapsuleCollider).center;
			center.z = - transform.position.z;
			(coll as CapsuleCollider).center = center;
		} else {
			Vector3 center = (coll as BoxCollider).center;
			center.z = - transform.position.z;
			(coll as BoxCollider).center = center;
		}
	}

	private void AnimationReset() {
		// Gives each bonus its own bob phase, bob speed and direction, and starting spin.
		spriteAnimation = UnityEngine.Random.Range (-90.0f, 90.0f);
		spriteAnimationDelta = UnityEngine.Random.Range (-1.0f, 1.0f);
		spriteRotationAngle = UnityEngine.Random.Range (-180.0f, 180.0f);
	}

	const float weightLen = 2f;

	private float AnimateWeight(Vector3 spriteLocal) {
		// Verlet
		Vector2 old = weightPos;
		// Verlet step: new = pos + (pos - old) minus 0.025 on y for gravity. The lines below pin
		// the weight at weightLen from the center and never above it.
		weightPos += weightPos - weightOld - new Vector2(0, 0.025f);
		weightOld = old;
		Vector2 center = weightLocal ? spriteLocal : spriteSelf.position;
		Vector2 dir = weightPos - center;
		dir = MathUtil.NormalizedSafe(dir);
		weightPos = center + dir * weightLen;
		weightPos.y = MathUtil.Min(weightPos.y, center.y);
		// Example: the weight straight below gives dir (0,-1), atan2 -π/2, plus π/2 = 0, so no
		// tilt.
		return Mathf.Atan2(dir.y, dir.x) + Mathf.PI/2;
	}

	protected void Hit() {
		Vector2 center = spriteSelf.position;
		// Puts old x 5 units to the other side, so the next step kicks the weight 5 units further
		// away from the center.
		weightOld.x = weightPos.x + (weightPos.x < center.x ? 5 : - 5);
	}

	/// <summary>
	/// Animate sprite ( like fly slow in state Normal )
	/// </summary>
	private void AnimateSprite( ) {
		if( Time.timeScale == 0 ) return;
		// The phase moves at 70 * delta degrees per second and reverses when it passes ±90.
		spriteAnimation += Time.smoothDeltaTime * 70f * spriteAnimationDelta;
		if( spriteAnimationDelta > 0f ) {
			if( spriteAnimation > 90.0f ) {
				spriteAnimationDelta = -spriteAnimationDelta;
			}
		} else {
			if( spriteAnimation < -90 ) {
				spriteAnimationDelta = -spriteAnimationDelta;
			}
		}
		float xPos = MathUtil.Lerp (oldSpritePos.x, this.self.localPosition.x+ spriteSelf.localPosition.x, 0.5f); 

		// The unit up vector, spun at 160 degrees per second, is scaled by sin(phase) * 0.5,
		// giving an offset of up to 0.5 units.
		Vector3 dir =
			Matrix4x4.TRS( Vector3.zero, Quaternion2DHelper.RotationWithDegrees( spriteRotationAngle += Time.fixedDeltaTime * Time.timeScale * 160f ), Vector3.one )
				.MultiplyVector( new Vector3( 0, 1, 0 ) ) *
				Mathf.Sin( spriteAnimation / 180 * Mathf.PI ) * 0.5f;

        dir *= this.spriteTransformWeight;
		spriteSelf.localPosition = dir;

		// Verlet
		float angle = AnimateWeight(dir);

		// Turns part way toward the pendulum angle at 5 * dt per frame, then keeps 90% of that
		// rotation from identity.
		Quaternion smoothRot = MathUtil.Lerp( Quaternion.identity, MathUtil.Lerp (spriteSelf.localRotation, Quaternion2DHelper.RotationWithRadians (angle), Time.smoothDeltaTime * 5f * this.spriteTransformWeight), 0.9f);
		spriteSelf.localRotation = smoothRot;
		
		oldSpritePos = dir;
	}

	private void AnimateDeactivated( ) {
		if (Time.timeScale == 0)
			return;
		if (this.w < 1f) {
			// Moves along a straight line from oldPos to newPos, then drops by the square root of
			// the horizontal distance: 5 units at 25 across, about 7.07 at 50.
			this.self.localPosition = MathUtil.Lerp (this.oldPos, this.newPos, this.w = MathUtil.Min (1f, this.w + step * Time.smoothDeltaTime));
			//parabole
			this.self.localPosition += new Vector3 (0, -Mathf.Pow (MathUtil.Abs (this.self.localPosition.x - this.oldPos.x), 0.5f), 0);
			if( this.w >= 1f ) {
				this.bonus.DestroyThis( );
			}
		}
	}

	private void AnimateActivated( ) {
		if (Time.timeScale == 0)
			return;
		// Runs from 0 to 1 over totalTime; time advances only after the position is set, so the
		// first frame stays at startPosition.
		float kt = time / totalTime;

		float z = this.self.localPosition.z;
        if (this.SphericalFlyStyle)
        {
            this.self.localPosition = Vector3.Slerp(new Vector3(this.startPosition.x, this.startPosition.y, z),
                new Vector3(this.CurrScreenPos.x, this.CurrScreenPos.y, z),
                kt);
        }
        else
        {
            this.self.localPosition =
    MathUtil.Lerp(new Vector3(this.startPosition.x, this.startPosition.y, z),
        new Vector3(this.CurrScreenPos.x, this.CurrScreenPos.y, z),
        kt);
        }
		kt = 1 - kt * kt * kt;
		// Dividing by timeScale keeps the flight length in unscaled time.
		time = MathUtil.Min (this.totalTime, time + Time.smoothDeltaTime / Time.timeScale );

		// Eases the scale back toward normal, for example after Pulse, while z is held at 1.
		spriteSelf.localScale = Vector3.Slerp( spriteSelf.localScale, normalScale, Time.smoothDeltaTime / Time.timeScale );
		var scale = spriteSelf.localScale;
		scale.z = 1;
		spriteSelf.localScale = scale;
	}//AnimateActivated
}//Cmp_BonusVisual
