using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads assets of a location from its asset bundle: the one LocationDownloader saved under
/// persistentDataPath/asset_bundles/, else the one that came with the game (streaming assets).
/// </summary>
public class AssetBundleLoader : MonoBehaviour
{
	/// <summary> An asset asked for and what was loaded for it (null if the bundle has none) </summary>
	public class BundleItem
	{
		public string name;
		public UnityEngine.Object obj;
	}

	/// <summary>
	/// Asks for the named assets of a location. Load starts loading; once done, items holds one entry
	/// per name, in the order of the names, and the callback is called.
	/// </summary>
	public class BundleReceiver
	{
		public BundleItem[] items = null;

		private LocationType location;
		private string[] names;
		private Action onLoaded;

		public BundleReceiver(LocationType location, string[] names, Action onLoaded)
		{
			this.location = location;
			this.names = names;
			this.onLoaded = onLoaded;
		}

		public void Load()
		{
			Instance.StartCoroutine(Instance.LoadItems(location, names, this));
		}

		internal void Loaded(BundleItem[] items)
		{
			this.items = items;
			if (onLoaded != null)
			{
				onLoaded();
			}
		}
	}

	private static AssetBundleLoader instance = null;

	private static AssetBundleLoader Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("AssetBundleLoader");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<AssetBundleLoader>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Where the location's bundle is: the downloaded one if there is one, else the game's own.
	/// </summary>
	private static string GetBundlePath(LocationType location)
	{
		string nameOnClient;
		if (!LocationDownloader.LOCATIONS_NAMES_ON_CLIENT.TryGetValue(location, out nameOnClient))
		{
			return null;
		}
		string path = Application.persistentDataPath + "/asset_bundles/" + nameOnClient + ".unity3d";
		if (!File.Exists(path))
		{
			path = Application.streamingAssetsPath + "/" + nameOnClient + ".unity3d";
		}
		return path;
	}

	private IEnumerator LoadItems(LocationType location, string[] names, BundleReceiver receiver)
	{
		// The bundle is read on the next frame, as a load from disk is never at once.
		yield return null;

		BundleItem[] items = new BundleItem[names.Length];
		string path = GetBundlePath(location);
		AssetBundle bundle = (path == null) ? null : AssetBundle.CreateFromFile(path);
		for (int i = 0; i < names.Length; i++)
		{
			items[i] = new BundleItem();
			items[i].name = names[i];
			items[i].obj = (bundle == null) ? null : bundle.Load(names[i]);
		}
		if (bundle != null)
		{
			bundle.Unload(false);
		}

		receiver.Loaded(items);
	}
}
