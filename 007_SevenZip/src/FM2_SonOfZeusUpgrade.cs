using UnityEngine;

/// <summary>
/// Applies a level's three inspector values to static fields of PropertiesResolverHermes. Whichever
/// upgrade calls SetGlobalParams last overwrites the values from any earlier call.
/// </summary>
public class FM2_SonOfZeusUpgrade : FM2_UpgradeBase
{
	[SerializeField]
	private float increasePercentOfHitRadius = 0.0f;
	[SerializeField]
	private float decreasePercentOfCulldownTime = 0.0f;
	[SerializeField]
	private float lightingRadius = 0.0f;

	public override void SetGlobalParams()
	{
		PropertiesResolverHermes.ValueHitRadiusIncreasePercent = this.increasePercentOfHitRadius; 
		PropertiesResolverHermes.ValueCulldownDecreasePercent = this.decreasePercentOfCulldownTime;
		PropertiesResolverHermes.ValueLightingRadius = this.lightingRadius;
	}
}
