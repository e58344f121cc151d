/*
 * Pushes one thief level's drop settings into static fields of PropertiesResolverThief. These are
 * five drop chances for nothing, coins, magnet, shield and heart, plus the coin visual count and
 * the coins added per visual coin.
 */
using UnityEngine;

public class FM2_ThiefUpgrade : FM2_UpgradeBase
{
	[SerializeField]
	private int chanceOfDropNothing = 0;
	[SerializeField]
	private int chanceOfDropCoins = 0;
	[SerializeField]
	private int chanceOfDropMagnet = 0;
	[SerializeField]
	private int chanceOfDropShield = 0;
	[SerializeField]
	private int chanceOfDropHeart = 0;
	[SerializeField]
	private int coinsVisualCount = 0;
	[SerializeField]
	private int coinsAddPerVisualCoin = 0;
	
	public override void SetGlobalParams ()
	{
		PropertiesResolverThief.ValueChanceDropBonusCoins = this.chanceOfDropCoins;
		PropertiesResolverThief.ValueChanceDropBonusHeart = this.chanceOfDropHeart;
		PropertiesResolverThief.ValueChanceDropBonusMagnet = this.chanceOfDropMagnet;
		PropertiesResolverThief.ValueChanceDropBonusShield = this.chanceOfDropShield;
		PropertiesResolverThief.ValueChanceDropBonusNothing = this.chanceOfDropNothing;
		
		// This runs after all five chance values are written, so whatever the randomizer reads
		// from the resolver already holds this level's numbers. The two coin values are written
		// afterwards and are not part of this refresh.
		DropRandomizerThief.Instance.RefreshChances();
		
		PropertiesResolverThief.ValueDropCoinsCountVisual = this.coinsVisualCount;
		PropertiesResolverThief.ValueAddCoinsPerCoin = this.coinsAddPerVisualCoin;
	}
}
