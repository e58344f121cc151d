/// <summary>
/// The magnet: while it is on, coins near the hero fly to him and dropped bonuses come straight to
/// him. A helmet can make it last longer.
/// </summary>
public class BonusMagnet : Bonus
{
	private static BonusMagnet instance;

	/// <summary>
	/// The magnet in play.
	/// </summary>
	public static BonusMagnet Instance
	{
		get { return instance; }
	}

	public override string GetKeyName()
	{
		return "_obstacles/bonusMagnet";
	}

	protected override float ActiveTime
	{
		get { return base.ActiveTime * (1f + PropertiesResolverMagnet.ValueActiveTimeBonusIncreasePersent * 0.01f); }
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);

		// A magnet that is on stays the one in play.
		if (instance == null || instance.State != States.Activated)
		{
			instance = this;
		}
	}

	protected override void StartEffect()
	{
		instance = this;
		PropertiesResolverMagnet.ValueUseBonus = true;
	}

	protected override void StopEffect()
	{
		PropertiesResolverMagnet.ValueUseBonus = false;
	}
}
