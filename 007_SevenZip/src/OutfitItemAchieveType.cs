/// <summary>
/// Outfit item achieve kinds: gold, money, battle win, event and daily reward.
/// </summary>
public enum OutfitItemAchieveType
{
	GOLD,

	MONEY,

	WIN_BATTLE,

	EVENT,

	DAILY_REWARD
}
