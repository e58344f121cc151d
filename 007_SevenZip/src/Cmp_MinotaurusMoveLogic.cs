/*
 * Each LateUpdate asks the Minotaurus to run at RUN_SPEED, and Minotaurus.Run decides the final
 * velocity and layer. Initialize with firstInit true must run first so the cast Minotaurus
 * reference exists.
 */
using UnityEngine;

public class Cmp_MinotaurusMoveLogic : ComponentBase
{
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			this.minotaurus = (this.playObject as Minotaurus);
			this.selfTransform = base.transform;
			this.selfRigidBody = this.minotaurus.rigidbody;
		}
	}

	private void LateUpdate()
	{
		this.minotaurus.Run(this.RUN_SPEED);
	}

	public float RUN_SPEED = 9f;

	private Minotaurus minotaurus;

	private Transform selfTransform;

	private Rigidbody selfRigidBody;
}
