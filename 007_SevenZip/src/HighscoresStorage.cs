using System;
using System.Collections.Generic;

/// <summary>
/// The friends' distance records, taken from the leaderboard's entries in TimeStorage: one entry
/// per score, keyed by score.
/// </summary>
public static class HighscoresStorage
{
	private static SortedList<int, HighscoreInfo> friendsScoresList;

	/// <summary>
	/// Ascending by score; null until the first Refresh.
	/// </summary>
	public static SortedList<int, HighscoreInfo> FriendsScoresList
	{
		get { return friendsScoresList; }
	}

	/// <summary>
	/// The same entries from the highest score down.
	/// </summary>
	public static HighscoreInfo[] FriendsScores
	{
		get
		{
			if (friendsScoresList == null)
			{
				return null;
			}
			HighscoreInfo[] scores = new HighscoreInfo[friendsScoresList.Count];
			friendsScoresList.Values.CopyTo(scores, 0);
			Array.Reverse(scores);
			return scores;
		}
	}

	public static int Count
	{
		get { return friendsScoresList == null ? 0 : friendsScoresList.Count; }
	}

	/// <summary>
	/// Rebuilds the list from TimeStorage; entries without a score are left out, and of equal scores
	/// the first is kept.
	/// </summary>
	public static void Refresh()
	{
		SortedList<int, HighscoreInfo> list = new SortedList<int, HighscoreInfo>();
		if (TimeStorage.FriendsTimes != null)
		{
			foreach (HighscoreInfo info in TimeStorage.FriendsTimes)
			{
				if (info.Score > 0 && !list.ContainsKey(info.Score))
				{
					list.Add(info.Score, info);
				}
			}
		}
		friendsScoresList = list;
	}
}
