/*
 * Base for asset managers. It loads assets from Resources under a root folder and caches each by
 * name in a hashtable, so repeated requests return the same object. Subclasses set RootPath in
 * their constructors and add typed accessors; resPaths lists known names for counting, indexing
 * and optional preloading. The scene-load hook can preload every listed name before calling
 * OnAwake. The unload hook empties the cache and forces a garbage collection.
 */
using UnityEngine;
using System.Collections;

public abstract class ResourcesManager : MonoBehaviour
{
	[SerializeField]
	public string[] resPaths;
	
	protected bool needLoadAllResourcesOnAwake = false;
	
	[SerializeField]
	private string rootPath = string.Empty;
	
	public ResourcesManager()
	{
		rootPath = string.Empty;
	}
	
	private  Hashtable loaded = new Hashtable();
	
	/// <summary>
	/// Fallback used when no controller exists. It loads the prefab "_managers/&lt;typeName&gt;"
	/// and takes the component of the same name, logging and returning null when it is missing.
	/// </summary>
	protected static ResourcesManager GetInstance(string typeName)
	{
		GameObject go = (GameObject)Resources.Load("_managers/"+typeName);
		ResourcesManager ins = null;
		try
		{
			ins = go != null ? (ResourcesManager)go.GetComponent(typeName) : null;
		}
		catch (System.Exception)
		{
			Debug.LogWarning("Can't load "+typeName);
			return null;
		}
		
		if (ins == null)
		{
			Debug.Log(typeName+" is not found in resources-folder!");
		}

		return ins;
	}
	
	/// <summary>
	/// The base always returns null; each subclass hides it with its own static Instance.
	/// </summary>
	public static ResourcesManager Instance
	{
		get
		{
			return null;
		}
	}
	
	public string RootPath
	{
		get
		{
			CheckRootPath();
			return rootPath;
		}
		set
		{
			rootPath = value;
			CheckRootPath();
		}
	}
	
	public Object this[string name]
	{
		get
		{
			return LoadResource(name);
		}
	}
	
	public virtual bool UnLoad(string name)
	{
		// Returns true only when the name was cached; it unloads the asset if it is still alive
		// and drops the entry.
		if (loaded == null) loaded = new Hashtable();
		if (loaded.ContainsKey(name))
		{
			Object obj = (Object)loaded[name];
			if (obj != null)
			{
				Resources.UnloadAsset(obj);
			}
			loaded.Remove(name);
			return true;
		}
		return false;
	}
	
	protected virtual void OnAwake()
	{
	}
	
	public int ResourcesCount 
	{
		get
		{
			return (resPaths == null)? 0 : resPaths.Length;
		}
	}
	
	public int ResourceIndex(string name)
	{
		for (int i=0; i < ResourcesCount; ++i)
		{
			if (ResourceName(i) == name) return i;
		}
		return -1;
	}
	
	public string ResourceName(int index)
	{
		if (index < 0 || index >= ResourcesCount)
			return string.Empty;
		return resPaths[index];
	}
		
	protected void CheckRootPath()
	{
		// Normalises the root: backslashes become slashes, doubled slashes collapse, and a
		// trailing slash is added. For example, "a\b" becomes "a/b/". An empty root stays empty.
		if (rootPath != string.Empty)
		{
			rootPath = rootPath.Replace("//","/");
			rootPath = rootPath.Replace("\\","/");
			rootPath = rootPath.Replace("//","/");
			if (rootPath[rootPath.Length - 1] != '/') rootPath += "/";
		}
	}
	
	/// <summary>
	/// A name such as "ui\logo" becomes "ui/logo" and loads from RootPath + name. A cached entry
	/// whose Unity object was destroyed compares equal to null, so it is dropped and reloaded. A
	/// failed load is not cached, so the next call tries again.
	/// </summary>
	protected Object LoadResource(string name)
	{
		if (name == null || name == string.Empty) return null;
		
		name = name.Replace("\\","/");
		
		if (loaded == null) loaded = new Hashtable();
		if (loaded.ContainsKey(name) && (Object)loaded[name] == null)
		{
			loaded.Remove(name);
			Debug.LogWarning("Loaded resource \""+name+"\" is not valid ! Need to reload it");
		}
			
		if (!loaded.ContainsKey(name))
		{	
			string path = RootPath + name;
			Object o = Resources.Load(path);
			
			if ( o == null)
			{
				return null;
			}
			
			loaded.Add(name, o);
		}

		if ((Object)loaded[name] == null)
		{
			Debug.LogError("Loading resource \""+name+"\" was been failed ! Full path of file of resource = \""+(RootPath + name)+"\"");
		}
			
		return (Object)loaded[name];
	}
	
	public void UnitySceneLoaded()
	{
		if (needLoadAllResourcesOnAwake)
		{
			for (int i = 0; i < ResourcesCount; ++i)
			{
				LoadResource(ResourceName(i));
			}
		}
		OnAwake();
	}
	
	public virtual void UnitySceneUnLoaded()
	{
		if (loaded != null)
		{
			for (int i = 0; i < loaded.Count; ++i)
			{
				if (loaded[i] != null)
				{
					Resources.UnloadAsset((Object)loaded[i]);
				}
			}
			loaded.Clear();
			// With the cache set to null, LoadResource and UnLoad create a new one on next use.
			loaded = null;
		}
		System.GC.Collect();
	}
}
