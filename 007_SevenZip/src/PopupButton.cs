/*
 * Gives buttons press feedback: Down and Up change a target scale and Update eases the transform
 * toward it with a damped spring, while IsPointOnButton and IsScreenPointOnButton hit-test a
 * rectangle around the position.
 */
using UnityEngine;

public class PopupButton : MonoBehaviour {

	[SerializeField]
	protected Vector2 boundSize;
	
	[SerializeField]
	protected Vector2 boundOffset;

	
	/// <summary>
	/// 0 when released, 1 when pressed; Down and Up return early when already in their state.
	/// </summary>
	protected int state;
	
	private float defaultScale = 1;
	public Vector2 BoundSize{
		get{return this.boundSize;}
		set{this.boundSize = value;}
	}


	public float DefaultScale{
		get{
			return defaultScale;
		}
		set{
			defaultScale = value;

			// Changing the default also retargets the animation, so the button eases to the new
			// size.
			targetScale = defaultScale;
		}
	}

	protected float scaleVelocity = 0;
	protected float targetScale = 1;
	protected float currentScale = 1;
	
	public virtual void Down()
	{
		if ( state == 1 )
			return;
		
		state = 1;

		// A pressed button grows 0.2 over its default, e.g. from 1 to 1.2.
		targetScale = defaultScale + 0.2f;
	}
	
	public virtual void Up()
	{
		if ( state == 0 )
			return;
		
		state = 0;

		targetScale = defaultScale;
	}
	
	/// <summary>
	/// Snaps to the default size at once and stops any motion.
	/// </summary>
	protected void ResetScaleValues()
	{
		targetScale = DefaultScale;
		currentScale = DefaultScale;
		scaleVelocity= 0;
		transform.localScale = new Vector3( DefaultScale, DefaultScale, 1 );
	}
	
	public virtual void Click()
	{
		
	}
	
	public bool IsScreenPointOnButton( Vector3 screenPosition )
	{
		// Converts through the UIComponentCamera camera before the world-space test.
		return IsPointOnButton( UIComponentCamera.Camera.ScreenToWorldPoint( screenPosition ) );
	}
	
	public bool IsPointOnButton( Vector3 pointInWorld )
	{
		// boundSize holds half-extents with signs ignored; points on the edges count as inside.
		Vector3 center = transform.position + new Vector3(boundOffset.x, boundOffset.y);
        Vector3 size = new Vector3(MathUtil.Abs(boundSize.x), MathUtil.Abs(boundSize.y));

        return (pointInWorld.x >= center.x - size.x && pointInWorld.x <= center.x + size.x && pointInWorld.y >= center.y - size.y && pointInWorld.y <= center.y + size.y);
	}
	
	virtual protected void Update()
	{
		// Same spring as popups but keeping 85% of the velocity each frame, so it oscillates
		// longer.
		scaleVelocity += ( targetScale - currentScale ) * 0.1f;
		scaleVelocity *= 0.85f;
		currentScale += scaleVelocity;
		
		transform.localScale = new Vector3( currentScale, currentScale, 1 );
	}
}
