/*
 * Doubles the player's coins when this upgrade's purchase completes. For example, 150 coins
 * becomes 300, and the pre-doubling 150 is what goes to SetCoin before the selected market item's
 * info is redrawn.
 */
using UnityEngine;

public class FM2_CoinDoublerUpgrade : FM2_UpgradeBase
{
	public override void PurchaseComplete(string productId, string purchaseToken)
	{
		int coins = GameInfo.TotalCoin;
		GameInfo.TotalCoin = coins + coins;
		MarketPlace.Instance.SetCoin(coins, true, false, 0f);
		MarketGUI_Scroll.Instance.SetInfoToSelectedItem();
	}
}
