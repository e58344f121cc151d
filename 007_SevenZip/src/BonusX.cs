using UnityEngine;

/// <summary>
/// The X bonus raises a power-up a level: the sheep's for a sheep rider, up to the berserk sheep at
/// the top level, else the cape's. The levels last the run; a new run or a revival starts them
/// again.
/// </summary>
public class BonusX : Bonus
{
	private const int MAX_SHEEP_LEVEL = 5;

	private static int sheepLevel;
	private static int maxLevelSheep;

	/// <summary>
	/// The sheep's level; the berserk sheep runs at the top one.
	/// </summary>
	public static int SheepLevel
	{
		get { return sheepLevel; }
		set
		{
			sheepLevel = Mathf.Clamp(value, 0, MAX_SHEEP_LEVEL);
			if (sheepLevel > maxLevelSheep)
			{
				maxLevelSheep = sheepLevel;
			}
		}
	}

	/// <summary>
	/// The highest sheep level reached in the run.
	/// </summary>
	public static int MaxLevelSheep
	{
		get { return maxLevelSheep; }
	}

	public static int CloakLevel { get; set; }

	public static void ResetAllPowerUps()
	{
		sheepLevel = 0;
		maxLevelSheep = 0;
		CloakLevel = 0;
	}

	public override string GetKeyName()
	{
		return "_obstacles/bonusX";
	}

	/// <summary>
	/// Its effect is the level it gives, at once.
	/// </summary>
	protected override float ActiveTime
	{
		get { return 0f; }
	}

	protected override void StartEffect()
	{
		if (GameInfo.GetInstance().Player is PlayerSheepRider)
		{
			SheepLevel++;
			if (SheepLevel == MAX_SHEEP_LEVEL)
			{
				PlayerSheepRider.IsSheepBerserk = true;
			}
		}
		else
		{
			CloakLevel++;
		}
	}
}
