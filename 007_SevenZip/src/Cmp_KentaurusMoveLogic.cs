/*
 * Drives the Kentaurus every frame. While it is on the ground, it casts two short rays ahead and
 * jumps when either ray hits an obstacle layer. Once the player has become a PlayerFall, it also
 * jumps when a ray hits the dead player's layer. It then sets the run speed, using the slower
 * fakeSpeed while the player is below it and less than 3 units behind. Initialize must run with
 * firstInit true before LateUpdate, because that call fills the cached references and layer masks.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cmp_KentaurusMoveLogic : ComponentBase
{
	/// <summary>
	/// Fills the shared direction list once for all instances with two directions: straight ahead
	/// along +x, then a diagonal pointing forward and down. The static flag stops later calls from
	/// appending duplicates, which matters because RayCast reads indices 0 and 1.
	/// </summary>
	private static void BuildRays()
	{
		if (Cmp_KentaurusMoveLogic.needBuildRays)
		{
			Cmp_KentaurusMoveLogic.rayDir.Add(Vector3.right);
			Cmp_KentaurusMoveLogic.rayDir.Add(new Vector3(0.7f, -0.7f, 0f));
			Cmp_KentaurusMoveLogic.needBuildRays = false;
		}
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			Cmp_KentaurusMoveLogic.BuildRays();
			this.kent = (this.playObject as Kentaurus);
			this.selfTransform = this.kent.PlayTransform;
			this.selfRigidBody = this.kent.rigidbody;
			// Combines every obstacle layer the forward rays react to. Each name is turned into a
			// layer index and shifted into its own bit.
			this.layerMask = ((1 << LayerMask.NameToLayer("_obstacles/Barrier")) | (1 << LayerMask.NameToLayer("_obstacles/Sheep")) | (1 << LayerMask.NameToLayer("_obstacles/PowerLifter")) | (1 << LayerMask.NameToLayer("_other/SheepBag")) | (1 << LayerMask.NameToLayer("_obstacles/Ropers")) | (1 << LayerMask.NameToLayer("_obstacles/Runner")) | (1 << LayerMask.NameToLayer("_obstacles/Giant")) | (1 << LayerMask.NameToLayer("DeadBarrier")) | (1 << LayerMask.NameToLayer("Shadow")));
			this.layerMaskPlayerDead = (1 << LayerMask.NameToLayer("_persey/Player"));
			this.gameInfo = GameInfo.GetInstance();
		}
		// Runs on every Initialize, not only the first, so the cached transform follows whichever
		// player object is current.
		this.playerTrans = GameInfo.GetInstance().Player.transform;
	}

	private bool RayCast(Vector3 rayStart, float vision, int layer)
	{
		// The diagonal ray is cast only when the straight ray misses, because || short-circuits.
		return Physics.Raycast(rayStart, Cmp_KentaurusMoveLogic.rayDir[0], vision, layer) || Physics.Raycast(rayStart, Cmp_KentaurusMoveLogic.rayDir[1], vision, layer);
	}

	private void LateUpdate()
	{
		if (!this.kent.IsFly())
		{
			Vector3 position = this.selfTransform.position;
			// The ray origin sits 1.5 units ahead of the Kentaurus position and 0.5 units above
			// it.
			position.x += 1.5f;
			position.y += 0.5f;
			bool flag = this.RayCast(position, this.FORWARD_VISION, this.layerMask);
			if (!flag && this.gameInfo.Player is PlayerFall)
			{
				// The dead-player check reaches 80% of the forward range, which is 2.4 with the
				// default of 3.
				flag = this.RayCast(position, this.FORWARD_VISION * 0.8f, this.layerMaskPlayerDead);
			}
			if (flag)
			{
				this.kent.Jump(this.JUMP_SPEED);
			}
		}
		// Example: the player is below at x=10 and the Kentaurus is at x=12. Since 10+3=13 > 12,
		// fakeSpeed 11 is used instead of runSpeed 14.
		if (this.playerTrans.position.y < this.selfTransform.position.y && this.playerTrans.position.x + 3f > this.selfTransform.position.x)
		{
			this.kent.Run(this.fakeSpeed);
		}
		else
		{
			this.kent.Run(this.runSpeed);
		}
	}

	public float JUMP_SPEED = 30f;

	public float FORWARD_VISION = 3f;

	public float runSpeed = 14f;

	public float fakeSpeed = 11f;

	private int layerMask;

	private int layerMaskPlayerDead;

	private Kentaurus kent;

	private Transform selfTransform;

	private Rigidbody selfRigidBody;

	private GameInfo gameInfo;

	private Transform playerTrans;

	private static bool needBuildRays = true;

	private static List<Vector3> rayDir = new List<Vector3>();
}
