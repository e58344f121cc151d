using UnityEngine;

/// <summary>
/// Routes helmet collisions. Ground contact, both on entry and while it lasts, goes to the owning
/// Helmet, which passes it to its listeners. Hitting a sheep turns that sheep into a corpse, and
/// the other listed tags are ignored.
/// </summary>
public class HelmetCollision : ComponentBase {

	private Helmet helmet;
 
	public override void Initialize (bool firstInit)
	{
		helmet = playObject as Helmet;
	}

	void OnCollisionEnter (Collision collision)
	{
		GameObject collisionedGameObject = collision.gameObject;

		// Tags are checked in order and each match returns; only Ground and Sheep have effects.
		if (collisionedGameObject.CompareTag ("Ground")) {
			helmet.LandGround();
			return;
		}
		if (collisionedGameObject.CompareTag ("Runner")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("Sheep")) {
			collisionedGameObject.GetComponent<Sheep>().ChangeToCorpseSheep();
			return;
		}
		// These checks return without acting, the same as an unmatched tag.
		if (collisionedGameObject.CompareTag ("Barrier")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("BullMan")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("PowerLifter")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("PowerLifterBag")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("PowerLifterStick")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("SheepBag")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("Ropers")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("SheepRope")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("SheepFly")) {
			return;
		}
		if (collisionedGameObject.CompareTag ("SheepFly_Ground")) {
			return;
		}
	}

	void OnCollisionStay (Collision collision)
	{
		// Fires every physics step while contact lasts, which feeds the continuous dust in
		// HelmetVisual.
		if (collision.gameObject.CompareTag ("Ground")) {
			helmet.OnStayGround();
		}
	}
}
