using UnityEngine;

/// <summary>
/// Sets the view chance of magnet, shield and time power-ups to a fixed 10 every physics step while
/// activated, and sets all three back to 0 on Deactivate.
/// </summary>
public class HelmetIrish : HelmetBase
{
	private const int ADDITIONAL_PERCENT = 10;

	[SerializeField]
	private	string[] description;

	#region implemented abstract members of HelmetBase

	public override string[] GetDescription ()
	{
		return description;
	}

	public override void Initialize (bool firstInit)
	{
		base.Initialize (firstInit);

		if (firstInit)
		{
		}
	}

	void FixedUpdate()
	{
		if (isHelmetActivated)
		{
			// Assigned rather than added, so the value is 10 however many instances exist.
			PropertiesResolverMagnet.ValueViewChanceHelmet = ADDITIONAL_PERCENT;
			PropertiesResolverShield.ValueViewChanceHelmet = ADDITIONAL_PERCENT;
			PropertiesResolverTime.ValueViewChanceHelmet = ADDITIONAL_PERCENT;
		}
	}

	public override void Deactivate ()
	{
		base.Deactivate ();
		PropertiesResolverMagnet.ValueViewChanceHelmet = 0;
		PropertiesResolverShield.ValueViewChanceHelmet = 0;
		PropertiesResolverTime.ValueViewChanceHelmet = 0;

	}
	#endregion
}
