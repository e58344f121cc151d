using UnityEngine;

/// <summary>
/// A henchman Hermes sends at the hero in the battle: the devil sheep, or the devil amour in the
/// amour battle. It is taken from the object storage under the key of its type; a tap within its
/// radius strikes it, and when its attack time runs out it hits the hero.
/// </summary>
public class BattleHenchman : PlayObject
{
	[SerializeField]
	private Cmp_BattleGermesGame.BattleType type;
	[SerializeField]
	private float radius = 1.5f;
	[SerializeField]
	private float attackTime = 2f;

	public override string GetKeyName()
	{
		switch (type)
		{
			case Cmp_BattleGermesGame.BattleType.Amour:
				return Constants.KEY_NAME_BATTLE_GERMES_AMOUR;
			default:
				return Constants.KEY_NAME_BATTLE_GERMES_DEVILSHEEP;
		}
	}

	/// <summary>
	/// The radius a tap must land in, widened by the hit radius upgrade: 1.5 with 20 percent gives
	/// 1.8.
	/// </summary>
	public float Radius
	{
		get { return radius * (1f + PropertiesResolverHermes.ValueHitRadiusIncreasePercent * 0.01f); }
	}

	/// <summary>
	/// Seconds from its arrival until it hits the hero.
	/// </summary>
	public float AttackTime
	{
		get { return attackTime; }
	}
}
