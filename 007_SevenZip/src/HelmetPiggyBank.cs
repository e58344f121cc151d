using UnityEngine;

/// <summary>
/// Pays a bonus on coins at the end of a won level. Update keeps
/// PropertiesResolverCoins.coinMultipler equal to percent. When MainThread reports LevelEnd in the
/// Win state, Calculate adds that percentage of the current coins once and shows a title. The
/// static added flag, reset by Start and LevelStart, stops a second payment in the same level, and
/// the static instance exposes the live helmet until it is destroyed.
/// </summary>
public class HelmetPiggyBank : HelmetBase, IMainThread
{
	public static HelmetPiggyBank Instance
	{
		get
		{
			return HelmetPiggyBank.instance;
		}
	}

	public override string[] GetDescription()
	{
		return this.description;
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		if (firstInit && MainThread.GetInstance() != null)
		{
			MainThread.GetInstance().AddListener(this);
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		HelmetPiggyBank.instance = null;
		// Resets the multiplier to 0 so no bonus is computed once the helmet is gone.
		PropertiesResolverCoins.coinMultipler = 0f;
		if (MainThread.GetInstance() != null)
		{
			MainThread.GetInstance().RemoveListener(this);
		}
	}

	public void LevelStart()
	{
		HelmetPiggyBank.added = false;
		HelmetPiggyBank.instance = this;
	}

	private void Start()
	{
		HelmetPiggyBank.added = false;
		HelmetPiggyBank.instance = this;
	}

	public void Calculate()
	{
		if (!HelmetPiggyBank.added)
		{
			int num = GameInfo.GetInstance().GetCoinCurrent();
			// Example: 237 coins at 10 percent gives 237*10*0.01 = 23.7, rounded to 24.
			num = (int)Mathf.Round((float)num * PropertiesResolverCoins.coinMultipler * 0.01f);
			GameInfo.GetInstance().AddCoin(num);
			// The bonus is also tracked separately in HelmetAdditionCoins.
			GameInfo.GetInstance().HelmetAdditionCoins += num;
			TittleInfo[] tittleInfo = new TittleInfo[]
			{
				new TittleInfo(string.Format("{0} BONUS COINS !", num), 0f, 2.5f)
			};
			// Without a TittleManager the title is skipped, but the coins are still added and the
			// flag is still set.
			if (TittleManager.Instance != null)
			{
				TittleManager.Instance.ShowText(tittleInfo, TittlePos.Center);
			}
			HelmetPiggyBank.added = true;
		}
	}

	public void LevelEnd()
	{
		if (MainThread.GetInstance().SurvivalGameState == MainThread.SurvivalGameStates.Win)
		{
			this.Calculate();
		}
	}

	public void PlayerDeath()
	{
	}

	public void PlayerFinish()
	{
	}

	private void Update()
	{
		PropertiesResolverCoins.coinMultipler = percent;
	}

	public void PlayerDeathStart()
	{
	}

	private static HelmetPiggyBank instance;

	[SerializeField]
	private string[] description;

	[SerializeField]
	private float percent = 10f;

	public static bool added = false;
}
