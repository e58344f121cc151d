using UnityEngine;

/// <summary>
/// Every frame, without checking activation, writes power into
/// PropertiesResolverLevitation.ValuePowerHelmet. Destroy resets that value to 0.
/// </summary>
public class HelmetPropeller : HelmetBase
{
	public override string[] GetDescription()
	{
		return this.description;
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		if (firstInit)
		{
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		PropertiesResolverLevitation.ValuePowerHelmet = 0f;
	}

	public void Update()
	{
		PropertiesResolverLevitation.ValuePowerHelmet = power;
	}

	[SerializeField]
	private string[] description;

	[SerializeField]
	private float power = 0.48f;
}
