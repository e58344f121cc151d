/*
 * Keeps one-shot flags so that each tracked analytics event is sent only while its stored flag is
 * still true. The static constructor loads every flag from PlayerPrefsWrapper, and each property
 * setter updates the cached field and writes it back as 1 or 0. Each Send method checks its flag,
 * sends the event through Flurry.Send, then clears the flag, so later calls do nothing. Many flags
 * are exposed only as properties, with no send method in this class.
 */
using UnityEngine;

public static class FlurryManager
{
	/// <summary>
	/// These are the storage keys for the flags. Changing a key abandons its stored value, so that
	/// flag reads as true again on the next load.
	/// </summary>
	private const string APP_LAUNCH = "FlAppLaunch";
	private const string PLAY_APHINE = "FlPlayAphine";
	private const string FIRST_BUY = "FlFirstBuy";
	private const string RUN_END = "FlRunEnd";
	
	private const string RESSURECT = "FlRessurect";
	private const string NEXT_BUTTON = "FlNextButton";
	private const string QUIT_BUTTON = "FlQuitButton";
	private const string REPLAY_RS_BUTTON = "FlReplayRSButton";
	private const string MISSIONS_RS = "FlMissionsRS";
	private const string SHARE_RS = "FlShareRS";
	private const string SHOP_OPEN = "FlOpenShop";
	private const string REAL_BUY = "FlRealBuy";
	private const string SECOND_REAL_BUY = "FlSecondRealBuy";
	private const string SKIP_RESSURECT_BUTTON = "FlRessurectSkipButton";
	private const string SOCHI_OPEN = "FlSochiOpen";
	private const string INFERNO_OPEN = "FlInfernoOpen";
	private const string GPG_AUTH = "FlGPGAuth";
	private const string GC_AUTH = "FlGCAuth";
	private const string FB_AUTH = "FlFBAuth";
	private const string DEATH_SHOP = "FlDeathShop";
	private const string BOSS_FIGHT = "FlBossFight";
	private const string BOSS_WIN = "FlBossWin";
	private const string BOSS_LOSE = "FlBossLose";
	
	private const string SOCHI_BUY = "FlSochiBuy";
	private const string INFERNO_BUY = "FlInfernoBuy";

	/// <summary>
	/// Cached copies of the stored flags, so reads never touch storage. A flag is true until
	/// something clears it.
	/// </summary>
	private static bool appLaunch;
	private static bool playAphine;
	private static bool firstBuy;
	private static bool runEnd;
	
	private static bool ressurect;
	private static bool nextButton;
	private static bool quitButton;
	private static bool replayRSButton;
	private static bool missionsRS;
	private static bool shareRS;
	private static bool shopOpen;
	private static bool realBuy;
	private static bool secondRealBuy;
	private static bool skipRessurectButton;
	private static bool sochiOpen;
	private static bool infernoOpen;
	private static bool gpgAuth;
	private static bool gcAuth;
	private static bool fbAuth;
	private static bool deathShop;
	private static bool bossFight;
	private static bool bossWin;
	private static bool bossLose;
	
	private static bool sochiBuy;
	private static bool infernoBuy;
	
	/// <summary>
	/// This runs once, before any member is first used. A key that was never written reads as 1, so
	/// on a fresh install every flag starts as true.
	/// </summary>
	static FlurryManager()
	{
		appLaunch = Get(APP_LAUNCH);
		playAphine = Get(PLAY_APHINE);
		firstBuy = Get(FIRST_BUY);
		runEnd = Get(RUN_END);
		
		ressurect = Get(RESSURECT);
		nextButton = Get(NEXT_BUTTON);
		quitButton = Get(QUIT_BUTTON);
		replayRSButton = Get(REPLAY_RS_BUTTON);
		missionsRS = Get(MISSIONS_RS);
		shareRS = Get(SHARE_RS);
		shopOpen = Get(SHOP_OPEN);
		realBuy = Get(REAL_BUY);
		secondRealBuy = Get(SECOND_REAL_BUY);
		skipRessurectButton = Get(SKIP_RESSURECT_BUTTON);
		sochiOpen = Get(SOCHI_OPEN);
		infernoOpen = Get(INFERNO_OPEN);
		gpgAuth = Get(GPG_AUTH);
		gcAuth = Get(GC_AUTH);
		fbAuth = Get(FB_AUTH);
		deathShop = Get(DEATH_SHOP);
		bossFight = Get(BOSS_FIGHT);
		bossWin = Get(BOSS_WIN);
		bossLose = Get(BOSS_LOSE);
		
		sochiBuy = Get(SOCHI_BUY);
		infernoBuy = Get(INFERNO_BUY);
	}

