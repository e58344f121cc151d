using System;

/// <summary>
/// Registers the thief power-up under the prefix plus "Thief", with FM2_ThiefUpgrade as its level
/// type.
/// </summary>
public class FM2_Thief : FM2_PowerUpBase
{
	protected override string GetPowerUpKey ()
	{
		return PowerUpKeyPrefix + "Thief";
	}
	
	protected override Type GetUpgradeType ()
	{
		return typeof(FM2_ThiefUpgrade);
	}
}
