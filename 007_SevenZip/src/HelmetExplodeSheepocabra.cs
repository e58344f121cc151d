using UnityEngine;

/// <summary>
/// Publishes a static isEquiped flag: Update sets it every frame while enabled, and Deactivate,
/// also reached through OnDestroy, clears it.
/// </summary>
public class HelmetExplodeSheepocabra : HelmetBase
{
	[SerializeField]
	private	string[] description;

	static public bool isEquiped = false;

	#region implemented abstract members of HelmetBase


	public override string[] GetDescription ()
	{
		return description;
	}


	void Update()
	{
		isEquiped = true;
	}


	public override void Deactivate ()
	{
		base.Deactivate ();
		isEquiped = false;
		
	}

	#endregion
}
