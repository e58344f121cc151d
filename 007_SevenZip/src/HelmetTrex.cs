/*
 * Helmet with only a description; everything else comes from HelmetBase.
 */
using UnityEngine;

public class HelmetTrex : HelmetBase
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

	[SerializeField]
	private string[] description;
}
