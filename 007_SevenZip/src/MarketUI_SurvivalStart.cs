/*
 * Wraps this object's transform and active state: locking activates the object and its children,
 * unlocking deactivates them, and Position moves the transform.
 */
using UnityEngine;

public class MarketUI_SurvivalStart : MonoBehaviour
{
	private Transform t;

	private GameObject g;

	private bool isLock;

	private readonly Vector3 scale;

	private void Awake()
	{
		this.t = base.transform;
		this.g = base.gameObject;
	}

	public void Lock(bool isLock)
	{
		this.isLock = isLock;
		this.g.SetActiveRecursively(isLock);
	}

	public bool Lock()
	{
		return this.isLock;
	}

	public Vector3 Position
	{
		get
		{
			return this.t.position;
		}
		set
		{
			this.t.position = value;
		}
	}
}
