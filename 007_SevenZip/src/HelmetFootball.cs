/*
 * Helmet that supplies only description text; all behaviour comes from HelmetBase.
 */
using UnityEngine;

public class HelmetFootball : HelmetBase
{
	[SerializeField]
	private	string[] description;

	#region implemented abstract members of HelmetBase

	public override string[] GetDescription ()
	{
		return description;
	}
	#endregion
}
