/*
 * Leaves a trail of particle bursts behind a moving object. After Play, each time the object has
 * moved farther than distance in the XY plane, it emits count particles at the last stored
 * position and stores the new one.
 */
using UnityEngine;

public class ParticlePerDistance : MonoBehaviour
{
	[SerializeField]
	private ParticleSystem particleEffect;

	[SerializeField]
	private float distance;

	private float sqrtDistance;

	[SerializeField]
	private int count;

	[SerializeField]
	private bool ZLocal;

	[SerializeField]
	private float Z;

	private Transform selfTransform;

	private Vector2 prevPosition;

	public bool isPlayng { get; private set; }

	private void Awake()
	{
		selfTransform = base.transform;
		// Holds the squared distance so the check can compare squared magnitudes. Distance 0.5
		// gives 0.25, so a 0.6 step (0.36) triggers a burst.
		sqrtDistance = distance * distance;
	}

	public void Play()
	{
		isPlayng = true;
		// Play must be called to set the starting point.
		prevPosition = selfTransform.position;
	}

	public void Stop()
	{
		isPlayng = false;
	}

	private void Update()
	{
		// Nothing is emitted while the game is paused with timeScale 0.
		if (isPlayng && Time.timeScale != 0f)
		{
			Vector2 vector = selfTransform.position;
			if ((prevPosition - vector).sqrMagnitude > sqrtDistance)
			{
				// The burst uses the fixed Z unless ZLocal is set, in which case it takes the
				// object's current z.
				float num = Z;
				if (ZLocal)
				{
					num = selfTransform.position.z;
				}
				ParticleEffectManager.EmitParticle(particleEffect, count, new Vector3(prevPosition.x, prevPosition.y, num));
				prevPosition = vector;
			}
		}
	}
}
