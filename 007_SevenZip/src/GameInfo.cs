using UnityEngine;

/// <summary>
/// The run's and the player's figures. The player's (total of coins, mission stars, money spent)
/// are saved settings and last between runs of the game; the run's (the hero in play, coins and
/// distance of the run, collision and other counters) start again at each level start. Kept on an
/// object of its own that stays across scene loads.
/// </summary>
public class GameInfo : MonoBehaviour, IMainThread
{
	private const string PREFS_TOTAL_COIN = "TotalCoin";
	private const string PREFS_MISSION_STARS = "MissionStars";
	private const string PREFS_REAL_SPENT = "RealSpent";

	private static GameInfo instance;

	private int coin;
	private int savedCoin;
	private int currentCoinInRun;
	private int totalCoinObjectives;
	private int totalCoinInStart;
	private float run;
	private int deadSheep;
	private int rideSheep;
	private int sheepFly;
	private int deadPowerLifter;
	private int megaCoinCollision;
	private int usualCoinCollision;

	public static GameInfo GetInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("GameInfo");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<GameInfo>();
		}
		return instance;
	}

	#region The player's figures
	/// <summary>
	/// The player's coins, saved at each change.
	/// </summary>
	public static int TotalCoin
	{
		get { return PlayerPrefsWrapper.GetInt(PREFS_TOTAL_COIN, 0); }
		set { PlayerPrefsWrapper.SetInt(PREFS_TOTAL_COIN, value); }
	}

	public static int GetTotalCoin()
	{
		return TotalCoin;
	}

	public static void SetTotalCoin(int value)
	{
		TotalCoin = value;
	}

	/// <summary>
	/// Takes the price from the total; a price above the total is refused and nothing is taken.
	/// </summary>
	public static bool PurchaseForCoin(int price)
	{
		int total = TotalCoin;
		if (price > total)
		{
			return false;
		}
		TotalCoin = total - price;
		return true;
	}

	public static int MissionStars
	{
		get { return PlayerPrefsWrapper.GetInt(PREFS_MISSION_STARS, 0); }
		set { PlayerPrefsWrapper.SetInt(PREFS_MISSION_STARS, value); }
	}

	/// <summary>
	/// Money the player has spent in the shop, in the store's prices.
	/// </summary>
	public static float RealSpent
	{
		get { return PlayerPrefsWrapper.GetFloat(PREFS_REAL_SPENT, 0f); }
		set { PlayerPrefsWrapper.SetFloat(PREFS_REAL_SPENT, value); }
	}
	#endregion

	#region The run's figures
	/// <summary>
	/// The run's distance in meters.
	/// </summary>
	public static float Scores
	{
		get { return GetInstance().GetRun(); }
	}

	/// <summary>
	/// The player's best time of the week on the location, as it was when the run started.
	/// </summary>
	public static long StartRecrod { get; private set; }

	public PlayObject Player { get; set; }
	public PlayObject Killer { get; set; }

	/// <summary>
	/// The time scale kept while the game is paused.
	/// </summary>
	public float TimeScale { get; set; }

	public bool IsSurvival
	{
		get { return LevelController.IsSurvival; }
	}

	public void AddCoin(int count)
	{
		coin += count;
	}

	/// <summary>
	/// All coins of the run, the saved ones too.
	/// </summary>
	public int GetCoin()
	{
		return coin;
	}

	/// <summary>
	/// The run's coins not yet added to the total.
	/// </summary>
	public int GetCoinCurrent()
	{
		return coin - savedCoin;
	}

	/// <summary>
	/// The coins the last SaveCoinsStats added to the total.
	/// </summary>
	public int GetCurrentCoinInRun()
	{
		return currentCoinInRun;
	}

	/// <summary>
	/// Adds the run's coins not yet saved to the total; after a revival only the new ones are added.
	/// </summary>
	public void SaveCoinsStats()
	{
		currentCoinInRun = coin - savedCoin;
		savedCoin = coin;
		TotalCoin += currentCoinInRun;
		PlayerPrefsWrapper.Save();
	}

	/// <summary>
	/// Objectives' rewards of the run, which their controller has already added to the total.
	/// </summary>
	public void AddTotalCoinObjectives(int count)
	{
		totalCoinObjectives += count;
	}

	public int GetTotalCoinObjectives()
	{
		return totalCoinObjectives;
	}

	public void SetTotalCoinInStart(int count)
	{
		totalCoinInStart = count;
	}

	public int GetTotalCoinInStart()
	{
		return totalCoinInStart;
	}

	public int HelmetAdditionCoins { get; set; }
	public int HermesCoinCount { get; set; }
	public int ComboCoinCount { get; set; }
	public int ComboMax { get; set; }

	public void AddRun(float meters)
	{
		run += meters;
	}

	public float GetRun()
	{
		return run;
	}

	public int RunnerCollision { get; set; }
	public int SheepCollision { get; set; }
	public int BarrierCollision { get; set; }
	public int BigBarrierCollision { get; set; }
	public int BullCollision { get; set; }
	public int BullmanCollision { get; set; }
	public int PowerlifterCollision { get; set; }
	public int PowerlifterBagCollision { get; set; }
	public int PowerlifterStickCollision { get; set; }
	public int RopersCollision { get; set; }
	public int SheepBagCollision { get; set; }
	public int SheepFlyCollision { get; set; }
	public int SheepFlyGroundCollision { get; set; }
	public int SheepRopeCollision { get; set; }
	public int StatueCollision { get; set; }

	public int JumpCount { get; set; }
	public int PauseCount { get; set; }
	public int CapeCollectCount { get; set; }
	public int AdvertiseCountInRun { get; set; }
	public int AdditionalLifes { get; set; }
	public int SheepBulletCount { get; set; }

	public void AddDeadSheep(int count)
	{
		deadSheep += count;
	}

	public void AddRideSheep(int count)
	{
		rideSheep += count;
	}

	public void AddSheepFly(int count)
	{
		sheepFly += count;
	}

	public void AddDeadPowerLifter(int count)
	{
		deadPowerLifter += count;
	}

	public void AddMegaCoinCollision()
	{
		megaCoinCollision++;
	}

	public void AddUsualCoinCollision()
	{
		usualCoinCollision++;
	}
	#endregion

	/// <summary>
	/// A new run: the run's figures start from zero.
	/// </summary>
	public void LevelStart()
	{
		coin = savedCoin = currentCoinInRun = totalCoinObjectives = 0;
		run = 0f;
		HelmetAdditionCoins = HermesCoinCount = ComboCoinCount = ComboMax = 0;
		RunnerCollision = SheepCollision = BarrierCollision = BigBarrierCollision = BullCollision = BullmanCollision = 0;
		PowerlifterCollision = PowerlifterBagCollision = PowerlifterStickCollision = RopersCollision = 0;
		SheepBagCollision = SheepFlyCollision = SheepFlyGroundCollision = SheepRopeCollision = StatueCollision = 0;
		JumpCount = PauseCount = CapeCollectCount = AdvertiseCountInRun = 0;
		deadSheep = rideSheep = sheepFly = deadPowerLifter = megaCoinCollision = usualCoinCollision = 0;
		Killer = null;
		TimeScale = 1f;
		StartRecrod = Client.Instance.WeekTimeOnLocation(LocationManager.GetPreloadedLocation());
	}

	public void LevelEnd()
	{
		SaveRecord();
	}

	public void PlayerDeath()
	{
		SaveRecord();
	}

	public void PlayerFinish()
	{
	}

	public void PlayerDeathStart()
	{
	}

	/// <summary>
	/// A survival run longer than the record becomes the record.
	/// </summary>
	private void SaveRecord()
	{
		if (IsSurvival && (int)run > LevelLoader.Instance.GetLevelProgress(Constants.LevelPack.SURVIVAL, 0))
		{
			LevelLoader.Instance.SetLevelProgress(Constants.LevelPack.SURVIVAL, 0, (int)run);
		}
	}

	private void Awake()
	{
		instance = this;
		TimeScale = 1f;
	}
}
