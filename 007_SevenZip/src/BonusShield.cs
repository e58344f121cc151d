using UnityEngine;

/// <summary>
/// The shield: while it is on, the hero has one life more. A hit that takes that life breaks the
/// shield; if its time runs out first, the life goes with it.
/// </summary>
public class BonusShield : Bonus
{
	private static BonusShield instance;

	/// <summary>
	/// Set once the shield was broken: it is going away and takes nothing more.
	/// </summary>
	public bool needToDeactivate;

	private int lifesWithShield;

	/// <summary>
	/// The shield in play.
	/// </summary>
	public static BonusShield Instance
	{
		get { return instance; }
	}

	public override string GetKeyName()
	{
		return "_obstacles/bonusShield";
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);

		// A shield that is on stays the one in play.
		if (instance == null || instance.State != States.Activated)
		{
			instance = this;
		}
		needToDeactivate = false;
	}

	protected override void StartEffect()
	{
		instance = this;

		GameInfo gameInfo = GameInfo.GetInstance();
		gameInfo.AdditionalLifes++;
		lifesWithShield = gameInfo.AdditionalLifes;
	}

	protected override void StopEffect()
	{
		// Not broken: the life it gave is taken back.
		GameInfo gameInfo = GameInfo.GetInstance();
		if (!needToDeactivate && gameInfo.AdditionalLifes > 0)
		{
			gameInfo.AdditionalLifes--;
		}
	}

	protected override void Update()
	{
		// The life the shield gave was spent by a hit: the shield breaks.
		if (State == States.Activated && GameInfo.GetInstance().AdditionalLifes < lifesWithShield)
		{
			needToDeactivate = true;

			Cmp_BonusShieldVisual shieldVisual = Visual as Cmp_BonusShieldVisual;
			if (shieldVisual != null)
			{
				shieldVisual.DestroyThis();
			}
			FlyOut();
		}

		base.Update();
	}
}
