using UnityEngine;

/// <summary>
/// Spawns dust effects for a helmet as one of its listeners: a splash on landing and, while it
/// rests on the ground, dust clouds whose spacing and size depend on horizontal speed.
/// </summary>
public class HelmetVisual : Cmp_VisualBase, IHelmet {
	const float DUST_TIME = 0.09f;
	const float DEFAULT_SPEED = 10f;

	Helmet helmet;

	float time = 0;
	float splashTime = 0;

	Rigidbody body;

	public override void Initialize(bool firstInit)
	{
		base.Initialize (firstInit);
		helmet = playObject as Helmet;
		helmet.AddListener (this);
		selfTransform = transform;
		time = 0;
		body = playObject.rigidbody;
		splashTime = Time.time;
	}

	public void LandGround ()
	{
		// A splash needs more than 0.09 s since the last one and an upward parent velocity above
		// 1.5.
		if (splashTime + DUST_TIME < Time.time)
		if (transform.parent.rigidbody.velocity.y > 1.5f)
		{
			Vector3 position  = selfTransform.position;
			position.y -= 0.06f;
			EffectManager.Instance.SpawDustSplash (position, 0.009f, null, true);
			splashTime = Time.time;
		}
	}

	public void OnStayGround ()
	{
		float absSpeed = MathUtil.Abs(body.velocity.x);
		float place = 0;
		if (absSpeed > DEFAULT_SPEED)
		{
			place = 1;
		}
		else
		{
			place = absSpeed / DEFAULT_SPEED;
		}
		// Example: speed 5 gives place 0.5 and a gap of 0.09/0.525 ≈ 0.17 s; at rest it is
		// 0.09/0.025 = 3.6 s; at 10 or more about 0.088 s.
		float dustTime = DUST_TIME / (place + 0.025f);
		if (time + dustTime < Time.time)
		{
			if (MathUtil.Abs(transform.parent.rigidbody.velocity.y) > 0.5f)
			{
				Vector3 position = selfTransform.position;
				// The cloud sits just above the ground height, half a unit behind the helmet, at a
				// fixed depth.
				position.y = Ground.GetInstance().GetHeighGround() + 0.1f;
				position.x -= 0.5f;
				position.z = 11;
				// Scale grows with speed, from 0.006 × 0.2 = 0.0012 at rest to 0.006 × 1.2 =
				// 0.0072 at full speed.
				Transform spawnTransform = EffectManager.Instance.SpawDustCloud (position, 0.006f * (place + 0.2f), null);
				if(spawnTransform != null)
					spawnTransform.position = position;
				time = Time.time;
			}
		}
	}
}
