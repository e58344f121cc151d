/*
 * Each frame, moves coin colliders found within a configured radius toward this object's position,
 * or away from it when the anti-magnet setting is on, and does the same for three bonus singletons
 * while the player is not a PlayerFall. Radius and switches are read from
 * PropertiesResolverMagnet, and Initialize(true) must run before Update, which uses the cached
 * transform.
 */
using UnityEngine;

public class PropertyMagnet : ComponentBase
{
	private static readonly int m_layerMask = 1 << LayerMask.NameToLayer("_obstacles/Coin");
	private Transform self;
	
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			self = transform;
		}
	}

	private void UpdateBonus(Bonus bonus, Vector2 sPos)
	{
		if(bonus != null && bonus.Visual != null && bonus.gameObject.active && bonus.State == Bonus.States.NONE)
		{
			Vector2 pos = bonus.Visual.transform.position;
			Vector2 dir = sPos - pos;
			float dis = MathUtil.magnitudeFast(dir);
			
			if(PropertiesResolverMagnet.ValueUseAntiMagnet)
			{
				dir = -dir;
			}
			
			if(dis <= PropertiesResolverMagnet.ValueRadiusTotal)
			{
				// Strength falls off linearly: with radius 4 and distance 1 the factor is 0.75,
				// reaching zero at the edge.
				float power = 1.0f - (dis / PropertiesResolverMagnet.ValueRadiusTotal);
				dir = MathUtil.NormalizedSafe(dir);
				// This step is per frame and not scaled by deltaTime, unlike the coin step.
				bonus.transform.Translate(dir.x * power, dir.y * power, 0.0f);
			}
		}
	}
	
	private void Update()
	{
		// A zero deltaTime, such as while paused, skips all movement.
		if(Time.deltaTime <= 0.0f || !PropertiesResolverMagnet.ValueUseTotal)
		{
			return;
		}
		
		Vector3 pos = self.position;
		RaycastHit[] hits = Physics.SphereCastAll(pos, PropertiesResolverMagnet.ValueRadiusTotal, Vector3.forward, 1.0f, m_layerMask);
		
		foreach (RaycastHit hit in hits)
		{
			Vector3 dir = pos - hit.transform.position;
			float dis = MathUtil.magnitudeFast(dir);
			
			if(PropertiesResolverMagnet.ValueUseAntiMagnet)
			{
				dir = -dir;
			}
						
			if(dis <= PropertiesResolverMagnet.ValueRadiusTotal)
			{
				SphereCollider collider = hit.collider as SphereCollider;
				if (collider != null)
				{
					// Only coins whose centre sits higher than the ground by more than their
					// radius are moved.
					if (hit.transform.position.y > Ground.GetInstance().transform.position.y + collider.radius)
					{
						dir = MathUtil.NormalizedSafe(dir);
						// Multiplying by deltaTime * 60 gives the same step per frame as
						// UpdateBonus at 60 fps.
						hit.transform.Translate(dir * ((1.0f - dis / PropertiesResolverMagnet.ValueRadiusTotal) * Time.deltaTime * 60.0f));
					}
				}
			}
		}
		
		PlayObject player = GameInfo.GetInstance().Player;
		if (player != null && !(player is PlayerFall))
		{
			UpdateBonus(BonusShield.Instance, pos);
			UpdateBonus(BonusTime.Instance, pos);
			UpdateBonus(BonusMagnet.Instance, pos);
		}
	}
}
