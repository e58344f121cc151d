using UnityEngine;

/// <summary>
/// Sets the bull distance scale from an integer percent in Awake and every frame, and clears it to
/// 0 on destroy.
/// </summary>
public class HelmetFootbull : HelmetBase
{
	[SerializeField]
	private	string[] description;

	[SerializeField]
	private int persent = 10;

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

	void Awake()
	{
		// Float division turns the percent into a fraction: the default 10 gives 0.1.
		PropertiesResolverBull.ValueDistanceScaleHelmet = persent / 100.0f;
	}

	void Update()
	{
		PropertiesResolverBull.ValueDistanceScaleHelmet = persent / 100.0f;
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		PropertiesResolverBull.ValueDistanceScaleHelmet = 0.0f;
	}

	#endregion
}
