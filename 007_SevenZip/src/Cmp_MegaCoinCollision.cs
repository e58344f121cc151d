/*
 * Passes every collision on this object to its MegaCoin, which then collects itself.
 */
using UnityEngine;

public class Cmp_MegaCoinCollision : ComponentBase
{
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			this.coin = (this.playObject as MegaCoin);
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		this.coin.OnCollected();
	}

	private MegaCoin coin;
}
