using System;

/// <summary>
/// Registers the winged sandals power-up under the prefix plus "WingedSandals", with
/// FM2_WingedSandalsUpgrade as its level type.
/// </summary>
public class FM2_WingedSandals : FM2_PowerUpBase
{
	protected override string GetPowerUpKey ()
	{
		return PowerUpKeyPrefix + "WingedSandals";
	}
	
	protected override Type GetUpgradeType ()
	{
		return typeof(FM2_WingedSandalsUpgrade);
	}
}
