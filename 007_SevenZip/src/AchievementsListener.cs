using System.Collections.Generic;

/// <summary>
/// Progress towards the achievements, in percent. Every step is saved at once; the run's end
/// sends what changed during the run.
/// </summary>
public class AchievementsListener : IMainThread
{
	private const string PREFS_PREFIX = "Achievement_";

	private const double MAX_PROGRESS = 100d;

	private static AchievementsListener instance;

	private static readonly List<string> changed = new List<string>();

	public static AchievementsListener Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AchievementsListener();
			}
			return instance;
		}
	}

	/// <summary>
	/// Adds percent to the achievement's progress; the progress never goes past 100.
	/// </summary>
	public static void AddProgress(string achievementId, double percent)
	{
		double progress = GetProgress(achievementId);
		if (progress >= MAX_PROGRESS || percent <= 0d)
		{
			return;
		}

		progress = System.Math.Min(MAX_PROGRESS, progress + percent);
		PlayerPrefsWrapper.SetFloat(PREFS_PREFIX + achievementId, (float)progress);

		if (!changed.Contains(achievementId))
		{
			changed.Add(achievementId);
		}
	}

	private static double GetProgress(string achievementId)
	{
		return PlayerPrefsWrapper.GetFloat(PREFS_PREFIX + achievementId, 0f);
	}

	/// <summary>
	/// Sends the run's progress: the changed achievements are reported and saved.
	/// </summary>
	public void RefreshAtEnd()
	{
		if (changed.Count == 0)
		{
			return;
		}

		foreach (string achievementId in changed)
		{
			UnityEngine.Debug.Log("[Achievements] " + achievementId + " : " + GetProgress(achievementId) + "%");
		}
		changed.Clear();
		PlayerPrefsWrapper.Save();
	}

	public void LevelStart()
	{
	}

	public void LevelEnd()
	{
		RefreshAtEnd();
	}

	public void PlayerDeath()
	{
		RefreshAtEnd();
	}

	public void PlayerFinish()
	{
	}

	public void PlayerDeathStart()
	{
	}
}
