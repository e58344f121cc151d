using UnityEngine;

/// <summary>
/// Keeps the Scratche flag on for the SheepocabraOnHeadController instance. It sets the flag in
/// Initialize and again every physics step, so a controller that appears after Initialize still
/// gets it. Deactivate turns the flag off before the base deactivation. Every access is skipped
/// while no controller instance exists.
/// </summary>
public class HelmetScratche : HelmetBase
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
		if (SheepocabraOnHeadController.Instance != null)
		{
			SheepocabraOnHeadController.Instance.Scratche = true;
		}
	}

	private void FixedUpdate()
	{
		if (SheepocabraOnHeadController.Instance != null)
		{
			SheepocabraOnHeadController.Instance.Scratche = true;
		}
	}

	public override void Deactivate()
	{
		if (SheepocabraOnHeadController.Instance != null)
		{
			SheepocabraOnHeadController.Instance.Scratche = false;
		}
		base.Deactivate();
	}

	[SerializeField]
	private string[] description;
}
