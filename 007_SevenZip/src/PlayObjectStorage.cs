/*
 * Pools game objects by key name. Awake loads prefabs from Resources folders and linker assets
 * into playObjectDic, with one container per key. Initialize runs as a coroutine that clones a
 * buffer of every prefab, a few containers per frame, into initList, then raises Initilized.
 * CompleteInitialization then parks those clones in m_storage, the per-key free lists.
 * CreatePlayObjectByName takes an object from a free list or instantiates one,
 * DeactivatePlayObject returns it, and objsInGame tracks what is out. The initialization flag
 * decides whether a created object goes to initList or starts playing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[ExecuteInEditMode]
public class PlayObjectStorage : MonoBehaviour,
							IBackgroundListener
{
	/// <summary>
	/// Resources paths; BuildDictionary appends the last chosen location name to the location path.
	/// </summary>
	public const string PATH_PLAYOBJECT = "_playObjects";
	public const string PATH_PLAYOBJECT_LOCATION = "_playObjectsLocation";
	public const string	PATH_LINKERS = "_playObjectsLocation/_linkers";
	public const string PATH_MULTI = "_playObjectsLocation/_multi";
	
	private static PlayObjectStorage instance = null;
	/// <summary>
	/// Returns the cached instance, searching the scene only when none is cached; Awake also sets
	/// it.
	/// </summary>
	public static PlayObjectStorage GetInstance()
	{
		if (instance == null)
		{
			instance = FindObjectOfType(typeof(PlayObjectStorage)) as PlayObjectStorage;	
		}
		return instance;
	}
	
	/// <summary>
	/// Static, so registered listeners live apart from any storage instance until OnDestroy clears
	/// them.
	/// </summary>
	private static ListenerOperator<PlayObjectStorageEventType> listenerOp = new ListenerOperator<PlayObjectStorageEventType>();
	
	public static void AddListener(IListener<PlayObjectStorageEventType> listener)
	{
		listenerOp.AddListener(listener);
	}
	
	public static void RemoveListener(IListener<PlayObjectStorageEventType> listener)
	{
		listenerOp.RemoveListener(listener);
	}
	
	private void SendEvent(PlayObjectStorageEventType plosEvent)
	{
		listenerOp.SendEvent(plosEvent);
	}
	
	#region Rscrs
	
	/// <summary>
	/// Maps each key name to a container of the prefabs that share that key.
	/// </summary>
	private Dictionary<string, APlayObjectContainer> playObjectDic = null;
	
	#endregion
	
	private List<string> m_needToLoad = null;
	
	private Transform selfTransform = null;
	
	/// <summary>
	/// Free lists per key; objects in them are deactivated and ready for reuse.
	/// </summary>
	private Dictionary<string, List<PlayObject>> m_storage = new Dictionary<string, List<PlayObject>>();
	
	/// <summary>
	/// True from the start of Initialize until CompleteInitialization; while set, created objects
	/// go to initList under this transform instead of playing.
	/// </summary>
	private bool initialization = false;
	
	#region UnityBehavoiour
	
	private void Awake()
	{	
		instance = this;			
		selfTransform = transform;
		
		// Built only once per instance; the dictionary is dropped again in OnDestroy.
		if (playObjectDic == null)
		{
			BuildDictionary();
		}
	}
	
	/// <summary>
	/// Joins, in argument order, the keys that are loaded. Example: ("a","b","c") with only a and c
	/// loaded returns "ac".
	/// </summary>
	public string IsOnLocationString(params string[] key)
	{
		var s = string.Empty;
		for (int c = 0, n = key.Length; c < n; c++)
		{	
			if (playObjectDic.ContainsKey(key[c]))
			{
				s+=key[c];
			}
		}
		
		return s;
	}
	
	public bool IsOnLocation(string key)
	{
		return playObjectDic.ContainsKey(key);
	}
	
	public bool IsOnLocation(string keyA, string keyB)
	{
		return playObjectDic.ContainsKey(keyA) && playObjectDic.ContainsKey(keyB);
	}
	
	public bool IsOnLocation(string keyA, string keyB, string keyC)
	{
		return playObjectDic.ContainsKey(keyA) && playObjectDic.ContainsKey(keyB) && playObjectDic.ContainsKey(keyC);
	}
	
	/// <summary>
	/// True only if every key is loaded; an empty argument list returns true.
	/// </summary>
	public bool IsOnLocation(params string[] key)
	{
		for (int c = 0, n = key.Length; c < n; c++)
		{	
			if (!playObjectDic.ContainsKey(key[c]))
			{
				return false;
			}
		}
		
		return true;
	}
	
	#endregion
	
	#region Dictionary methods
	
	private abstract class APlayObjectContainer
	{
		/// <summary>
		/// Shared by every container and lowered by 10 for each clone, so clones spread along z;
		/// ResetGlobalVariables sets it back to -10.
		/// </summary>
		private static float zOffset = 0;

		public abstract PlayObject GetPlayObject();
		
		public abstract PlayObject[] BuildPlayObjectInstancies();
		
		public abstract APlayObjectContainer AddPlayObject(PlayObject playObject);
		
		protected PlayObject[] BuildInstance(PlayObject plObject)
		{
			var v = new Vector3(0, -100, -100);
			// One clone for each buffer slot the prefab reports.
			var poList = new PlayObject[plObject.GetBufferSize()];
			var po = plObject;
			for (int c = 0; c < poList.Length; c++)
			{
				// v is local, so v.z restarts at -100 on each call while zOffset keeps falling.
				// Example right after a reset: zOffset goes -20, -30, -40, so v.z goes -120, -150,
				// -190.
				zOffset -= 10;
				v.z += zOffset;
				var plo = Instantiate(po, v, Quaternion.identity) as PlayObject;
				var plt = plo.transform;
				plt.position = v;
				plo.InitializeWithComponents(true);
				poList[c] = plo;
			}

			return poList;
		}
		
		public static void ResetGlobalVariables()
		{
			zOffset = -10;
		}
	}
	
	private class PlayObjectContainer : APlayObjectContainer
	{
		List<PlayObject> plObjectList = null;
		
		public PlayObjectContainer(PlayObject playObject)
		{
			plObjectList = new List<PlayObject>();
			plObjectList.Add(playObject);
		}
		
		public override PlayObject GetPlayObject()
		{
			// Picks one prefab with this key at random; the integer Range excludes its upper
			// bound, so every index can be drawn.
			return plObjectList[UnityEngine.Random.Range(0, plObjectList.Count)];
		}
		
		public override APlayObjectContainer AddPlayObject(PlayObject playObject)
		{
			plObjectList.Add(playObject);
			// Null tells AddPlayObjectToDictionary to keep this container as the entry.
			return null;
		}
		
		public override PlayObject[] BuildPlayObjectInstancies()
		{
			var poList = new List<PlayObject>(plObjectList.Count * 3);
			for (int c = 0, n = plObjectList.Count; c < n; c++)
			{
				poList.AddRange(BuildInstance(plObjectList[c]));
			}
			return poList.ToArray();
		}
	}
	
	/// <summary>
	/// Holds one prefab; adding a second one returns a new PlayObjectContainer holding both.
	/// </summary>
	private class PlayObjectProxy: APlayObjectContainer
	{
		private PlayObject plObject = null;
		
		public PlayObjectProxy(PlayObject playObject)
		{
			plObject = playObject;
		}
		
		public override PlayObject GetPlayObject()
		{
			return plObject;
		}

		public override APlayObjectContainer AddPlayObject(PlayObject playObject)
		{
			var container = new PlayObjectContainer(plObject);
			container.AddPlayObject(playObject);
			// The caller replaces the dictionary entry with this container.
			return container;
		}
		
		public override PlayObject[] BuildPlayObjectInstancies()
		{
			return BuildInstance(plObject);
		}
	}
	
	private void BuildDictionary()
	{
		// Resets the shared z offset so that every build spaces its clones from the same start.
		APlayObjectContainer.ResetGlobalVariables();
        playObjectDic = new Dictionary<string, APlayObjectContainer>();

        // Global play objects load first, then those of the last chosen location.
        string[] paths = new string[] { PATH_PLAYOBJECT, PATH_PLAYOBJECT_LOCATION + "/" + LocationManager.GetLastChoosedLocation() };
        for (int pCounter = 0, pN = paths.Length; pCounter < pN; pCounter++)
        {
            UnityEngine.Object[] list = Resources.LoadAll(paths[pCounter], typeof(PlayObject));
            for (int c = 0, n = list.Length; c < n; c++)
            {
                AddPlayObjectToDictionary(list[c] as PlayObject);
            }
        }
		
		UnityEngine.Object[] plos = Resources.LoadAll(PATH_LINKERS, typeof(PlayObjectLinker));
		for (int c = 0, n = plos.Length; c < n; c++)
		{
			// Linkers that return null are skipped.
			var po = (plos[c] as PlayObjectLinker).LoadPlayObject();
			if (po != null)
			{
				AddPlayObjectToDictionary(po);
			}
		}
	}
	
	/// <summary>
	/// The first prefab for a key gets a proxy, and later ones are added to it, with the entry
	/// swapped when AddPlayObject returns a new container. Example: three prefabs keyed K end up as
	/// one PlayObjectContainer of three.
	/// </summary>
	private void AddPlayObjectToDictionary(PlayObject playObject)
	{
		var key = playObject.GetKeyName();
		if (playObjectDic.ContainsKey(key))
		{
			var cont = playObjectDic[key].AddPlayObject(playObject);
			if (cont != null)
			{
				playObjectDic[key] = cont;
			}
		}
		else
		{			
			playObjectDic.Add(key, new PlayObjectProxy(playObject));
		}
	}
	
	#endregion
	
	#region Controlls methods
	
	private void Start()
	{
        BackgroundController.Instance.AddListener(this);
	}
	
	private PlayObject GetPrefabByKeyName(string keyName)
	{		
		// Dictionary indexing throws KeyNotFoundException for a key that was not loaded.
		return playObjectDic[keyName].GetPlayObject();
	}
	
	/// <summary>
	/// Number of containers cloned per frame in Initialize.
	/// </summary>
	private int initObjectPerUpdateCount = 1;
	
	public IEnumerator Initialize()
	{
		initialization = true;

		int initObjectCounter = 0;
		// Copies the values so the loop indexes a fixed snapshot.
		APlayObjectContainer[] m_bindArray = new APlayObjectContainer[playObjectDic.Values.Count];
		playObjectDic.Values.CopyTo(m_bindArray, 0);
		while(initObjectCounter < m_bindArray.Length )
		{
            int ln = m_bindArray.Length;
			// Clones up to initObjectPerUpdateCount containers, then yields. With a count of 1 and
			// 5 containers, this yields five times before Initilized is sent.
			for(int cur_max =  initObjectCounter + initObjectPerUpdateCount; initObjectCounter < ln && initObjectCounter < cur_max; initObjectCounter++)
			{
				initList.AddRange(m_bindArray[initObjectCounter].BuildPlayObjectInstancies());
			}

			yield return true;
		}
		
		SendEvent(PlayObjectStorageEventType.Initilized);
	}
	
	private static int ComparePlayObjects(object a, object b)
	{
		// Ignores both objects and returns a random integer from -80 to 79; it serves only to
		// shuffle the Runner free list.
		return UnityEngine.Random.Range(-80, 80);
	}
	
	public void CompleteInitialization()
	{
		initialization = false;
		
		// Moves every prebuilt clone into its free list.
		foreach(PlayObject playObject in initList)
		{
			DeactivatePlayObject(playObject);
		}
		
		List<PlayObject> runnerList = null;
		// Shuffles the Runner free list so that reuse does not follow build order.
		if (m_storage.TryGetValue("_obstacles/Runner", out runnerList))
		{
			runnerList.Sort(ComparePlayObjects);
		}
	}
	
	public void ClearAllObjects()
	{
		foreach(PlayObject playObject in initList)
		{
			Destroy(playObject.gameObject);
		}
	}
	
	public bool ObjectIsActive(string keyName)
	{
        List<PlayObject> plos = null;
		m_storage.TryGetValue(keyName, out plos);
		// True when the key's free list holds at least one pooled, inactive object.
		return !(plos == null || plos.Count == 0);
	}
	
	public void WarmupObjectByName(string keyName)
	{
		// Outside initialization the object is created, set playing and pooled again at once.
		// During initialization, creation already puts it in initList, to be pooled by
		// CompleteInitialization.
		var po = CreatePlayObjectByName(keyName, Vector3.zero, Quaternion.identity);
		if (!initialization)
			DeactivatePlayObject(po);
	}
	
	public PlayObject CreatePlayObjectByName(string keyName, Vector3 position, Quaternion rotation, Transform parent = null, bool forceCreate = false)
	{
		PlayObject playObject = null;
		List<PlayObject> plObjectList = null;
		m_storage.TryGetValue(keyName, out plObjectList);
		Transform plObjTransform = null;
		bool justCreated = false;
		// With an empty pool, an object is instantiated only if the prefab allows creating on an
		// empty buffer and either ChanceToCreate or forceCreate holds; otherwise the alternative
		// key is tried.
		if (plObjectList == null || plObjectList.Count == 0)
		{
			var plObj = GetPrefabByKeyName(keyName);			
			if (plObj.CreateIfBufferIsEmpty)
			{
				if(plObj.ChanceToCreate || forceCreate)
				{
					playObject = Instantiate(plObj, position, rotation) as PlayObject;
					
					justCreated = true;
					plObjTransform = playObject.transform;
				}
				else
				{
					// The alternative is tried only when it names a different key, which stops
					// direct self-recursion; the retry does not pass forceCreate, so it is false.
					if (plObj.AlternativeObjectCreate && plObj.AlternativeObjectName != keyName)
						return CreatePlayObjectByName(plObj.AlternativeObjectName,position,rotation,parent);
					else
						return null;
				}
			}
			else
			{
				if (plObj.AlternativeObjectCreate && plObj.AlternativeObjectName != keyName)
					return CreatePlayObjectByName(plObj.AlternativeObjectName,position,rotation,parent);
				else
					return null;
			}
		}
		else
		{
			var plObj = GetPrefabByKeyName(keyName);
			if(plObj.ChanceToCreate || forceCreate)
			{
				// Reuses the front of the free list; DeactivatePlayObject appends at the back, so
				// reuse is first in, first out, except for the shuffled Runner list.
				playObject = plObjectList[0];			
				plObjectList.RemoveAt(0);
				plObjTransform = playObject.transform;
				plObjTransform.position = position;
				plObjTransform.rotation = rotation;	
			}
			else
			{
				if (plObj.AlternativeObjectCreate && plObj.AlternativeObjectName != keyName)
					return CreatePlayObjectByName(plObj.AlternativeObjectName,position,rotation,parent);
				else
					return null;
			}
		}
		
		#region PO Initialization
		// During initialization the object stays under this transform and goes to initList.
		// Otherwise it takes the caller's parent and starts playing, and justCreated tells
		// InitializeWithComponents whether it is a fresh instance.
		if (initialization)
		{
			plObjTransform.parent = this.transform;
			playObject.InitializeWithComponents(true);
			initList.Add(playObject);
		}
		else
		{
			plObjTransform.parent = parent;
			playObject.InitializeWithComponents(justCreated);
			playObject.Play();
		}
		#endregion
		
		// Every returned object counts as in play until deactivated, even those made during
		// initialization.
		objsInGame.Add(playObject);
		return playObject;
	}
	
	/// <summary>
	/// Objects waiting for a timed deactivation, checked each frame in Update.
	/// </summary>
	private List<PlayObject> deactivateList = new List<PlayObject>();
	/// <summary>
	/// Clones made during initialization; ClearAllObjects destroys them.
	/// </summary>
	private List<PlayObject> initList = new List<PlayObject>();
	private List<PlayObject> objsInGame = new List<PlayObject>();
	
	public void DeactivatePlayObject(PlayObject obj)
	{
		try
		{
			List<PlayObject> plObjList = null;
			// The key's free list is created the first time an object of that key is returned.
			m_storage.TryGetValue(obj.GetKeyName(), out plObjList);
			if (plObjList == null)
			{
				plObjList = new List<PlayObject>();
				m_storage.Add(obj.GetKeyName(), plObjList);
			}
			
			obj.transform.parent = selfTransform;
			obj.DeactivateWithComponents();
			// The Contains check stops an object from being pooled twice when it is deactivated
			// twice.
			if(!plObjList.Contains(obj))
				plObjList.Add(obj);			
			objsInGame.Remove(obj);
		}
		catch (Exception e)
		{
			// The exception is logged instead of thrown, so callers looping over many objects keep
			// going.
			Debug.LogError(e.ToString());
		}
	}
	
	public void DeactivatePlayObject(PlayObject obj, float time)
	{
		// Zero or negative time deactivates at once. Otherwise the object waits in deactivateList
		// until Update finds its GetDeactivateTime below Time.time.
		if (time <= 0)
		{
			DeactivatePlayObject(obj);
		}
		else
		{
			obj.SetDeactivateTime(time);
			deactivateList.Add(obj);
		}
	}
	
	public void KillEveryBody(bool fast = false)
	{
		// Goes backward because DeactivatePlayObject removes the item from objsInGame.
		for (int counter = objsInGame.Count - 1; counter >= 0; counter --)
		{					
			DeactivatePlayObject(objsInGame[counter]);
		}
		SendEvent(PlayObjectStorageEventType.KilledEveryBody);
		
		// fast skips destroying the LevelBorder objects and the garbage collection.
		if (fast)
			return;
		
		var borders = (LevelBorder[]) FindObjectsOfType(typeof(LevelBorder));
		if (borders != null && borders.Length > 0)
		{
			for (int counter = borders.Length - 1; counter >= 0; counter --)
			{
				Destroy(borders[counter].gameObject);
			}
		}
		
		// Collects generation 0 only.
		System.GC.Collect(0);
	}	
	
	
	public void KillAllObstacles()
	{
		var player = GameInfo.GetInstance().Player;

		// Only the first OvertakeRunner met, which is the last one in objsInGame, is removed from
		// the pursuit and pooled; any others are told to Die.
		var flag = true;
		
		for (int counter = objsInGame.Count - 1; counter >= 0; counter --)
		{
			var inGameObj = objsInGame[counter];
			var type = inGameObj.GetType();
			// The player, Germes, the bonuses, Cmp_BonusCloak and Hades survive. The check is on
			// exact type, so subclasses of those types are not spared.
			if(player == inGameObj ||
				type == typeof(Germes) ||
				type == typeof(BonusMagnet) ||
				type == typeof(BonusTime) ||
				type == typeof(BonusShield) ||
				type == typeof(Cmp_BonusCloak) ||
				type == typeof(Hades))
				continue;

			if( type == typeof(OvertakeRunner) )
			{
				if( flag )
				{
					PursuitController.DelOvertakeRunner(inGameObj as OvertakeRunner);
					DeactivatePlayObject(inGameObj);
					flag = false;
				}
				else
					(inGameObj as OvertakeRunner).Die();
			}
			else
				DeactivatePlayObject(inGameObj);
		}

		LevelController.Instance.ClearObjectsPool();
	}
	
	public void IBackgroundListenerEvent (BackgroundType bgType, BackgroundEvent bgEvent) 
	{
		switch (bgEvent) 
		{
		case BackgroundEvent.Hided:
			KillAllObstacles();
			// After any background is hidden, obstacles are cleared and the pursuit restarts,
			// unless the pursuit is already on and the background is INFERNO.
			if (!(PursuitController.Enabled && bgType ==  BackgroundType.INFERNO))
				PursuitController.LevelStart();
			break;
		}
	}

	private void Update()
	{
		int count = deactivateList.Count - 1;
		if (count >= 0)
		{
			float time = Time.time;
			
			// Goes backward so that RemoveAt does not skip entries.
			for (int counter = count; counter >= 0; counter --)
			{
				PlayObject plObj = deactivateList[counter];
				if (plObj.GetDeactivateTime() < time)
				{
					DeactivatePlayObject(plObj);
					deactivateList.RemoveAt(counter);					
				}
			}
		}
	}
	
	private void OnDestroy()
	{	
		// Resets static state so a later storage starts with no old listeners or instance.
		listenerOp.Clear();
		playObjectDic = null;
		instance = null;
	}
	
	#endregion
}
