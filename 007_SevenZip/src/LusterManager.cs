/*
 * Shows level titles and delayed hints at the start of mission levels. LevelStart puts "Level
 * pack-level" in the centre and arms a timer. Update then waits HINTS_DELAY seconds of frame time
 * and shows the level's hints at the top left once. The remaining level callbacks do nothing.
 */
using UnityEngine;

public class LusterManager : MonoBehaviour, IMainThread
{
	public static LusterManager Insatnce { get; private set; }

	private const float HINTS_DELAY = 1f;

	private bool needHints;

	private float timeHints;

	private void Start()
	{
		// Registers the singleton, and itself with MainThread, in Start.
		Insatnce = this;
		MainThread.GetInstance().AddListener(this);
	}

	public bool isDay()
	{
		return BackgroundController.Instance.CurrentNychthemeron() == SkyState.Day;
	}

	public void LevelStart()
	{
		ShowLevel();
	}

	public void LevelEnd()
	{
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

	private void NormalizeAll()
	{
		TittleManager.Instance.ForceHide();
		needHints = false;
	}

	private void ShowLevel()
	{
		if (LevelController.IsMission)
		{
			int pack = -1;
			int level = -1;
			// The level arrives zero-based and is shown one-based: pack 2, level 0 gives "Level
			// 2-1". A negative pack or level skips both the title and the hints.
			LevelController.GetLevelPackLevel(out pack, out level);
			if (pack >= 0 && level >= 0)
			{
				TittleInfo[] tittles = new TittleInfo[1];
				tittles[0] = new TittleInfo("Level " + pack + "-" + (level + 1), 0f, 2f);
				TittleInfo[] tittle = tittles;
				if (TittleManager.Instance != null)
				{
					TittleManager.Instance.ShowText(tittle, TittlePos.Center);
				}
				needHints = true;
				timeHints = 0f;
			}
		}
	}

	private void ShowLevelsHints()
	{
		if (needHints)
		{
			// Accumulates Time.deltaTime, so the delay stops while time is scaled to zero.
			timeHints += Time.deltaTime;
			if (timeHints >= HINTS_DELAY)
			{
				// Cleared before showing, so the hints appear once per level start.
				needHints = false;
				int pack = -1;
				int level = -1;
				LevelController.GetLevelPackLevel(out pack, out level);
				if (pack >= 0 && level >= 0 && TittleManager.Instance != null)
				{
					TittleManager.Instance.ShowText(HintsStorage.GetTittles(pack, level), TittlePos.LeftTop);
				}
			}
		}
	}

	private void Update()
	{
		ShowLevelsHints();
	}
}
