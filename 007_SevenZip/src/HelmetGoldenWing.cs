/*
 * Holds levitation power at 0.96 by writing it every frame in Update without checking
 * isHelmetActivated, and resets it to 0 on destroy.
 */
using UnityEngine;

public class HelmetGoldenWing : HelmetBase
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
		{
			// Written every frame, so it overrides whatever another helmet set earlier in the same
			// frame.
			PropertiesResolverLevitation.ValuePowerHelmet = 0.96f;
		}
	}

	#endregion
}
