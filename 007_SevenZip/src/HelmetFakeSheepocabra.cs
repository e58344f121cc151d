using UnityEngine;

/// <summary>
/// Sets the number of fake sheepocabras on the controller singleton while worn. The count is
/// written on each Initialize and again every physics step, and Deactivate sets it to zero; every
/// write is skipped while no controller instance exists.
/// </summary>
public class HelmetFakeSheepocabra : HelmetBase 
{
	[SerializeField]
	private	string[] description;

	[SerializeField]
	private int fakeSheepocabras = 3;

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

		if (SheepocabraOnHeadController.Instance != null)
		{
			SheepocabraOnHeadController.Instance.FakeSheepocabras = fakeSheepocabras;
		}                                                        
	}


	void FixedUpdate()
	{
		if (SheepocabraOnHeadController.Instance != null)
		{
			// Rewriting every step also covers a controller that appears after Initialize.
			SheepocabraOnHeadController.Instance.FakeSheepocabras = fakeSheepocabras;
		}
	}


	public override void Deactivate ()
	{
		if (SheepocabraOnHeadController.Instance != null)
		{
			SheepocabraOnHeadController.Instance.FakeSheepocabras = 0;
		}
		base.Deactivate ();

	}

	#endregion
}
