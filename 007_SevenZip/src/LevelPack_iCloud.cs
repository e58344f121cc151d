/*
 * Builds a text record of per-pack star ratings from player preferences and restores those ratings
 * from such a record. The record starts with a version header, followed by one '|'-terminated
 * block per pack in the form PackName:digits, with one digit per level. Both directions use the
 * same "packIndex/levelIndex" preference keys. Loading reads the header and does nothing for any
 * version other than "version 1.0".
 */
using UnityEngine;
using System;

public static class LevelPack_iCloud {

	private const string LEVELS_VERSION = "version 1.0";
	
	#region const
	private const string LEVELS_VERSION_1_0 = "version 1.0";
	private const char BLOCK_SEPARATOR = '|';
	private const char INFO_SEPARATOR = ':';
	
	private const int LEVELS_COUNT_VERSION_1_0 = 10;
	private const int LAST_LEVEL_PACK_INDEX = 7;
	#endregion
	
	/// <summary>
	/// Each pack's digits stop after the first level with fewer than one star, and that level's
	/// digit is still written. For example, stars 3, 2, 0 give "RUNNER:320|".
	/// </summary>
	public static string SaveLevelProgress () {
		string levelsInfo = LEVELS_VERSION + BLOCK_SEPARATOR;
		
		Constants.LevelPack levelPack = Constants.LevelPack.RUNNER;
		while ((int)levelPack <= LAST_LEVEL_PACK_INDEX) {
			levelsInfo += levelPack.ToString () + INFO_SEPARATOR;
			for (int i = 0; i < LEVELS_COUNT_VERSION_1_0; i++) {
				int lvlStar = PlayerPrefsWrapper.GetInt((int)levelPack + "/" + i, 0);
				levelsInfo += lvlStar.ToString ();
				if (lvlStar < 1) {
					break;
				}
			}
			levelsInfo += BLOCK_SEPARATOR;
			
			levelPack++;
		}
		
		return levelsInfo;
	}
	
	public static void LoadLevelProgress (string levelsInfo) {
		// The record must contain at least one '|', because IndexOf returns -1 otherwise and
		// Substring then throws.
		string version = levelsInfo.Substring (0, levelsInfo.IndexOf (BLOCK_SEPARATOR));
		
		if (version == LEVELS_VERSION_1_0) {
			LoadLevelProgress_Version_1_0 (levelsInfo);
		}
	}
	
	private static void LoadLevelProgress_Version_1_0 (string levelInfo) {	
		bool readPackMode = true;
		string strPackInfo = string.Empty;
		int curLvlCount = 0;
		Constants.LevelPack curPack = Constants.LevelPack.SURVIVAL;
		
		// Parsing starts just after the header. readPackMode gathers the pack name up to ':', then
		// each digit is stored for the next level until '|'. A zero or a non-digit writes 0 to
		// every remaining level of that pack, so "RUNNER:320|" sets levels 0 and 1 and clears
		// levels 2 through 9.
		for (int i = levelInfo.IndexOf (BLOCK_SEPARATOR) + 1; i < levelInfo.Length; i++) {
			if (readPackMode) {
				if (levelInfo[i] != INFO_SEPARATOR) {
					strPackInfo += levelInfo[i].ToString ();
				} else {
					readPackMode = false;
					curLvlCount = 0;
					curPack = (Constants.LevelPack)System.Enum.Parse(typeof(Constants.LevelPack), strPackInfo);
				}
			} else {
				char ch = levelInfo[i];
				
				if (ch == BLOCK_SEPARATOR) {
					strPackInfo = string.Empty;
					readPackMode = true;
					continue;
				}
					
				int info = 0;	
				if (!int.TryParse(ch.ToString(), out info)) {
					info = 0;	
				}
		
				if (info != 0) {
					PlayerPrefsWrapper.SetInt((int)curPack + "/" + curLvlCount, (int)info);
					curLvlCount++;
				} else {
					for (int k = curLvlCount; k < LEVELS_COUNT_VERSION_1_0; k++) {
						PlayerPrefsWrapper.SetInt((int)curPack + "/" + k, 0);
					}
				}
			}
		}
	}

}
