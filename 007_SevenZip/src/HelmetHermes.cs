using UnityEngine;

/// <summary>
/// Adds levitation power of 0.25 every frame while activated and resets it to 0 on destroy; it
/// writes the same shared value as HelmetGoldenWing.
/// </summary>
public class HelmetHermes : HelmetBase
{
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

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		PropertiesResolverLevitation.ValuePowerHelmet = 0.0f;
	}

	public void Update()
	{
		if (isHelmetActivated)
		{
			PropertiesResolverLevitation.ValuePowerHelmet = 0.25f;
		}
	}
	#endregion
}
