/*
 * While the helmet is activated, writes deffence into PropertiesResolverHermes every frame.
 * Destroying the helmet resets that value to 0.
 */
using UnityEngine;

public class HelmetPerseyDeffence : HelmetBase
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

	protected override void OnDestroy()
	{
		base.OnDestroy();
		PropertiesResolverHermes.ValuePerseyDeffenceHelmet = 0;
	}

	public void Update()
	{
		if (isHelmetActivated)
		{
			PropertiesResolverHermes.ValuePerseyDeffenceHelmet = deffence;
		}
	}

	[SerializeField]
	private string[] description;

	[SerializeField]
	private int deffence = 1;
}
