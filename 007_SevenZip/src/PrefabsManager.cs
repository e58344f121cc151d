/*
 * Instantiates prefabs stored under "_playObjects/", loading each prefab once through the base
 * cache. The shorter overloads supply no parent and/or an identity rotation, then defer to the
 * four-argument version.
 */
using UnityEngine;

public sealed class PrefabsManager : ResourcesManager
{
	public PrefabsManager()
	{
		RootPath = "_playObjects/";
	}
	
	public static new PrefabsManager Instance
	{
		get
		{
			ResourcesController rInst = ResourcesController.Instance;
			if (rInst != null)
			{
				PrefabsManager man = rInst.GetInstance<PrefabsManager>();
				if (man != null)
					return man;
			}
			return (PrefabsManager)GetInstance("PrefabsManager");
		}
	}
	
	public Transform InstanceOf(string name, Vector3 position)
	{
		return InstanceOf(name, null, position, Quaternion.identity);
	}
	
	public Transform InstanceOf(string name, Vector3 position, Quaternion rotation)
	{
		return InstanceOf(name, null, position, rotation);
	}

	public Transform InstanceOf(string name, Transform parent, Vector3 position)
	{
		return InstanceOf(name, parent, position, Quaternion.identity);
	}
	
	/// <summary>
	/// Returns null if the prefab fails to load. The position is applied before parenting, and
	/// setting Transform.parent keeps world position, so position is always world space. The cast
	/// expects the asset to be a GameObject.
	/// </summary>
	public Transform InstanceOf(string name, Transform parent, Vector3 position, Quaternion rotation)
	{
		Object pref = LoadResource(name);
		if (pref == null) return null;
		
		Object instancePrefab = Instantiate(pref, position, rotation);
		
		if (instancePrefab == null) return null;
		
		Transform tr = ((GameObject)instancePrefab).transform;
		
		if (tr != null && parent != null)
			tr.parent = parent;
		
		return tr;
	}
	
	protected override void OnAwake()
	{
		base.OnAwake ();
	}
}
