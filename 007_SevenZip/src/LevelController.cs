using UnityEngine;

/// <summary>
/// The level being played, in the game scene: survival or a pack's mission, its generator, and the
/// restart.
/// </summary>
public class LevelController : MonoBehaviour
{
	private static LevelController instance;

	[SerializeField]
	private LevelGenerator missionGenerator;

	public static LevelController Instance
	{
		get { return instance; }
	}

	public static bool IsSurvival
	{
		get { return LevelLoader.Instance.CurrentLevelPack == Constants.LevelPack.SURVIVAL; }
	}

	public static bool IsMission
	{
		get { return !IsSurvival; }
	}

	/// <summary>
	/// The pack's number and the level's index (from 0) of the level being played.
	/// </summary>
	public static void GetLevelPackLevel(out int levelPack, out int level)
	{
		levelPack = (int)LevelLoader.Instance.CurrentLevelPack;
		level = LevelLoader.Instance.CurrentLevel;
	}

	public LevelGenerator MissionGenerator
	{
		get { return missionGenerator; }
	}

	/// <summary>
	/// Starts the current level again (the next one after LevelLoader.NextLevel).
	/// </summary>
	public void RestartLevel()
	{
		LevelLoader.Instance.OpenLevel(LevelLoader.Instance.CurrentLevelPack, LevelLoader.Instance.CurrentLevel);
	}

	/// <summary>
	/// Drops the level's objects still waiting to be placed (their pawns), so none of them appears
	/// after the obstacles have been cleared.
	/// </summary>
	public void ClearObjectsPool()
	{
		foreach (PlayObjectPawn pawn in FindObjectsOfType(typeof(PlayObjectPawn)))
		{
			Destroy(pawn.gameObject);
		}
	}

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
