/*
 * Reports every contact of a rope sheep to its Ropers, except ground and happy sheep that are not
 * dangerous.
 */
using UnityEngine;

public class SheepRopeCollision : ComponentBase
{
	private SheepRope m_sheepRope;
	
	// Use this for initialization
	public override void Initialize(bool firstInit)
	{
		m_sheepRope = playObject as SheepRope;
	}
	
	void OnCollisionEnter( Collision other )
	{
		GameObject gameObject = other.gameObject;
		if( gameObject.CompareTag( "Ground" ) )
		{
			return;
		}

		if (gameObject.CompareTag ("SheepHappy")) {
			SheepHappy sheepHappy = gameObject.GetComponent<SheepHappy>();
			// This IsDangerous call also lowers the happy sheep's danger count by one.
			if (!sheepHappy.IsDangerous()) {
				return;
			}
		}

		m_sheepRope.GetRopers().Hit( playObject );
	}
}
