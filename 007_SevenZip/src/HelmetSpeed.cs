using UnityEngine;

/// <summary>
/// Every frame, sets the player's helmet speed multiplier to 1 plus percent hundredths; for
/// example, 10 gives 1.1. Destroy resets it to 1. HelmetPerseyPower writes this same value.
/// </summary>
public class HelmetSpeed : HelmetBase
{
	public override string[] GetDescription()
	{
		return this.description;
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		PropertiesResolverPlayer.ValueSpeedMultiplierHelmet = 1f;
	}

	private void Update()
	{
		PropertiesResolverPlayer.ValueSpeedMultiplierHelmet = 1f + percent * 0.01f;
	}

	[SerializeField]
	private string[] description;

	[SerializeField]
	private float percent = 10f;
}
