/*
 * Reacts to stick collisions. The first contact of a life kills the lifter through the stick. The
 * first contact with a PlayerBullRider moves the stick to the dead-barrier layer, pushes it along
 * +x and doubles its collider height from 0.14 to 0.28.
 */
using UnityEngine;

public class PowerLifterStickCollision : ComponentBase
{
	bool hitDone = false;
	bool hitBull = false;
	BoxCollider box;
	Rigidbody selfRigidBody;

	Vector3 sizeSlim;
	Vector3 sizeFat;
	int layerDeadBarrier;

	PowerLifterStick stick;

	public override void Initialize( bool firstInit )
	{
		if (firstInit)
		{
			stick = playObject as PowerLifterStick;

			selfRigidBody = rigidbody;

			box = collider as BoxCollider;
			// Only the height is overridden; x and z keep the collider's size on first init.
			sizeSlim = box.size;
			sizeSlim.y = 0.14f;
			sizeFat = sizeSlim;
			sizeFat.y = 0.28f;

			layerDeadBarrier = LayerMask.NameToLayer( "DeadBarrier" );
		}

		// Each life resets both one-shot flags and the slim collider.
		hitDone = false;
		hitBull = false;
		box.size = sizeSlim;
	}

	void OnCollisionEnter( Collision collision )
	{
		if (!hitDone)
		{
			stick.Hit();
			hitDone = true;
		}

		if (!hitBull)
		{
			if (collision.gameObject.GetComponent<PlayerBullRider>() != null)
			{
				hitBull = true;
				playObject.SetLayer( layerDeadBarrier );
				selfRigidBody.AddForce( new Vector3( 30.0f, 0.0f, 0.0f ) );
				box.size = sizeFat;
			}
		}
	}
}
