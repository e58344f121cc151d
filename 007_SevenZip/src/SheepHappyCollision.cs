/*
 * Turns a happy sheep's contacts into SheepHappy calls. Ground lands and rebounds it, and the
 * sheep rider raises its danger count. Other happy sheep are ignored, and anything else makes it
 * bounce with capped speed.
 */
using UnityEngine;

public class SheepHappyCollision : ComponentBase
{
	private SheepHappy sheep;
	
	// Use this for initialization
	public override void Initialize (bool firstInit)
	{
		if( firstInit )
		{
			sheep = playObject as SheepHappy;
		}
	}

	private void OnCollisionEnter (Collision other)
	{
		GameObject gameObject = other.gameObject;
		if( gameObject.CompareTag( "Ground" ) )
		{
			sheep.LandGround();
		}
		else if( gameObject.CompareTag( "PlayerSheepRider" ) )
		{
			sheep.AddDangerous();
		}
		else if( !gameObject.CompareTag( "SheepHappy" ) )
		{
			sheep.JumpHappy();
		}
	}

	private void OnTriggerEnter(Collider collider)
	{
		// IsDangerous(false) reads the count without lowering it. A dangerous sheep entering the
		// basket takes on the player's x velocity.
		if( collider.gameObject.CompareTag( "SheepBasket" ) &&
			sheep.IsDangerous( false ) )
		{
			Debug.Log ("GOAL");
			Vector3 vel = rigidbody.velocity;
			vel.x = GameInfo.GetInstance().Player.rigidbody.velocity.x;
			rigidbody.velocity = vel;
		}
	}
}
