using UnityEngine;

/// <summary>
/// Raises Hermes fight coin rewards when worn in battle mode. On first Initialize it sets the coin
/// multiplier and a per-coin count rounded up from it. On destroy it puts the multiplier back to 1
/// and writes the rounded value to the per-tap count.
/// </summary>
public class HelmetHermesGoldPerHit : HelmetBase
{
	[SerializeField]
	private	string[] description;

	[SerializeField]
	private float coinMultiplier = 1;
 
	#region implemented abstract members of HelmetBase

	public override string[] GetDescription ()
	{
		return description;
	}

	public override void Initialize (bool firstInit)
	{
		base.Initialize (firstInit);

		if ((firstInit) && (playerBattleGermes))
		{
			PropertiesResolverCoins.ValueHermesCoinMultiplier = coinMultiplier;
			// CeilToInt rounds up, so a multiplier of 1.5 gives 2.
			PropertiesResolverCoins.ValueFunGermesCoinsPerCoin = Mathf.CeilToInt (coinMultiplier);
		}
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		if (playerBattleGermes)
		{
			PropertiesResolverCoins.ValueHermesCoinMultiplier = 1;
			PropertiesResolverCoins.ValueFunGermesCoinsPerTap = Mathf.CeilToInt (coinMultiplier);
		}
	}
	#endregion
}
