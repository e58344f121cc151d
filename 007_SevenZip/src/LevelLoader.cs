using UnityEngine;
using Loader;

/// <summary>
/// Level packs, levels, stars and progress. A level's progress is saved under "pack/level" (the
/// pack's number): its stars, or for survival's only level the record in meters. It also keeps
/// the level being played and, once a load has gone through the loading scene, loads the scene
/// MainMenuStats.SceneToLoad names.
/// </summary>
public class LevelLoader : ILoadManagerListener
{
	public const int MAX_STARS = 3;

	private static LevelLoader instance;

	private Constants.LevelPack currentLevelPack = Constants.LevelPack.SURVIVAL;
	private int currentLevel;

	public static LevelLoader Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LevelLoader();
				LoadManager.AddListener(instance);
			}
			return instance;
		}
	}

	/// <summary>
	/// The pack of the level opened last, the one being played.
	/// </summary>
	public Constants.LevelPack CurrentLevelPack
	{
		get { return currentLevelPack; }
	}

	public int CurrentLevel
	{
		get { return currentLevel; }
	}

	private static string Key(Constants.LevelPack levelPack, int level)
	{
		return (int)levelPack + "/" + level;
	}

	public int GetLevelProgress(Constants.LevelPack levelPack, int level)
	{
		return PlayerPrefsWrapper.GetInt(Key(levelPack, level), 0);
	}

	public void SetLevelProgress(Constants.LevelPack levelPack, int level, int progress)
	{
		PlayerPrefsWrapper.SetInt(Key(levelPack, level), progress);
	}

	/// <summary>
	/// Survival: the record in meters. Other packs: how many levels from the first on have stars,
	/// so progress 3 means levels 1 to 3 are passed and level 4 is open.
	/// </summary>
	public int GetLevelPackProgress(Constants.LevelPack levelPack)
	{
		if (levelPack == Constants.LevelPack.SURVIVAL)
		{
			return GetLevelProgress(levelPack, 0);
		}
		int passed = 0;
		while (GetLevelProgress(levelPack, passed) > 0)
		{
			passed++;
		}
		return passed;
	}

	public int GetLevelPackSize(Constants.LevelPack levelPack)
	{
		LevelPack pack = LevelPackManager.Instance[levelPack];
		return pack == null ? 0 : pack.LevelsCount;
	}

	/// <summary>
	/// How many levels of the pack have all the stars.
	/// </summary>
	public int GetMaxStarsCount(Constants.LevelPack levelPack)
	{
		int count = 0;
		int size = GetLevelPackSize(levelPack);
		for (int i = 0; i < size; i++)
		{
			if (GetLevelProgress(levelPack, i) >= MAX_STARS)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Survival and the first pack are always open; every other pack opens once all levels of the
	/// pack before it are passed.
	/// </summary>
	public bool LevelPackOpened(Constants.LevelPack levelPack)
	{
		if (levelPack <= Constants.LevelPack.RUNNER)
		{
			return true;
		}
		Constants.LevelPack previous = levelPack - 1;
		int size = GetLevelPackSize(previous);
		return size > 0 && GetLevelPackProgress(previous) >= size;
	}

	/// <summary>
	/// True when the level is the pack's last and every level of the pack is passed.
	/// </summary>
	public bool LevelPackPassed(Constants.LevelPack levelPack, int level)
	{
		int size = GetLevelPackSize(levelPack);
		return size > 0 && level == size - 1 && GetLevelPackProgress(levelPack) >= size;
	}

	public int ExtremeIndex(Constants.LevelPack levelPack)
	{
		LevelPack pack = LevelPackManager.Instance[levelPack];
		return pack == null ? int.MaxValue : pack.ExtremeIndex;
	}

	/// <summary>
	/// Starts the level through the loading scene. A level not open yet (its pack closed, or the
	/// level past the first one without stars) is not started.
	/// </summary>
	public void OpenLevel(Constants.LevelPack levelPack, int level = 0)
	{
		if (levelPack != Constants.LevelPack.SURVIVAL && (!LevelPackOpened(levelPack) || level > GetLevelPackProgress(levelPack)))
		{
			Debug.LogWarning("LevelLoader: level " + level + " of " + levelPack + " is not open");
			return;
		}
		currentLevelPack = levelPack;
		currentLevel = level;
		MainMenuStats.SceneToLoad = LoadingScene.Game;
		LoadManager.LoadLevelAsync(LoadManager.LOADING_SCENE_NAME);
	}

	/// <summary>
	/// Moves on to the next level of the pack; false, staying where it is, at the pack's last level.
	/// </summary>
	public bool NextLevel()
	{
		if (currentLevel + 1 < GetLevelPackSize(currentLevelPack))
		{
			currentLevel++;
			return true;
		}
		return false;
	}

	public void SceneLoaderEvent(LoadManagerEvents ev, string sceneName)
	{
		if (ev == LoadManagerEvents.Done && sceneName == LoadManager.LOADING_SCENE_NAME)
		{
			switch (MainMenuStats.SceneToLoad)
			{
				case LoadingScene.Game:
					LoadManager.LoadLevelAsync(LoadManager.GAME_SCENE_NAME);
					break;
				case LoadingScene.Market:
					LoadManager.LoadLevelAsync(LoadManager.MARKET_SCENE_NAME);
					break;
				default:
					LoadManager.LoadLevelAsync(LoadManager.MAINMENU_SCENE_NAME);
					break;
			}
		}
	}
}
