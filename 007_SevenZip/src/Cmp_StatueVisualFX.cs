/*
 * After each Initialize, this waits until the body is tilted and has almost stopped spinning. It
 * then spawns one dust splash at the center and disables itself.
 */
using UnityEngine;

public class Cmp_StatueVisualFX : ComponentBase {
	
	[SerializeField] Transform center;
	[SerializeField] Rigidbody rigidBody;
	
	public override void Initialize (bool firstInit = false)
	{
		this.enabled = true;
	}
	
	void Update()
	{
		if(rigidBody.rotation.eulerAngles.z != 0f)
		{
			// Truncating z*100 treats any spin below 0.01 in magnitude as stopped; for example,
			// 0.0099 gives 0.
			if((int)(rigidBody.angularVelocity.z*100) == 0)
			{
				EffectManager.Instance.SpawDustSplash(center.position, 0.026f, null, true);
				this.enabled = false;
			}
		}
	}
}
