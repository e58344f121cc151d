/// <summary>
/// Asks the player to rate the game, after a few finished runs, until the player has answered.
/// Yes opens the store page; No asks again after as many runs more.
/// </summary>
public class RateMe : IMainThread
{
	private const string KEY_RUNS = "RateMeRuns";

	private const string KEY_ANSWERED = "RateMeAnswered";

	private const int RUNS_BEFORE_ASKING = 3;

	private static RateMe instance;

	public static RateMe Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new RateMe();
			}
			return instance;
		}
	}

	/// <summary>
	/// Shows the question if it is due.
	/// </summary>
	public static void TryShow()
	{
		if (PlayerPrefsWrapper.GetInt(KEY_ANSWERED, 0) != 0 || PlayerPrefsWrapper.GetInt(KEY_RUNS, 0) < RUNS_BEFORE_ASKING)
		{
			return;
		}
		PopupPaperSoftSimple.BuildSimpleWithTitle("Rate the game", "Do you enjoy the game?\nPlease rate it!", new PopupButtonTamplate[] { PopupButtonTamplate.Yes, PopupButtonTamplate.No }, delegate(int id, Popup.ClickType clickType, string info) {
			if (clickType != Popup.ClickType.ON_BUTTON)
			{
				return;
			}
			if (info == PopupButtonTamplate.Yes.ToString())
			{
				PlayerPrefsWrapper.SetInt(KEY_ANSWERED, 1);
				ElsarexAndroidPlugin.Instance.RateMe();
			}
			else
			{
				PlayerPrefsWrapper.SetInt(KEY_RUNS, 0);
			}
			PlayerPrefsWrapper.Save();
		});
	}

	public void LevelStart()
	{
	}

	/// <summary>
	/// Each finished run counts towards asking.
	/// </summary>
	public void LevelEnd()
	{
		PlayerPrefsWrapper.SetInt(KEY_RUNS, PlayerPrefsWrapper.GetInt(KEY_RUNS, 0) + 1);
	}

	public void PlayerDeath()
	{
	}

	public void PlayerFinish()
	{
	}

	public void PlayerDeathStart()
	{
	}
}
