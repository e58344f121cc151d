/*
 * Raises a shared helmet-chance coefficient while worn: FixedUpdate writes it every physics step
 * while activated, and Deactivate puts it back to 1.
 */
using UnityEngine;

public class HelmetAntique : HelmetBase
{
	[SerializeField]
	private	string[] description;

	[SerializeField]
	private float helmetsChanceCoef = 2;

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

	void FixedUpdate()
	{
		if (isHelmetActivated)
		{
			// Takes effect from the first physics step after Initialize, not at Initialize itself.
			PropertiesResolverHermes.ValueHelmetsChanceCoefHelmet = helmetsChanceCoef;
		}
	}

	public override void Deactivate ()
	{
		base.Deactivate ();
		PropertiesResolverHermes.ValueHelmetsChanceCoefHelmet = 1;
	}

	#endregion
}
