/*
 * Wraps one purchasable location as a power-up keyed by the prefix, "Location" and uniqueName,
 * with FM2_LocationUpgrade as its level type. Both purchase overrides only forward to the base
 * class.
 */
using UnityEngine;
using System;

public class FM2_Location : FM2_PowerUpBase
{
	[SerializeField]
	private string uniqueName = string.Empty;

	protected override string GetPowerUpKey ()
	{
		return PowerUpKeyPrefix + "Location" + uniqueName;
	}
	
	protected override Type GetUpgradeType ()
	{
		return typeof(FM2_LocationUpgrade);
	}
	
	public override void PurchaseComplete(string productId, string purchaseToken)
	{
		base.PurchaseComplete(productId, purchaseToken);
	}
	
	public override void PurchaseFailed()
	{
		base.PurchaseFailed();
	}
}
