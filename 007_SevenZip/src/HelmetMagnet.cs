using UnityEngine;

/// <summary>
/// Turns on the magnet helmet flag every frame while activated and turns it off when destroyed,
/// after calling the base OnDestroy.
/// </summary>
public class HelmetMagnet : HelmetBase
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

	protected  void OnDestroy ()
	{
		base.OnDestroy ();
		PropertiesResolverMagnet.ValueUseHelmet = false;
	}

	public void Update()
	{
		if (isHelmetActivated)
		{
			PropertiesResolverMagnet.ValueUseHelmet = true;
		}
	}
	#endregion
}
