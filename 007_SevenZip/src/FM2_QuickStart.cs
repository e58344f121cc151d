using System;

/// <summary>
/// The bull ride at the level start; the distance comes from the current level.
/// </summary>
public class FM2_QuickStart : FM2_PowerUpBase
{
	protected override string GetPowerUpKey()
	{
		return PowerUpKeyPrefix + "QuickStart";
	}

	protected override Type GetUpgradeType()
	{
		return typeof(FM2_QuickStartUpgrade);
	}

	/// <summary>
	/// One quick start per run: false while one is already waiting.
	/// </summary>
	public bool IsCanUseQuickStart
	{
		get
		{
			return !FM_QuickStart.NeedExecute;
		}
	}

	public override bool CanBuy
	{
		get
		{
			return base.CanBuy && IsCanUseQuickStart;
		}
	}

	/// <summary>
	/// The start object runs it once the hero is out.
	/// </summary>
	public override void Execute()
	{
		base.Execute();
		FM_QuickStart.NeedExecute = true;
	}
}
