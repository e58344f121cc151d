using UnityEngine;

/// <summary>
/// Swaps the static coin multiplier of SheepocabraOnHead while worn by a matching play object. The
/// previous value is saved on first initialization and put back on destroy if a Player reference
/// was cached.
/// </summary>
public class HelmetDarkPassenger : HelmetBase
{
	[SerializeField]
	private	string[] description;

	[SerializeField]
	private float sheepocabreCoinMulti = 0;
	private float sheepocabreCoinMultiDefault; 

	public override string[] GetDescription ()
	{
		return description;
	}

	public override void Initialize (bool firstInit)
	{
		base.Initialize (firstInit);
		if (firstInit && enabled)
		{
			Debug.Log ("Sdsd");
			// The saved default is kept per instance, so only the instance that made the swap
			// restores it.
			sheepocabreCoinMultiDefault = SheepocabraOnHead.coinMultipler;
			SheepocabraOnHead.coinMultipler = sheepocabreCoinMulti;
		}
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		if (player)
		{
			Debug.Log ("Destroy");
			SheepocabraOnHead.coinMultipler = sheepocabreCoinMultiDefault;
		}
	}
}
