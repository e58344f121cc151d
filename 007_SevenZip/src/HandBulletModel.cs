/*
 * Base class for a hand bullet's visual object. Each subclass carries one BULLET_MODELS value,
 * which the manager's GetModel matches, and implements the hooks the manager calls while bullets
 * are collected, removed, fired or switched.
 */
using UnityEngine;

public abstract class HandBulletModel : MonoBehaviour
{
	public enum BULLET_MODELS
    {
        EMPTY = 0,
        HAPPY_SHEEP,   
    }
	
	protected Transform selfTransform;
	
	[SerializeField]
	protected BULLET_MODELS type = BULLET_MODELS.EMPTY;
	public BULLET_MODELS Type
	{
		get
		{
			return type;
		}
	}
	
	void Awake()
	{
		selfTransform = transform;
	}

	/// <summary>
	/// Relies on selfTransform, so it needs Awake to have run. It snaps the object to the parent's
	/// origin.
	/// </summary>
	public void SetParentTransform(Transform parent)
	{
		selfTransform.parent = parent;
		selfTransform.localPosition = Vector3.zero;
	}
		
	public abstract void OnAwake();
	public abstract void Activate();
	public abstract void Deactivate();
	public abstract void Collect(int count);
	public abstract void Remove();
	public abstract void Fire(Vector3 velocity, float zCorrection);
}
