/*
 * Sells a gold pack as a power-up whose level type is FM2_GoldPackUpgrade, keyed by the prefix,
 * "GoldPack" and uniqueName. After the base purchase handling, both outcomes report one
 * iap_currency_offer event. The coin amount and discount in that event come from the current
 * upgrade level. A successful purchase adds the parsed price to GameInfo.RealSpent and marks the
 * event purchased and not cancelled. A failed purchase leaves RealSpent alone and marks the event
 * cancelled.
 */
using UnityEngine;
using System;

public class FM2_GoldPack : FM2_PowerUpBase
{
	[SerializeField]
	private string uniqueName = string.Empty;
	
	protected override string GetPowerUpKey()
	{
		return PowerUpKeyPrefix + "GoldPack" + uniqueName;
	}
	
	protected override Type GetUpgradeType()
	{
		return typeof(FM2_GoldPackUpgrade);
	}
	
	public override void PurchaseComplete(string productId, string purchaseToken)
	{
		base.PurchaseComplete(productId, purchaseToken);

		// Stats are skipped while the price text is empty or still the "..." placeholder, because
		// float.Parse below could not read it. The base call has already run by this point either
		// way.
		if(string.IsNullOrEmpty(AppStore.formattedPrice) || AppStore.formattedPrice == "...") return;

		FM2_GoldPackUpgrade upgrade = GetCurrentUpgrade<FM2_GoldPackUpgrade>();

		//Keen
		MarketStat.Start();
		MarketStat.Add(MarketStat.hard_currency_reward, upgrade.Coins);
		MarketStat.Add(MarketStat.type, DisplayName);
		MarketStat.Add(MarketStat.currency_type, AppStore.currencyCode);
		MarketStat.Add(MarketStat.currency_amount, float.Parse(AppStore.formattedPrice));
		GameInfo.RealSpent += float.Parse(AppStore.formattedPrice);
		MarketStat.Add(MarketStat.is_purchased, true);
		MarketStat.Add(MarketStat.itunes_package_id, AppStore.ID);
		// The discount flag is derived from the percent. For example, Persent 20 gives
		// is_discounted true and discount_percent 20, while Persent 0 gives false and 0.
		MarketStat.Add(MarketStat.is_discounted, upgrade.Persent > 0);
		MarketStat.Add(MarketStat.discount_percent, upgrade.Persent);
		MarketStat.Add(MarketStat.is_canceled, false);
		MarketStat.End(MarketStat.stat_iap_currency_offer);
	}

	public override void PurchaseFailed()
	{
		// The same early return on a missing or placeholder price applies on this path.
		base.PurchaseFailed();

		if(string.IsNullOrEmpty(AppStore.formattedPrice) || AppStore.formattedPrice == "...") return;
		
		FM2_GoldPackUpgrade upgrade = GetCurrentUpgrade<FM2_GoldPackUpgrade>();
		
		//Keen
		MarketStat.Start();
		MarketStat.Add(MarketStat.hard_currency_reward, upgrade.Coins);
		MarketStat.Add(MarketStat.type, DisplayName);
		MarketStat.Add(MarketStat.currency_type, AppStore.currencyCode);
		MarketStat.Add(MarketStat.currency_amount, float.Parse(AppStore.formattedPrice));
		MarketStat.Add(MarketStat.is_purchased, false);
		MarketStat.Add(MarketStat.itunes_package_id, AppStore.ID);
		MarketStat.Add(MarketStat.is_discounted, upgrade.Persent > 0);
		MarketStat.Add(MarketStat.discount_percent, upgrade.Persent);
		MarketStat.Add(MarketStat.is_canceled, true);
		MarketStat.End(MarketStat.stat_iap_currency_offer);
	}
}
