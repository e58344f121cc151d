using UnityEngine;

/// <summary>
/// Sends one sandals level's settings to three resolvers. Jump power and maximum jump time go to
/// the jump resolver, hermesPursuitTime becomes the Hermes catch speed, and cloakPursuitTime
/// becomes the levitation cloak speed for the sandals.
/// </summary>
public class FM2_WingedSandalsUpgrade : FM2_UpgradeBase
{
	[SerializeField]
	private float jumpTime = 1.0f;
	[SerializeField]
	private float jumpPower = 0.0f;

	[SerializeField]
	private float cloakPursuitTime = 1.0f;
	[SerializeField]
	private float hermesPursuitTime = 0.0f;

	public override void SetGlobalParams ()
	{
		PropertiesResolverJump.ValuePowerSandals = jumpPower;
		PropertiesResolverJump.ValueTimeMaxJump = jumpTime;

		PropertiesResolverHermes.ValueCatchSpeed = this.hermesPursuitTime;

		PropertiesResolverLevitation.ValueViewCloakSpeedPowerUpSandals = this.cloakPursuitTime;
	}
}
