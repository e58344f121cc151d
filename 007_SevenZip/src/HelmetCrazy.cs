using UnityEngine;

/// <summary>
/// Helmet that supplies only description text; Initialize, Update and Deactivate add nothing beyond
/// HelmetBase mode matching and activation.
/// </summary>
public class HelmetCrazy : HelmetBase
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

	void Update()
	{
	}

	public override void Deactivate ()
	{
		base.Deactivate ();
	}

	#endregion
}
