using UnityEngine;

/// <summary>
/// Removes the shared hit delay of the happy sheep rider control while worn by a matching play
/// object, setting it to 0 on first initialization, and restores the default delay on destroy if a
/// sheep rider reference was cached.
/// </summary>
public class HelmetMarquisBacon : HelmetBase 
{
	[SerializeField]
	private	string[] description;

	public override string[] GetDescription ()
	{
		return description;
	}

	public override void Initialize (bool firstInit)
	{
		base.Initialize (firstInit);

		if (firstInit && enabled)
		{
			Cmp_PlayerHappySheepRiderControl.SharedHitDelayInSeconds = 0;
		}
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		if (playerSheepRider)
		{
			Cmp_PlayerHappySheepRiderControl.SharedHitDelayInSeconds = Cmp_PlayerHappySheepRiderControl.DefaultHitDelayInSeconds;
		}
	}

	#region implemented abstract members of HelmetBase

	#endregion
}
