/*
 * Collects one analytics event in a shared static dictionary and sends it with a name through
 * Keen.Send. Calls must run in the order Start, then Add for each field, then End, and only one
 * event can be built at a time. The constants are the event names and field keys used by callers.
 */
using System.Collections.Generic;

public static class MarketStat
{
	public const string stat_upgrade_purchase_attempt = "upgrade_purchase_attempt";
	public const string stat_iap_currency_offer = "iap_currency_offer";
	public const string stat_run_end = "run_end";

	public const string upgrade_name = "upgrade_name";
	public const string upgrade_level = "upgrade_level";
	public const string cost_in_coins = "cost_in_coins";
	public const string was_cancelled = "was_cancelled";
	
	public const string offered_coin_purchase = "offered_coin_purchase";

	public const string hard_currency_reward = "hard_currency_reward";
	public const string type = "type";
	public const string currency_type = "currency_type";
	public const string currency_amount = "currency_amount";
	public const string is_purchased = "is_purchased";
	public const string itunes_package_id = "itunes_package_id";
	public const string is_discounted = "is_discounted";
	public const string discount_percent = "discount_percent";
	public const string is_canceled = "is_canceled";
	
	public const string bull_powerup_distance_used = "bull_powerup_distance_used";
	public const string heart_powerup_lives_given = "heart_powerup_lives_given";
	
	/// <summary>
	/// This is null outside a Start and End pair, so Add or End without a fresh Start operates on
	/// null.
	/// </summary>
	private static Dictionary<string, object> dic = null;
	public static void Start()
	{
		dic = new Dictionary<string, object>();
	}

	public static void End(string statName)
	{
		Keen.Send (statName, dic);
		dic = null;
	}

	public static void Add(string name, object value)
	{
		// Dictionary.Add throws if the same key is added twice within one event.
		dic.Add(name, value);
	}
}
