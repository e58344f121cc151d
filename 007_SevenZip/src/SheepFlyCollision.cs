/*
 * Routes a flying sheep's collisions: ground lands it, and the player or sheep rider turns it into
 * a bag bang. A harmless happy sheep is ignored, and any other contact, including a dangerous
 * happy sheep, makes a corpse.
 */
using UnityEngine;

public class SheepFlyCollision : ComponentBase
{
	private SheepFly m_sheepFly;
	
	// Use this for initialization
	public override void Initialize (bool firstInit)
	{
		m_sheepFly = playObject as SheepFly;
	}
	
	void OnCollisionEnter( Collision other )
	{
		if( other.gameObject.CompareTag( "Ground" ) )
		{
			m_sheepFly.LandGround();
		}
		else if( other.gameObject.CompareTag( "Player" ) || other.gameObject.CompareTag( "PlayerSheepRider" ) )
		{
            m_sheepFly.ConvertToSheepBagBang();
		}
        else if (other.gameObject.CompareTag("SheepHappy") && !other.gameObject.GetComponent<SheepHappy>().IsDangerous(true) )
        {
            return;
        }
        else
        {
            m_sheepFly.ChangeToCorpseSheep();
        }
	}
}
