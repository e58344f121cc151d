/*
 * Applies a per-combo coin multiplier while activated, writing it every frame in Update, and
 * resets the shared value to 1 on destroy.
 */
using UnityEngine;

public class HelmetCoin : HelmetBase
{
	[SerializeField]
	private	string[] description;

	[SerializeField]
	private int comboCoinMultiplier = 1;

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
		PropertiesResolverCoins.ValuePerComboMultiplier = 1;
	}

	public void Update()
	{
		if (isHelmetActivated)
		{
			PropertiesResolverCoins.ValuePerComboMultiplier = comboCoinMultiplier;
		}
	}
	#endregion
}
