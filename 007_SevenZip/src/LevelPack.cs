using UnityEngine;

/// <summary>
/// A level pack as its prefab under "_levelsPacks/" describes it: which pack it is, the names of
/// its levels in order (each a mission scene under "_missions/") and the first extreme level.
/// </summary>
public class LevelPack : MonoBehaviour
{
	[SerializeField]
	private Constants.LevelPack levelPackType;

	[SerializeField]
	private string[] levels;

	/// <summary>
	/// Number, counted from 1, of the first level shown as extreme; past the last level when none
	/// is.
	/// </summary>
	[SerializeField]
	private int extremeIndex = int.MaxValue;

	public Constants.LevelPack LevelPackType
	{
		get { return levelPackType; }
	}

	public int LevelsCount
	{
		get { return levels.Length; }
	}

	public int ExtremeIndex
	{
		get { return extremeIndex; }
	}

	public string LevelName(int index)
	{
		return levels[index];
	}
}
