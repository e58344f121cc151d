/*
 * Holds one survival difficulty's scene lists and a weighted pick table, loaded by number from a
 * Resources prefab. ChooseScene draws a random slot from the table and maps it into scenes;
 * failures return the "invalid scene name" sentinel, which IsSceneNameValid tests.
 */
using System;
using UnityEngine;

public class DifficultLevel : MonoBehaviour
{
	private const string INVALID_SCENE_NAME = "invalid scene name";

	[SerializeField]
	private string[] allScenes;

	[SerializeField]
	private bool[] allScenesEnabled;

	[SerializeField]
	private string[] scenes;

	[SerializeField]
	private int chanceAll;

	[SerializeField]
	private int[] chancesTable;

	[SerializeField]
	public int level = -1;

	[SerializeField]
	public bool levelEnabled = true;

	public int ScenesCount
	{
		get
		{
			return (this.allScenes != null) ? this.allScenes.Length : 0;
		}
	}

	private static string difficultLevelsRootPath
	{
		get
		{
			return "_survival/";
		}
	}

	private static string FileName(int lvl)
	{
		return "Difficult Level #" + lvl;
	}

	public string SceneName(int index)
	{
		// Out-of-range indices return the sentinel instead of throwing.
		return (index >= 0 && index < this.ScenesCount) ? this.allScenes[index] : "invalid scene name";
	}

	public static DifficultLevel Load(int lvl)
	{
		// Level 3 loads "_survival/Difficult Level #3"; a missing prefab yields null.
		GameObject gameObject = (GameObject)Resources.Load(DifficultLevel.difficultLevelsRootPath + DifficultLevel.FileName(lvl));
		if (gameObject == null)
		{
			return null;
		}
		DifficultLevel component = gameObject.GetComponent<DifficultLevel>();
		return component;
	}

	public string ChooseScene()
	{
		if (this.ScenesCount < 1 || this.chanceAll < 0)
		{
			return "invalid scene name";
		}
		// Random.Range on ints excludes its maximum, giving slots 0 to chanceAll-1. A scene index
		// filling more slots is picked more often.
		return this.scenes[this.chancesTable[UnityEngine.Random.Range(0, this.chanceAll)]];
	}

	public bool IsSceneNameValid(string name)
	{
		return name != "invalid scene name";
	}
}
