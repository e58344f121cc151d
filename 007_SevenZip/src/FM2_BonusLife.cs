using System;

/// <summary>
/// Extra lives bought before a run. They wait in the slots, are kept between runs, and the hero
/// spends one instead of dying.
/// </summary>
public class FM2_BonusLife : FM2_PowerUpBase
{
	private const string ADDITIONAL_LIFES_KEY = "FM2_BonusLife_AdditionalLifes";

	private static int additionalLifes = 0;

	/// <summary>
	/// Saved at each change.
	/// </summary>
	public static int AdditionalLifes
	{
		get
		{
			return additionalLifes;
		}
		set
		{
			additionalLifes = value < 0 ? 0 : value;
			PlayerPrefsWrapper.SetInt(ADDITIONAL_LIFES_KEY, additionalLifes);
		}
	}

	public static void LoadAdditionalLifes()
	{
		additionalLifes = PlayerPrefsWrapper.GetInt(ADDITIONAL_LIFES_KEY, 0);
	}

	protected override string GetPowerUpKey()
	{
		return PowerUpKeyPrefix + "BonusLife";
	}

	protected override Type GetUpgradeType()
	{
		return typeof(FM2_BonusLifeUpgrade);
	}

	/// <summary>
	/// The current level sets how many lives the slots hold.
	/// </summary>
	public bool IsSlotsAvailable()
	{
		FM2_BonusLifeUpgrade upgrade = GetCurrentUpgrade<FM2_BonusLifeUpgrade>();
		return upgrade != null && AdditionalLifes < upgrade.MaxLifes;
	}

	public override bool CanBuy
	{
		get
		{
			return base.CanBuy && IsSlotsAvailable();
		}
	}

	/// <summary>
	/// Adds a life when a slot is free.
	/// </summary>
	public override void Execute()
	{
		base.Execute();
		if (IsSlotsAvailable())
			AdditionalLifes++;
	}
}
