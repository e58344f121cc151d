/*
 * Completes a location purchase by unlocking the configured LocationType. If the next button
 * exists, it is hidden and shown again so it redraws, and then the main menu play button's stage
 * is updated.
 */
using UnityEngine;
using System;

public class FM2_LocationUpgrade : FM2_UpgradeBase
{
	[SerializeField]
	private LocationType locationType;

	public LocationType Type
	{
		get
		{
			return this.locationType;
		}
	}
	
	public override void PurchaseComplete(string productId, string purchaseToken)
	{
		LocationManager.Unlock(locationType);

		if(RSNextButton.GetInstance() != null)
		{
			RSNextButton.GetInstance().Hide();
			RSNextButton.GetInstance().Show();
		}

		MainMenuPlayButton.UpdateButtonStage();
	}
}
