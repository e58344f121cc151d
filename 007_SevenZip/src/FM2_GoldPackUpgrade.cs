using UnityEngine;

public class FM2_GoldPackUpgrade : FM2_UpgradeBase
{
	[SerializeField]
	private int coins = 0;
	/// <summary>
	/// The free coins in the pack, in percent, shown on the sale badge.
	/// </summary>
	[SerializeField]
	private int persent = 0;

	public int Coins
	{
		get
		{
			return coins;
		}
	}

	public int Persent
	{
		get
		{
			return persent;
		}
	}

	public override void PurchaseComplete(string productId, string purchaseToken)
	{
		GameInfo.TotalCoin += coins;
		MarketPlace.Instance.SetCoin(coins, true, false, 0f);
	}
}