	/// <summary>
	/// Every property follows this pattern. The setter persists the value straight away, so the
	/// cache and storage stay equal as long as all writes go through the properties.
	/// </summary>
	public static bool AppLaunch
	{
		get
		{
			return appLaunch;
		}
		set
		{
			appLaunch = value;
			Set(APP_LAUNCH, value);
		}
	}

	public static bool PlayAplhine
	{
		get
		{
			return playAphine;
		}
		set
		{
			playAphine = value;
			Set(PLAY_APHINE, value);
		}
	}

	public static bool FirstBuy
	{
		get
		{
			return firstBuy;
		}
		set
		{
			firstBuy = value;
			Set(FIRST_BUY, value);
		}
	}

	public static bool RunEnd
	{
		get
		{
			return runEnd;
		}
		set
		{
			runEnd = value;
			Set(RUN_END, value);
		}
	}

	public static bool Ressurect
	{
		get
		{
			return ressurect;
		}
		set
		{
			ressurect = value;
			Set(RESSURECT, value);
		}
	}

	public static bool NextButton
	{
		get
		{
			return nextButton;
		}
		set
		{
			nextButton = value;
			Set(NEXT_BUTTON, value);
		}
	}

	public static bool QuitButton
	{
		get
		{
			return quitButton;
		}
		set
		{
			quitButton = value;
			Set(QUIT_BUTTON, value);
		}
	}

	public static bool ReplayRSButton
	{
		get
		{
			return replayRSButton;
		}
		set
		{
			replayRSButton = value;
			Set(REPLAY_RS_BUTTON, value);
		}
	}

	public static bool MissionsRS
	{
		get
		{
			return missionsRS;
		}
		set
		{
			missionsRS = value;
			Set(MISSIONS_RS, value);
		}
	}

	public static bool ShareRS
	{
		get
		{
			return shareRS;
		}
		set
		{
			shareRS = value;
			Set(SHARE_RS, value);
		}
	}

	public static bool ShopOpen
	{
		get
		{
			return shopOpen;
		}
		set
		{
			shopOpen = value;
			Set(SHOP_OPEN, value);
		}
	}

	public static bool RealBuy
	{
		get
		{
			return realBuy;
		}
		set
		{
			realBuy = value;
			Set(REAL_BUY, value);
		}
	}
	
	public static bool SecondRealBuy
	{
		get
		{
			return secondRealBuy;
		}
		set
		{
			secondRealBuy = value;
			Set(SECOND_REAL_BUY, value);
		}
	}

	public static bool SkipRessurectButton
	{
		get
		{
			return skipRessurectButton;
		}
		set
		{
			skipRessurectButton = value;
			Set(SKIP_RESSURECT_BUTTON, value);
		}
	}

	public static bool SochiOpen
	{
		get
		{
			return sochiOpen;
		}
		set
		{
			sochiOpen = value;
			Set(SOCHI_OPEN, value);
		}
	}

	public static bool InfernoOpen
	{
		get
		{
			return infernoOpen;
		}
		set
		{
			infernoOpen = value;
			Set(INFERNO_OPEN, value);
		}
	}
	
	public static bool GPGAuth
	{
		get
		{
			return gpgAuth;
		}
		set
		{
			gpgAuth = value;
			Set(GPG_AUTH, value);
		}
	}
	
	public static bool GCAuth
	{
		get
		{
			return gcAuth;
		}
		set
		{
			gcAuth = value;
			Set(GC_AUTH, value);
		}
	}
	
