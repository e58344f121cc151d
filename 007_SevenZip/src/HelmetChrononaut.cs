/*
 * Scales bonus duration while worn by writing a multiplier to Bonus every frame. A static count of
 * live instances restores the default of 1 only when the last one is destroyed.
 */
using UnityEngine;

public class HelmetChrononaut : HelmetBase
{
	static int instancesCounter = 0;

	[SerializeField]
	private	string[] description;

	[SerializeField]
	private	float Multiplier = 1.2f;

	#region implemented abstract members of HelmetBase

	public override string[] GetDescription ()
	{
		return description;
	}

	public override void Initialize (bool firstInit)
	{
		base.Initialize (firstInit);
	}

	void Awake()
	{
		instancesCounter ++;
	}

	void Update()
	{
			Bonus.bonusTimeMultiplier = Multiplier;
	}

	protected override void OnDestroy ()
	{
		instancesCounter --;

		// Example: with two instances, destroying one leaves the count at 1 and the multiplier in
		// place.
		if (instancesCounter < 1)
		{
			Bonus.bonusTimeMultiplier = 1.0f;
		}

		base.OnDestroy ();
	}

	#endregion
}
