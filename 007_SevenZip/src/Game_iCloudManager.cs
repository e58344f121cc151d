using System;

/// <summary>
/// State behind the cloud save screens. There is no cloud here: the "cloud" copy (coins and level
/// progress) is kept in the saved settings beside the device's own state.
/// </summary>
public class Game_iCloudManager
{
	private const string ACTIVATED = "iCloudActivated";
	private const string CLOUD_LEVELS = "iCloudLevels";
	private const string CLOUD_COINS = "iCloudCoins";
	private const string CLOUD_DATE = "iCloudDate";

	private static Game_iCloudManager instance;

	public static Game_iCloudManager GetInstance()
	{
		if (instance == null)
		{
			instance = new Game_iCloudManager();
		}
		return instance;
	}

	/// <summary>
	/// On until turned off; wiping the settings turns it on again.
	/// </summary>
	public bool IsActivated
	{
		get { return PlayerPrefsWrapper.GetInt(ACTIVATED, 1) == 1; }
		set { PlayerPrefsWrapper.SetInt(ACTIVATED, value ? 1 : 0); }
	}

	/// <summary>
	/// Copies the device's coins and level progress to the cloud copy; false when the cloud is off.
	/// </summary>
	public bool SaveState()
	{
		if (!IsActivated)
		{
			return false;
		}
		PlayerPrefsWrapper.SetString(CLOUD_LEVELS, LevelPack_iCloud.SaveLevelProgress());
		PlayerPrefsWrapper.SetInt(CLOUD_COINS, GameInfo.GetTotalCoin());
		RefreshNewDate();
		PlayerPrefsWrapper.Save();
		return true;
	}

	/// <summary>
	/// Puts the cloud copy back on the device; false when the cloud is off or holds nothing.
	/// </summary>
	public bool LoadState()
	{
		if (!IsActivated || !PlayerPrefsWrapper.HasKey(CLOUD_LEVELS))
		{
			return false;
		}
		LevelPack_iCloud.LoadLevelProgress(PlayerPrefsWrapper.GetString(CLOUD_LEVELS, string.Empty));
		GameInfo.SetTotalCoin(PlayerPrefsWrapper.GetInt(CLOUD_COINS, 0));
		PlayerPrefsWrapper.Save();
		return true;
	}

	/// <summary>
	/// The player's answer when the two states differ: true keeps the cloud's, false the device's.
	/// </summary>
	public void SetData(bool fromCloud)
	{
		if (fromCloud)
		{
			LoadState();
		}
		else
		{
			SaveState();
		}
	}

	/// <summary>
	/// Stamps the saved state with the current time.
	/// </summary>
	public void RefreshNewDate()
	{
		PlayerPrefsWrapper.SetString(CLOUD_DATE, DateTime.UtcNow.ToString("u"));
	}
}
