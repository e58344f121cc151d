/*
 * Sells the coin doubler as a power-up whose level type is FM2_CoinDoublerUpgrade. Its key is
 * built from the shared prefix, the word "CoinDoubler" and the inspector-set uniqueName, so two
 * doublers with the same uniqueName share one key. After the base purchase handling runs, each
 * outcome sends one iap_currency_offer event through MarketStat. The event is built with the
 * Start, Add, End sequence, and each call adds the parsed store price to GameInfo.RealSpent.
 */
using UnityEngine;
using System;

public class FM2_CoinDoubler : FM2_PowerUpBase
{
	[SerializeField]
	private string uniqueName = string.Empty;
	
	protected override string GetPowerUpKey()
	{
		return PowerUpKeyPrefix + "CoinDoubler" + uniqueName;
	}
	
	protected override Type GetUpgradeType()
	{
		return typeof(FM2_CoinDoublerUpgrade);
	}
	
	public override void PurchaseComplete(string productId, string purchaseToken)
	{
		// The balance is read before the base call runs, so the logged reward is the coin total as
		// it stood before any change that call makes.
		int coins = GameInfo.TotalCoin;
		base.PurchaseComplete(productId, purchaseToken);

		//Keen
		MarketStat.Start();
		MarketStat.Add(MarketStat.hard_currency_reward, coins);
		MarketStat.Add(MarketStat.type, DisplayName);
		MarketStat.Add(MarketStat.currency_type, AppStore.currencyCode);
		// float.Parse throws if formattedPrice is not a plain number. Unlike the gold pack, this
		// method has no guard for an empty or "..." price.
		MarketStat.Add(MarketStat.currency_amount, float.Parse(AppStore.formattedPrice));
		GameInfo.RealSpent += float.Parse(AppStore.formattedPrice);
		MarketStat.Add(MarketStat.itunes_package_id, AppStore.ID);
		MarketStat.Add(MarketStat.is_discounted, true);
		MarketStat.Add(MarketStat.discount_percent, 0);
		MarketStat.End(MarketStat.stat_iap_currency_offer);
	}
	
	public override void PurchaseFailed()
	{
		int coins = GameInfo.TotalCoin;
		base.PurchaseFailed();

		//Keen
		MarketStat.Start();
		MarketStat.Add(MarketStat.hard_currency_reward, coins);
		MarketStat.Add(MarketStat.type, DisplayName);
		MarketStat.Add(MarketStat.currency_type, AppStore.currencyCode);
		MarketStat.Add(MarketStat.currency_amount, float.Parse(AppStore.formattedPrice));
		GameInfo.RealSpent += float.Parse(AppStore.formattedPrice);
		MarketStat.Add(MarketStat.itunes_package_id, AppStore.ID);
		MarketStat.Add(MarketStat.is_discounted, false);
		MarketStat.Add(MarketStat.discount_percent, 0);
		MarketStat.End(MarketStat.stat_iap_currency_offer);
	}
}
