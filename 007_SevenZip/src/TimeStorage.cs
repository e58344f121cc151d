using System;

/// <summary>
/// The leaderboard's times: the friends' entries in the order of TimeComparer (the player's own
/// entry among them) and the rows that stand for social buttons.
/// </summary>
public static class TimeStorage
{
	private static HighscoreInfo[] friendsTimes;

	/// <summary>
	/// Setting sorts the entries by TimeComparer and marks the list as changed.
	/// </summary>
	public static HighscoreInfo[] FriendsTimes
	{
		get { return friendsTimes; }
		set
		{
			friendsTimes = value;
			if (friendsTimes != null)
			{
				Array.Sort(friendsTimes, new TimeComparer());
			}
			HaveChange = true;
		}
	}

	public static HighscoreInfo SelfHighscore { get; set; }

	/// <summary>
	/// The player's own running time; 0 when the player has no entry.
	/// </summary>
	public static long SelfTime
	{
		get { return SelfHighscore == null ? 0L : SelfHighscore.MillisecondsRunning; }
	}

	public static int Count
	{
		get { return friendsTimes == null ? 0 : friendsTimes.Length; }
	}

	/// <summary>
	/// Set when the list changes; the leaderboard clears it once it has rebuilt its rows.
	/// </summary>
	public static bool HaveChange { get; set; }

	/// <summary>
	/// The place the time takes among the other entries: the number of other positive times faster
	/// than it. A time of 0 or less goes after all of them.
	/// </summary>
	public static int IndexOfTime(long time)
	{
		int index = 0;
		if (friendsTimes != null)
		{
			foreach (HighscoreInfo info in friendsTimes)
			{
				if (info != SelfHighscore && info.MillisecondsRunning > 0 && (time <= 0 || info.MillisecondsRunning < time))
				{
					index++;
				}
			}
		}
		return index;
	}

	/// <summary>
	/// After a sign-in: drops the rows asking to connect to a network the player is now signed in
	/// to.
	/// </summary>
	public static void RefreshSocialButtons()
	{
		if (friendsTimes == null)
		{
			return;
		}
		bool facebook = FacebookListener.IsLoggedIn;
		bool google = PlayGameServices.isSignedIn();
		friendsTimes = Array.FindAll(friendsTimes, (info) =>
			!(info.Type == HighscoreType.FacebookButton && facebook) &&
			!((info.Type == HighscoreType.GoogleButton || info.Type == HighscoreType.GCButton) && google));
		HaveChange = true;
	}
}
