/*
 * Plays a short death tumble for a runner. It stays disabled until Die turns it on. For 0.3
 * seconds each Update then spins the runner around the centre of its capsule's lower hemisphere
 * while keeping the visual child upright. It then snaps to -90 degrees and reports EndDeath and
 * FallOnGround to the runner. Initialize must run first, as it caches the transforms and the pivot
 * and resets every rotation.
 */
using UnityEngine;

public class Cmp_RunnerCollisionRotation : ComponentBase, IRunner
{
	private Runner m_runner;
	private const float ANGLE              = 90f;
	private const float TIME_ROTATION      = 0.3f;
	private const float ROTATE_ANGLE_PER_SECOND = 300.0f;
	private const float DIV_90             = 1.0f / 90f;

	[SerializeField]
	private Transform m_headColliderRotation;
	private float m_currentTime = 0;
	private Vector3 m_pointRotation;
	private Cmp_RunnerVisual m_visual;
	private Transform selfTransform;
	private Transform visualTransform;
	private float visualZ;

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
				m_runner = playObject as Runner;
				m_visual = m_runner.GetComponentInChildren<Cmp_RunnerVisual>();

				selfTransform   = m_runner.PlayTransform;
				visualTransform = m_visual.transform;

				CapsuleCollider col = GetComponent<CapsuleCollider>();
				// Pivot offset from the runner's position down to the centre of the capsule's
				// lower hemisphere; for height 2 and radius 0.5 that is (0, -0.5, 0).
				m_pointRotation = new Vector3(0f, -col.height * 0.5f + col.radius, 0f);
		}
		m_currentTime = 0;

		m_runner.AddListener(this);

		selfTransform.rotation = Quaternion.identity;
		visualTransform.rotation = Quaternion.identity;
		Vector3 pos = visualTransform.localPosition;
		pos.x = pos.y = 0f;
		visualTransform.localPosition = pos;

		m_headColliderRotation.rotation = Quaternion.identity;

		// Stays off until Die, so Update does no rotation while the runner is alive.
		enabled = false;
	}

	public void Run()
	{

	}

	public void Jump()
	{

	}

	public void Die()
	{
		enabled = true;
	}

	public void LandGround()
	{

	}

	public void FallOnGround()
	{

	}

	void Update()
	{
		float angleSum = ROTATE_ANGLE_PER_SECOND * Time.deltaTime;
		m_headColliderRotation.rotation = Quaternion2DHelper.RotationWithDegrees(-angleSum);
		selfTransform.RotateAround(selfTransform.position + m_pointRotation, Vector3.forward, -angleSum);
		// At 300 degrees per second the 0.3 s limit adds up to about 90 degrees, so the snap to
		// -ANGLE below is only a small correction.
		m_currentTime += Time.deltaTime;

		if (m_currentTime >= TIME_ROTATION)
		{
				selfTransform.rotation = Quaternion2DHelper.RotationWithDegrees(-ANGLE);
				m_runner.EndDeath();
				m_runner.FallOnGround();
				enabled = false;
		}

		visualTransform.rotation = Quaternion.identity;
		// The visual keeps no world rotation and is shifted along x in proportion to its local z
		// angle divided by 90.
		visualTransform.localPosition = new Vector3(0.3434849f * (visualTransform.localRotation.eulerAngles.z * DIV_90), 0f, visualTransform.localPosition.z);
	}
}
