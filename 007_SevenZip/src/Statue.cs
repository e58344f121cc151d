/*
 * A statue whose kinematic body carries a head joined by a FixedJoint. Die makes the body fall;
 * DropTheHead detaches, throws and kills. The dead and headDropped flags limit each to once per
 * Initialize.
 */
using UnityEngine;

public class Statue : PlayObject
{
	[SerializeField] Rigidbody headBody;
	[SerializeField] Collider additionalCollider;
	[SerializeField] public Cmp_StatueSounds sounds;
	
	int liveLayer, deadLayer, deadHead;
	
	bool dead, headDropped;
	
	void SetLayer(int layerMask)
	{
		gameObject.layer = layerMask;
		headBody.gameObject.layer = layerMask;
		additionalCollider.gameObject.layer = layerMask;
	}
	
	void SetLayer(int layerMaskBody, int layerMaskHead)
	{
		gameObject.layer = layerMaskBody;
		headBody.gameObject.layer = layerMaskHead;
		additionalCollider.gameObject.layer = layerMaskBody;
	}
	
	public override void Initialize (bool firstInit = false)
	{
		if(firstInit)
		{
			liveLayer = LayerMask.NameToLayer("_obstacles/Coin");
			deadLayer = LayerMask.NameToLayer("TransparentFX");
			deadHead = LayerMask.NameToLayer("DeadBarrier");
		}
		
		// While alive, the body and extra collider sit on the dead layer and only the head is on
		// the live layer.
		SetLayer(deadLayer, liveLayer);
		rigidbody.isKinematic = true;
		
		// Shifts by the negated box collider center x; for example, center x 0.5 moves the statue
		// 0.5 left.
		transform.Translate(-(collider as BoxCollider).center.x, 0f, 0f);

		dead = headDropped = false;
	}
	
	public override void InitializeComplete ()
	{
		// The joint is added here and destroyed by DropTheHead.
		FixedJoint joint = headBody.gameObject.AddComponent<FixedJoint>();
		joint.connectedBody = rigidbody;
	}
	
	public override void Deactivate ()
	{
		// DropTheHead does nothing if the head already fell; otherwise it also kills the statue.
		// The head is then reparented under the statue.
		DropTheHead();

		headBody.transform.parent = transform;
	}	

	public override string GetKeyName()
	{
		return "_obstacles/HighScoreStatue";
	}
	
	public void Die()
	{
		if (dead)
			return;
		
		sounds.StartDie();

		dead = true;
		SetLayer(deadLayer);
		rigidbody.isKinematic = false;
		
		// The spin is -25 around z with the head on and -15 once dropped. DropTheHead sets
		// headDropped before calling Die, so it gets -15.
		rigidbody.angularVelocity = new Vector3(0, 0, (headDropped)?-15:-25);
	}
	
	public void DropTheHead(float x=1f)
	{
		if (headDropped)
			return;
	
		headDropped = true;
		
		// Removing the joint and parent lets the head move on its own.
		Destroy(headBody.GetComponent<FixedJoint>());
		headBody.transform.parent = null;
		
		if (headBody.isKinematic)
			headBody.isKinematic = false;
				
		headBody.velocity = new Vector3(10f*x, 10, 0);
		headBody.angularVelocity = new Vector3(0,0, -5f*x);
		
		Die();
		
		// This is set after Die, because Die's SetLayer moves the head to the dead layer as well.
		headBody.gameObject.layer = deadHead;
	}
}
