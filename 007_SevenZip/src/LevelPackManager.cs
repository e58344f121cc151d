/*
 * Serves LevelPack components from prefabs under "_levelsPacks/", either by name or by pack type.
 * A lookup by type goes through resPaths in order, strips each path to a bare file name, loads it,
 * and returns the first pack whose LevelPackType matches. One lookup can therefore load every
 * listed pack.
 */
using UnityEngine;

public sealed class LevelPackManager : ResourcesManager
{
	public LevelPackManager()
	{
		RootPath = "_levelsPacks/";
	}
	
	public static new LevelPackManager Instance
	{
		get
		{
			ResourcesController rInst = ResourcesController.Instance;
			if (rInst != null)
			{
				LevelPackManager man = rInst.GetInstance<LevelPackManager>();
				if (man != null)
					return man;
			}
			return (LevelPackManager)GetInstance("LevelPackManager");
		}
	}
	
	public LevelPack this[string levelPackName]
	{
		get
		{
			GameObject go = LoadResource(levelPackName) as GameObject;
			return (go == null)?null:(LevelPack)go.GetComponent<LevelPack>();
		}
	}
	
	public LevelPack this[Constants.LevelPack LevelPackType]
	{
		get
		{
			for (int i=0; i < ResourcesCount; ++i)
			{
				LevelPack lp = this[NameByIndex(i)];
				if (lp != null && lp.LevelPackType == LevelPackType)
					return lp;
			}
			return null;
		}
	}
	
	/// <summary>
	/// Drops the directory and the extension. For "packs/Forest.prefab", the dot at 12 sets the end
	/// to 11 and the slash at 5 sets the start to 6, giving "Forest". A dot at index 0 is not
	/// treated as an extension, and an empty string yields an empty string.
	/// </summary>
	public static string GetFileNameWithoutExtensionFast(string value)
	{
        int length = value.Length - 1;
        for (int i = length; i >= 1; i--)
            if (value[i] == '.')
            {
                length = i-1;
                break;
            }
        int start = 0;
        for (int i = length-1; i >= 0; i--)
            if (value[i] == '/' || value[i] == '\\')
            {
                start = i+1;
                break;
            }
        return value.Substring(start, length - start + 1);	
	}
	
	public string NameByIndex(int index)
	{
		// An index outside resPaths gives an empty name, and the indexer turns that into null.
		return (index > -1 && index < ResourcesCount)? GetFileNameWithoutExtensionFast(resPaths[index]):string.Empty;
	}
}
