/*
 * Drives a computer runner each LateUpdate. It jumps when forward rays meet the barrier,
 * dead-barrier or shadow layers, makes a higher jump over objects tagged Hole, and feeds
 * Runner.Run an eased fake speed. When the crazy option is on and the player is near, it adds
 * extra speed and pushes the Cmp_FakeRun target ahead. A hole jump saves the fake-run target and
 * clears it. The LandGround callback, received because Initialize registers this component as a
 * listener, restores the target.
 */
using UnityEngine;

public class Cmp_RunnerMoveLogic : ComponentBase, IRunner
{

	public  const float JUMP_SPEED          = 18.0f;
		  	private const float RUN_SPEED           = 5.6f;
		  	private const float DIV_RUN_SPEED       = 1.0f / RUN_SPEED;
  		  	private const float RUN_SPEED_1_4       = 7.84f;
	public  const float FORWARD_VISION      = 2f;
	private const float FORWARD_VISION_SLOW = 0.3f;

	private int layerMask;
	private Runner              runner;
	private Transform           selfTransform;
	private Rigidbody           selfRigidBody;

	public float fakeSpeed;
	private Cmp_FakeRun fakeRun;

	private float LastTargetX = -1f;
	private bool holeHump = false;

	private static Vector3[] raysDir = null;
		/// <summary>
		/// Builds the two ray directions once, shared by all instances; the diagonal normalizes to
		/// about (0.707, -0.707, 0).
		/// </summary>
		private static void BuildRaysDir()
		{
				if (raysDir != null)
						return;

				raysDir = new Vector3[2];

				// VERY IMPORTANT NOTE!
				// raysDir[0] must be Vector3.right, raysDir[1] must Vector3.right fully combined with -Vector3.up 
				// (not like Vector3.right + Vector3.down)
				raysDir[0] = Vector3.right;
				raysDir[1] = Vector3.right - new Vector3(0f, 1f, 0f);

				raysDir[1] = MathUtil.NormalizedSafe(raysDir[1]);
		}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
				runner        = playObject as Runner;
				selfTransform = transform;
				selfRigidBody = runner.rigidbody;

				const string BARRIER_NAME = "_obstacles/Barrier";
				const string BARRIER_DEAF = "DeadBarrier";
				const string SHADOW_NAME  = "Shadow";

				// One bit per named layer, so the obstacle rays only react to these three layers.
				layerMask = (1 << LayerMask.NameToLayer(BARRIER_NAME))
				          | (1 << LayerMask.NameToLayer(BARRIER_DEAF))
						  | (1 << LayerMask.NameToLayer(SHADOW_NAME));

				BuildRaysDir();

				fakeRun = runner.GetComponent<Cmp_FakeRun>();
		}

		runner.AddListener(this);
		
		fakeSpeed = RUN_SPEED;
		LastTargetX = -1f;
		holeHump = false;
	}

	private void LateUpdate()
	{
		float valueCrazyRunnerVelocity = 0f;
		if (PropertiesResolverPlayer.ValueCrazyEnable)
		{
			PlayObject player = GameInfo.GetInstance().Player;
			float dist = Mathf.Abs(player.PlayTransform.position.x - selfTransform.position.x);
			if (dist <= PropertiesResolverPlayer.ValueCrazyRunnerDistance)
			{
				runner.Visual.SetCrazyFace(true);
				valueCrazyRunnerVelocity = PropertiesResolverPlayer.ValueCrazyRunnerVelocity;
				if (fakeRun != null)
				{
					// The push grows as the player closes in and is capped once they are within
					// 70% of the distance: at dist/Distance = 0.5 the factor is 1 - 0.7 = 0.3, at
					// 1.0 it is 0.
					fakeRun.TargetX +=
						(1f - MathUtil.Max(0.7f, dist / PropertiesResolverPlayer.ValueCrazyRunnerDistance))
						* 15f * (PropertiesResolverPlayer.ValueCrazyRunnerVelocity * Time.deltaTime);
				}
				else
				{
					Debug.Log("null");
				}
			}
		}
		else
		{
			runner.Visual.SetCrazyFace(false);
		}

		if (!runner.IsFly())
		{
				if (!runner.IsDead())
				{
						float anotherPlayerCoef  = runner.AnotherPlayer ? PlayerVelocityInfo.Instance.VelocityCoef * 1.5f + 1f : 1f;
						float forwardVisionSlow  = FORWARD_VISION_SLOW;
						float forwardVision      = FORWARD_VISION;

						float currentVelocityX   = selfRigidBody.velocity.x;
						// Look-ahead grows with speed from 0.3 to 2 units: at x velocity 2.8 it is
						// 0.3 + 1.7 × 0.5 = 1.15, then it is scaled up when AnotherPlayer is set.
						float rayDirLength = MathUtil.LerpClamp(forwardVisionSlow, forwardVision, currentVelocityX * DIV_RUN_SPEED);
						rayDirLength *= anotherPlayerCoef;

						bool isHit = Physics.Raycast(selfTransform.position + new Vector3(0f, 1f, 0f), raysDir[0], rayDirLength, layerMask);
						if (!isHit)
								isHit = Physics.Raycast(selfTransform.position + new Vector3(0f, 1f, 0f), raysDir[1], rayDirLength, layerMask);
						if (isHit)
								runner.Jump(JUMP_SPEED);

						const int RAY_LENGTH_HOLE = 20;

						const string TAG_HOLE     = "Hole";

						RaycastHit holeHit;
						// Casts straight down from 0.2 ahead with no layer mask, so any collider
						// within 20 units is checked for the Hole tag.
						isHit = Physics.Raycast(selfTransform.position + new Vector3(0.2f, 1f, 0f), new Vector3(0f, -1f, 0f), out holeHit, RAY_LENGTH_HOLE);
						if (isHit && holeHit.transform.CompareTag(TAG_HOLE))
						{
							LastTargetX = fakeRun.TargetX;
							fakeRun.TargetX = -1f;
							runner.Jump(JUMP_SPEED + 1.8f);
							holeHump = true;
						}

						// fake motion
						runner.Run((fakeSpeed = fakeSpeed + (RUN_SPEED - fakeSpeed) * Time.deltaTime * 0.25f) + valueCrazyRunnerVelocity);
				}
		}
		else
		{
				// While flying, the same easing aims at RUN_SPEED_1_4, which is 1.4 times
				// RUN_SPEED.
				runner.Run((fakeSpeed = fakeSpeed + (RUN_SPEED_1_4 - fakeSpeed) * Time.deltaTime * 0.25f) + valueCrazyRunnerVelocity);
		}

		const float DOUBLE_JUMP_ADDITIONAL_SPEED = 4f;
		if (holeHump)
		{
			// During a hole jump a second Run call this frame adds 4 on top of the speed eased
			// toward RUN_SPEED_1_4.
			runner.Run(DOUBLE_JUMP_ADDITIONAL_SPEED + (fakeSpeed = fakeSpeed + (RUN_SPEED_1_4 - fakeSpeed) * Time.deltaTime * 0.25f) + valueCrazyRunnerVelocity);
		}
	}

	public void Run()
	{

	}

	public void Jump()
	{

	}

	public void Die()
	{

	}

	public void LandGround()
	{
		// Only a landing after a hole jump restores the saved fake-run target.
		if (holeHump)
		{
			fakeRun.TargetX = LastTargetX;
			holeHump = false;
		}
	}

	public void FallOnGround()
	{

	}
}
