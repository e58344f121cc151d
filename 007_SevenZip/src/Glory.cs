/*
 * Derives the player's glory rank from GameInfo.MissionStars and holds reward actions keyed by an
 * int. Both rank properties scan the GloryRank values in the order Enum.GetValues returns them,
 * sorted by value. They pick the last value the star count has reached.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public static class Glory
{
	public static GloryRank CurrentRank
	{
		get
		{
			int curCount = GameInfo.MissionStars;
			var values = Enum.GetValues (typeof(GloryRank));
			// Example: with values 0, 10 and 25 and a count of 12, the loop stops at 25 and
			// returns 10, or index 1. A count below the first value still gives the first; a count
			// at or above the last value gives the last.
			for (int i = 0; i < values.Length; ++i) {
				if (curCount < (int)values.GetValue (i)) {
					return (GloryRank)(i > 0 ? (int)values.GetValue (i - 1) : (int)values.GetValue (0));
				}
			}
			return (GloryRank)(int)values.GetValue (values.Length - 1);
		}
	}
	
	public static int CurrentRankIndex
	{
		get
		{
			int curCount = GameInfo.MissionStars;
			var values = Enum.GetValues (typeof(GloryRank));
			for (int i = 0; i < values.Length; ++i) {
				if (curCount < (int)values.GetValue (i)) {
					return (i > 0 ? i - 1 : 0);
				}
			}
			return (values.Length - 1);
		}
	}
	
	public static Dictionary<int, Action> Actions
	{
		get;
		private set;
	}
		
	static private Action ok;
	
	static Glory ()
	{
		// The only entry, under key 10, adds 5 coins to GameInfo.TotalCoin when invoked.
		Actions = new Dictionary<int, Action> ();
		Actions.Add (10, 
			() => {
				GiveCoins(5);
			});
	}
	
	private static void GiveHelmet (OutfitItem item)
	{
	}
	
	private static void GivePowerUp (FM2_PowerUpBase powerUpType)
	{
	}
	
	private static void GiveCoins (int count)
	{
		GameInfo.TotalCoin += count;
	}
}
