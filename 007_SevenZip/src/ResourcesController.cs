/*
 * Scene-level registry of the ResourcesManager components assigned in the inspector. On Awake it
 * indexes each manager by concrete type, runs its scene-loaded hook, and publishes itself as the
 * static instance that the managers' Instance getters check first. On destroy it lets each manager
 * empty its cache.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public sealed class ResourcesController : MonoBehaviour
{
	[SerializeField]
	private ResourcesManager[] resMan;
	
	private Dictionary<Type, ResourcesManager> dicMan = new Dictionary<Type, ResourcesManager>();
	
	private static ResourcesController rcInstance = null;
	
	void Awake()
	{
		foreach(ResourcesManager rMan in resMan)
		{
			// Two managers of the same type make Add throw.
			dicMan.Add(rMan.GetType(), rMan);
			rMan.UnitySceneLoaded();
		}
		
		rcInstance = this;
	}
	
	void OnDestroy()
	{
		if (resMan != null)
		{
			foreach(ResourcesManager rMan in resMan)
			{
				rMan.UnitySceneUnLoaded();
			}
		}
	}
	
	public int ResourcesManagersCount
	{
		get
		{
			return (resMan != null)?resMan.Length:0;
		}
	}
	
	public string ResourcesManagerName(int index)
	{
		return (index > -1 && index < ResourcesManagersCount)? resMan[index].GetType().Name : "InvalidResourcesManager";
	}

	
	public static ResourcesController Instance
	{
		get
		{
			return rcInstance;		
		}
	}
	
	/// <summary>
	/// Matches the exact runtime type only and returns null when no such manager is registered.
	/// </summary>
	public T GetInstance<T>() where T : ResourcesManager
	{
		ResourcesManager orico = null;
		
		dicMan.TryGetValue(typeof(T), out orico);
		
		return orico as T;
	}
}