	public static bool FBAuth
	{
		get
		{
			return fbAuth;
		}
		set
		{
			fbAuth = value;
			Set(FB_AUTH, value);
		}
	}
	
	public static bool DeathShop
	{
		get
		{
			return deathShop;
		}
		set
		{
			deathShop = value;
			Set(DEATH_SHOP, value);
		}
	}
	
	public static bool BossFight
	{
		get
		{
			return bossFight;
		}
		set
		{
			bossFight = value;
			Set(BOSS_FIGHT, value);
		}
	}
	
	public static bool BossWin
	{
		get
		{
			return bossWin;
		}
		set
		{
			bossWin = value;
			Set(BOSS_WIN, value);
		}
	}
	
	public static bool BossLose
	{
		get
		{
			return bossLose;
		}
		set
		{
			bossLose = value;
			Set(BOSS_LOSE, value);
		}
	}
	
	public static bool SochiBuy
	{
		get
		{
			return sochiBuy;
		}
		set
		{
			sochiBuy = value;
			Set(SOCHI_BUY, value);
		}
	}
	
	public static bool InfernoBuy
	{
		get
		{
			return infernoBuy;
		}
		set
		{
			infernoBuy = value;
			Set(INFERNO_BUY, value);
		}
	}

	/// <summary>
	/// The flag is cleared only after Send is called, so a repeated call finds it false and sends
	/// nothing.
	/// </summary>
	public static void SendShop()
	{
		if (ShopOpen)
		{
			Flurry.Send("shop_users");
			ShopOpen = false;
		}
	}

	/// <summary>
	/// The product name is appended to the event name: for example, "helmet" gives
	/// "first_purchase_helmet". One flag covers all names, so only the first purchase of any
	/// product is reported.
	/// </summary>
	public static void SendFirstBuy(string name)
	{
		if (FirstBuy)
		{
			Flurry.Send("first_purchase_" + name);
			FirstBuy = false;
		}
	}

	public static void SendBossFight()
	{
		if (BossFight)
		{
			Flurry.Send("users_catch_boss");
			BossFight = false;
		}
	}

	/// <summary>
	/// Win and loss have separate flags, so each outcome is reported once on its own. A loss after
	/// a reported win still sends users_boss_lose.
	/// </summary>
	public static void SendBossEnd(bool win)
	{
		if (win)
		{
			if (BossWin)
			{
				Flurry.Send("users_boss_win");
				BossWin = false;
			}
		}
		else
		{
			if (BossLose)
			{
				Flurry.Send("users_boss_lose");
				BossLose = false;
			}
		}
	}

	/// <summary>
	/// Only Sochi and Inferno have flags here; any other location type matches no case and sends
	/// nothing.
	/// </summary>
	public static void SendLocationBuy(FM2_LocationUpgrade location)
	{
		switch (location.Type)
		{
		case LocationType.Sochi:
			if (SochiBuy)
			{
				Flurry.Send("sochi_purchase_users");
				SochiBuy = false;
			}
			break;
			
		case LocationType.Inferno:
			if (InfernoBuy)
			{
				Flurry.Send("inferno_purchase_users");
				InfernoBuy = false;
			}
			break;
		}
	}

	/// <summary>
	/// Returns true while the purchase event for this location is still unsent. Any other location
	/// type returns false, the same answer as for an event already sent.
	/// </summary>
	public static bool CheckLocationNotSended(FM2_LocationUpgrade location)
	{
		switch (location.Type)
		{
		case LocationType.Sochi:
			return SochiBuy;
			
		case LocationType.Inferno:
			return InfernoBuy;

		default:
			return false;
		}
	}

	/// <summary>
	/// Any stored value other than 1, such as 0 or 2, reads as false.
	/// </summary>
	private static bool IntToBool(int val)
	{
		return (val == 1);
	}

	private static int BoolToInt(bool val)
	{
		return val ? 1 : 0;
	}

	private static void Set(string name, bool value)
	{
		PlayerPrefsWrapper.SetInt(name, BoolToInt(value));
	}

	private static bool Get(string name)
	{
		return IntToBool(PlayerPrefsWrapper.GetInt(name, 1));
	}
}
