/*
 * Holds sound clips grouped by folder in parallel serialized arrays and hands them out by full
 * name or at random from a folder. Folder index f owns the slice of foldersSounds that starts at
 * folderOffset[f] and holds foldersFileCount[f] clips, while names lines up with foldersSounds for
 * lookup by name. Outside the main menu, OnAwake starts a two-step bundle load: first a text list
 * of paths, then the clips it names. ComplateSounds appends those clips to the arrays, has
 * SoundsPlayer rebuild its indexes and then notifies waiting listeners. When the scene unloads,
 * the arrays are cut back to their pre-bundle lengths.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Менеджер для управления звуками и музыкой.
/// Групирует звуки по папкам и возвращает случайный звук из указанной папки
/// </summary>
public sealed class SoundsManager : ResourcesManager
{
	[SerializeField]
	private string[] names;
	[SerializeField]
	private string[] folders;
	[SerializeField]
	private int[] foldersFileCount;
	[SerializeField]
	private int[] folderOffset;
	[SerializeField]
	private AudioClip[] foldersSounds;
	
	/// <summary>
	/// Listeners waiting for the bundle clips. ComplateSounds calls them and empties the list, and
	/// either failed load step empties it without calling them.
	/// </summary>
	private List<ISoundBundleLoader> soundListeners;
	private TextAsset assetBundleNames;
	/// <summary>
	/// Serves both load steps: first the path list, then ComplatePaths replaces it with the
	/// receiver for the clips.
	/// </summary>
	private AssetBundleLoader.BundleReceiver bundleReceiver;
	private LocationType location;
	private string[] assetBundlePaths;
	private bool soundBundleLoaded;
	
	/// <summary>
	/// Array lengths before bundle entries were appended. ComplateSounds saves them, and
	/// UnitySceneUnLoaded uses them to drop the appended entries.
	/// </summary>
	private int namesLength;
	private int foldersLength;
	private int foldersFileCountLength;
	private int folderOffsetLength;
	private int foldersSoundsLength;

	
	public SoundsManager()
		: base()
	{
		RootPath = "_sounds/";
		needLoadAllResourcesOnAwake = true;
	}
	
	public static SoundsManager Instance
	{
		get 
		{
			// Prefers the manager registered with ResourcesController and falls back to the lookup
			// by type name.
			var controller = ResourcesController.Instance;
			if (controller != null)
			{
				var manager = controller.GetInstance<SoundsManager>();
				if (manager != null)
				{
					return manager;
				}
			}
			return (SoundsManager)ResourcesManager.GetInstance("SoundsManager");
		}
	}
	
	/// <summary>
	/// Возвращает список имен папок
	/// </summary>
	public string[] Folders
	{
		get { return folders; }
	}
	
	/// <summary>
	/// Возвращает индекс папки в массиве папок
	/// </summary>
	/// <param name="folderPath"> Имя папки</param>
	public int GetFolderIndex(string folderPath)
	{
		// Linear search that returns the first matching folder, or -1 when folders is null or the
		// name is absent. The overloads taking names pass this -1 on and get null or -1 back.
		if (folders == null)
		{
			return -1;
		}
		for (int i = 0; i < folders.Length; i++)
		{
			if (folders[i] == folderPath)
			{
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Возвращает случайный сэмпл из указанной папки
	/// </summary>
	/// <param name="folderPath"> Имя папки</param>
	public AudioClip GetRandomClipFromFolder(string folderPath)
	{
		int folderIndex = GetFolderIndex(folderPath);
		return GetRandomClipFromFolder(folderIndex);
	}
	
	/// <summary>
	/// Возвращает случайный сэмпл из папки с указанным индексом
	/// </summary>
	/// <param name="folderIndex"> Индекс папки</param>
	public AudioClip GetRandomClipFromFolder(int folderIndex)
	{
		if (folderIndex < 0 || folderIndex >= folders.Length)
		{
			return null;
		}
		if (foldersFileCount[folderIndex] <= 0)
		{
			return null;
		}
		try
		{
			// Random.Range with int arguments excludes the upper bound, so with offset 10 and 3
			// files the index is 10, 11 or 12. An index past the end of foldersSounds is caught
			// and yields null.
			int extIndex = folderOffset[folderIndex] + UnityEngine.Random.Range(0, foldersFileCount[folderIndex]);
			return foldersSounds[extIndex];
		}
		catch
		{
			return null;
		}
	}
	
	/// <summary>
	/// Возвращает количество файлов в папке с заданным индексом
	/// </summary>
	/// <param name="folderIndex"> Индекс папки</param>
	public int GetFilesCountInFolder(int folderIndex)
	{
		// -1 marks a bad index, as distinct from a real count of 0.
		if (folderIndex < 0 || foldersFileCount == null || folderIndex >= foldersFileCount.Length)
		{
			return -1;
		}
		return foldersFileCount[folderIndex];
	}
	
	/// <summary>
	/// Возвращает количество файлов в папке с заданным именем
	/// </summary>
	/// <param name="folderName"> название папки</param>
	public int GetFilesCountInFolder(string folderName)
	{
		int folderIndex = GetFolderIndex(folderName);
		return GetFilesCountInFolder(folderIndex);
	}
	
	/// <summary>
	/// Индексатор по имени файла
	/// </summary>
	/// <param name="name"> полный путь к файлу относительно папки Resources</param>
	public AudioClip this[string name]
	{
		get
		{
			try
			{
				// A missing name makes IndexOf return -1, and the out-of-range access is caught
				// and returns null; a null names array is caught the same way.
				return foldersSounds[Array.IndexOf(names, name)];
			}
			catch
			{
				return null;
			}
		}
	}
	
	private void ComplateSounds()
	{
		if (bundleReceiver.items == null)
		{
			Debug.Log("bundleReceiver.items==null");
			soundListeners.Clear();
			return;
		}
		
		// The lengths are saved before any array is replaced, so they describe only the serialized
		// content.
		namesLength = names.Length;
		foldersLength = folders.Length;
		foldersFileCountLength = foldersFileCount.Length;
		folderOffsetLength = folderOffset.Length;
		foldersSoundsLength = foldersSounds.Length;
		
		List<string> tempNames = new List<string>(names);
		tempNames.AddRange(assetBundlePaths);
		names = tempNames.ToArray();
		
		// Bundle folders not listed yet are appended in order of first appearance, so new folder
		// indexes start at foldersLength.
		List<string> tempFolders = new List<string>(folders);
		foreach (string assetBundlePath in assetBundlePaths)
		{
			string assetFolder = GetDirectoryNameCustom(assetBundlePath);
			if (!tempFolders.Contains(assetFolder))
			{
				tempFolders.Add(assetFolder);
			}
		}
		folders = tempFolders.ToArray();
		
		List<int> tempFoldersFileCount = new List<int>(foldersFileCount);
		List<int> tempFolderOffset = new List<int>(folderOffset);
		List<AudioClip> tempFoldersSounds = new List<AudioClip>(foldersSounds);

		// New clips go after the last serialized folder's slice: if that slice starts at 40 with 5
		// files, the first new folder starts at 45. This needs at least one serialized folder,
		// since with an empty array Length-1 is -1.
		int offset = folderOffset[folderOffset.Length-1] + foldersFileCount[foldersFileCount.Length-1];
		for (int folderIndex = foldersLength; folderIndex < tempFolders.Count; folderIndex++)
		{
			List<AudioClip> tempFolderSounds = new List<AudioClip>();
			// items[j] is the object loaded for assetBundlePaths[j], so clips are matched to
			// folders by path index. Entries that are not AudioClips are skipped and not counted.
			for (int j = 0; j < assetBundlePaths.Length; j++)
			{
				if (GetDirectoryNameCustom(assetBundlePaths[j]).Equals(tempFolders[folderIndex]))
				{
					AudioClip audioclip = bundleReceiver.items[j].obj as AudioClip;
					if (audioclip == null)
					{
						Debug.Log("ComplateSounds: AudioClip is null");
						continue;
					}
					tempFolderSounds.Add(audioclip);
				}
			}

			tempFoldersFileCount.Add(tempFolderSounds.Count);
			tempFolderOffset.Add(offset);
			// As long as foldersFileCount has one entry per serialized folder,
			// tempFoldersFileCount[folderIndex] is the count just added.
			offset += tempFoldersFileCount[folderIndex];
			tempFoldersSounds.AddRange(tempFolderSounds);
		}
		foldersFileCount = tempFoldersFileCount.ToArray();
		folderOffset = tempFolderOffset.ToArray();
		foldersSounds = tempFoldersSounds.ToArray();
		
		// SoundsPlayer's folder-name map is rebuilt against the extended folders before any
		// listener is notified.
		SoundsPlayer.Instance.UpdateIndexes();
		
		for (int counter=0; counter<soundListeners.Count; counter++)
		{
			soundListeners[counter].OnLoaded();
		}
		soundListeners.Clear();
		// From here on, AddListener calls a new listener at once instead of queuing it.
		soundBundleLoaded = true;
	}
	
	private void ComplatePaths()
	{
		if (bundleReceiver.items == null || bundleReceiver.items[0].obj == null)
		{
			Debug.Log("bundleReceiver.items==null || bundleReceiver.items[0].obj==null");
			soundListeners.Clear();
			return;
		}
		
		// The only item of the first load is the text asset that lists the clip paths.
		assetBundleNames = (TextAsset)bundleReceiver.items[0].obj;
		
		if (assetBundleNames.text.Length == 0)
		{
			Debug.Log("assetBundleNames.text.Length==0");
			soundListeners.Clear();
			return;
		}
		
		// Takes one path per line. StringSplitOptions.None keeps empty entries, such as the one
		// after a trailing newline.
		assetBundlePaths = assetBundleNames.text.Split(new string[]{"\n"}, StringSplitOptions.None);
		bundleReceiver = new AssetBundleLoader.BundleReceiver(location, assetBundlePaths, ComplateSounds);
		
		bundleReceiver.Load();
	}
	
	private string GetDirectoryNameCustom(string path)
	{
		// Returns the part before the last slash, so "a/b/c" gives "a/b". A path with no slash
		// makes LastIndexOf return -1, and Substring then throws.
		return path.Substring(0, path.LastIndexOf("/"));
	}
	
	/// <summary>
	/// Duplicates are ignored. soundListeners exists only after StartLoadSoundsFromBundle passed
	/// its play-mode and scene check.
	/// </summary>
	public void AddListener(ISoundBundleLoader listener)
	{
		if (soundBundleLoaded)
		{
			listener.OnLoaded();
			return;
		}
		if (!soundListeners.Contains(listener))
		{
			soundListeners.Add(listener);
		}
	}
	
	private void UnlinkBundleRes<arr>(ref arr[] a, int len)
	{
		// Copies the first len elements into a new array; an array already at or below len is left
		// as it is. For example, 120 names with a saved length of 100 become 100.
		if(len >= a.Length)
		{
			return;
		}
		var _a = new arr[len];
		for (int i=0; i<len; i++)
		{
			_a[i] = a[i];
		}
		a = _a;
	}
	
	public override void UnitySceneUnLoaded()
	{
		base.UnitySceneUnLoaded();
		// The saved lengths are only valid after ComplateSounds ran. GC.Collect follows so the
		// dropped clip references can be reclaimed.
		if (soundBundleLoaded)
		{
			UnlinkBundleRes<string>(ref names, namesLength);
			UnlinkBundleRes<string>(ref folders, foldersLength);
			UnlinkBundleRes<int>(ref foldersFileCount, foldersFileCountLength);
			UnlinkBundleRes<int>(ref folderOffset, folderOffsetLength);
			UnlinkBundleRes<AudioClip>(ref foldersSounds, foldersSoundsLength);
			GC.Collect();
		}
	}

	private void StartLoadSoundsFromBundle()
	{
		soundBundleLoaded = false;
		// Bundle sounds load only in play mode outside the main menu, and the receiver is given
		// the last chosen location.
		if (Application.isPlaying && Application.loadedLevelName != "MainMenu")
		{
			soundListeners = new List<ISoundBundleLoader>();
			location = LocationManager.GetLastChoosedLocation();
			bundleReceiver = new AssetBundleLoader.BundleReceiver(location, new string[]{"assetBundleNames"}, ComplatePaths);
			bundleReceiver.Load();
		}
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
		StartLoadSoundsFromBundle();
	}
}
