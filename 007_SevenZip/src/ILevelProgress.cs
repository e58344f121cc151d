/// <summary> Интерфейс для управления счетчиком прогресса. </summary>
public interface ILevelProgress
{
	/// <summary>
	/// Every call is keyed by level pack; per-level calls also take the level's number within it.
	/// </summary>
	int GetLevelPackSize(Constants.LevelPack id);
	int GetLevelPackProgress(Constants.LevelPack id);
	int GetLevelProgress(Constants.LevelPack id, int number);
	void SetLevelProgress(Constants.LevelPack id, int number, int stars);
	void OpenLevel(Constants.LevelPack id, int number);
}
