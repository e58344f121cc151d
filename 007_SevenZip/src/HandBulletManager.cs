/*
 * Keeps a stack of bullet types the player holds and shows one model object for the type on top of
 * that stack. The manager is a lazily created singleton, instantiated from a Resources prefab,
 * whose Awake builds one model instance per serialized prefab. AddBullet pushes types,
 * RemoveBullet takes out one matching entry, and Fire pops the top entry and fires it. After each
 * change the code reassigns ModelType, and its setter swaps which model is active and attaches it
 * under the transform stored by SetActiveModelParentTransform.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandBulletManager : MonoBehaviour
{
	public const bool ENABLE_BULLETS = false;
	
	public interface IHandBulletEvents
	{
		void OnBulletsCountChange(int count);
	}
	
	private List<IHandBulletEvents> listeners = new List<IHandBulletEvents>();

	public void AddListener(IHandBulletEvents listener)
	{
		if(!listeners.Contains(listener))
		{
			listeners.Add(listener);
		}
	}
	
	public void RemoveListener(IHandBulletEvents listener)
	{
		listeners.Remove(listener);
	}
	
	/// <summary>
	/// Unity runs Awake on an active object during Instantiate, so the model instances already
	/// exist when the first caller receives the instance.
	/// </summary>
	public static HandBulletManager Instance
	{
		get
		{
			if(instance == null)
	        {
				HandBulletManager prefab = Resources.Load("_bulletObjects/HandBulletManager", typeof(HandBulletManager)) as HandBulletManager;
	            instance = Instantiate(prefab) as HandBulletManager;
	        }
	        return instance;
		}
	}

	private static HandBulletManager instance = null;
	
	private int handBulletCount;
	public int HandBulletCount
    {
        get
        {
			return 0;
        }
        private set
        {
        }
    }
	
	[SerializeField]
	HandBulletModel[] handBulletModelPrefabs;

	protected List<HandBulletModel> handBulletModels = null;
	
	/// <summary>
	/// EMPTY leaves _activeModel null unless some model instance is itself configured with type
	/// EMPTY.
	/// </summary>
	private HandBulletModel.BULLET_MODELS _modelType = HandBulletModel.BULLET_MODELS.EMPTY;
	public HandBulletModel.BULLET_MODELS ModelType
    {
        get
        {
            return _modelType;
        }
        // The order matters: every model is deactivated first, then the previous model is detached
        // to the scene root and zeroed, and only then is the model for the new type activated and
        // re-parented. Assigning the same type again still runs this whole cycle.
        private set
        {
			_modelType = value;
			
			DeactivateAll();
			
			if(_activeModel != null)
			{
				_activeModel.transform.parent = null;
				_activeModel.transform.localPosition = Vector3.zero;
			}
			
			_activeModel = GetModel(_modelType);
			if(_activeModel != null)
			{
				_activeModel.Activate();
				_activeModel.SetParentTransform(parentTransform);
			}
        }
    }
	
	private HandBulletModel _activeModel = null;
	public HandBulletModel ActiveModel
	{
		get
		{
			return _activeModel;
		}
	}
	
	/// <summary>
	/// Stored so that every later model switch in the ModelType setter re-parents the new model
	/// under it, not only the model active when this is called.
	/// </summary>
	Transform parentTransform;
	public void SetActiveModelParentTransform(Transform parent)
	{
		parentTransform = parent;
		if(_activeModel != null)
		{
			_activeModel.SetParentTransform(parentTransform);
		}
	}
	
	public Vector3 GetActiveModelPosition(Vector3 defaultPosition)
	{
		if(_activeModel != null)
		{
			return _activeModel.transform.position;
		}
		return defaultPosition;
	}

	/// <summary>
	/// Used as a stack: the last entry is the type currently shown and the next one fired.
	/// </summary>
	List<HandBulletModel.BULLET_MODELS> modelsContainer = new List<HandBulletModel.BULLET_MODELS>();

	/// <summary>
	/// Pushes count copies of type. For example, AddBullet(HAPPY_SHEEP, 3) adds three entries,
	/// shows that model and calls Collect(3) on it. A count of zero or less pushes nothing but
	/// still switches the shown type.
	/// </summary>
	public void AddBullet(HandBulletModel.BULLET_MODELS type, int count=1)
	{
		for(int i=0; i<count; i++)
		{
			modelsContainer.Add(type);
		}
		ModelType = type;
		if(ActiveModel != null)
		{
			HandBulletCount += count;
			ActiveModel.Collect(count);
		}
	}
	
	public bool RemoveBullet(HandBulletModel.BULLET_MODELS type)
	{
		// List.Remove drops the first matching entry, counting from the bottom of the stack, so
		// the top entry stays shown unless it was the only match.
		bool isRemoved = modelsContainer.Remove(type);
		if(isRemoved)
		{
			HandBulletCount--;
			HandBulletModel removedModel = GetModel(type);
			removedModel.Remove();

			if(modelsContainer.Count > 0)
			{
				ModelType = modelsContainer[modelsContainer.Count-1];
			}
			else
			{
				ModelType = HandBulletModel.BULLET_MODELS.EMPTY;
			}
		}
		else
		{
			// When nothing matched, the shown model is cleared to EMPTY whatever the container
			// still holds.
			ModelType = HandBulletModel.BULLET_MODELS.EMPTY;
		}
		return isRemoved;
	}

	public void Fire(Vector3 velocity, float zCorrection)
	{
		if (modelsContainer.Count <= 0)
		{
			ModelType = HandBulletModel.BULLET_MODELS.EMPTY;
			return;
		}

		// ActiveModel normally matches this top entry, because every change to the container ends
		// by setting ModelType to the new top.
		HandBulletModel.BULLET_MODELS firedType = modelsContainer[modelsContainer.Count-1];
		if(ActiveModel != null)
		{
			HandBulletCount--;
			ActiveModel.Fire(velocity, zCorrection);
		}
		else
		{
			Debug.LogWarning("bullet model in container is NULL");
		}
		// Example: a container of [A, B] fires B's model, leaves [A], and then shows A's model. A
		// container that becomes empty shows EMPTY.
		modelsContainer.RemoveAt(modelsContainer.Count-1);
		
		if (modelsContainer.Count <= 0)
		{
			ModelType = HandBulletModel.BULLET_MODELS.EMPTY;
			return;
		}
		
		HandBulletModel.BULLET_MODELS currentType = modelsContainer[modelsContainer.Count-1];
		ModelType = currentType;
	}
	
	void Awake()
	{
		// Model instances are separate objects, not children of the manager. Each one gets its
		// OnAwake hook after being added, and then all of them start deactivated.
		if(handBulletModels == null)
		{
			handBulletModels = new List<HandBulletModel>();
			for(int i=0; i<handBulletModelPrefabs.Length; i++)
			{
				HandBulletModel model = Instantiate(handBulletModelPrefabs[i]) as HandBulletModel;
				if(model != null)
				{
					handBulletModels.Add(model);
					model.OnAwake();
				}
			}
			DeactivateAll();
		}
	}
	
    /// <summary>
    /// Returns the first instance with a matching Type, or null if there is none or if Awake has
    /// not run yet.
    /// </summary>
    public HandBulletModel GetModel(HandBulletModel.BULLET_MODELS type)
	{
		if(handBulletModels == null)
		{
			return null;
		}
		
		HandBulletModel bulletModel = null;
		foreach(HandBulletModel model in handBulletModels)
		{
			if(model.Type == type)
			{
				bulletModel = model;
				break;
			}
		}
		return bulletModel;
	}
	
	void DeactivateAll()
	{
		if(handBulletModels == null)
		{
			return;
		}
		foreach(HandBulletModel model in handBulletModels)
		{
			model.Deactivate();
		}
	}
	
	public void Reset()
	{
		handBulletCount = 0;
		// ModelType is cleared before the container, so the model is deactivated while the
		// container still holds its entries.
		ModelType = HandBulletModel.BULLET_MODELS.EMPTY;
		modelsContainer.Clear();
	}
}
