/*
 * Places an object on a parent map at a target x and a fixed z, eases it toward that target each
 * frame, and plays a scale animation to show or hide it. SetMap must run first, because it parents
 * the transform and stores the map that Hide later notifies. SetupInterpolator must run before
 * SetOnMap or RemoveFromMap, because those calls use the curves it stores. Hiding always ends in
 * Hide, either right away or when the interpolator reports that the Hide state has finished. Hide
 * deactivates the object, tells the map, then calls the OffMap hook. Items order themselves by
 * Distance through CompareTo.
 */
using UnityEngine;

public class MapItem : MonoBehaviour, IInterpolationListener, System.IComparable<MapItem>
{
	[SerializeField]
	private int zIndex = 0;
	public int Z_Index { get {return zIndex;} }

	public bool isOnMap { get; private set; }
	
	public virtual bool IsPushable { get {return true;} }

	private Interpolator interShowHide;
	private AnimationCurve curveHide, curveShow;
	
	protected MapManager mapInstance;
	
	private Transform selfTransform;
	
	/// <summary>
	/// Target local position. SetMap sets z once, SetOnMap and SetPosition set x, and Update eases
	/// the transform toward it.
	/// </summary>
	private Vector3 posTo = new Vector3();
	
	protected virtual void Awake()
	{
		selfTransform = transform;
		// Created in Awake, so SetupInterpolator and SetOnMap can count on the component already
		// existing.
		interShowHide = BuildInterpolator();
	}
	
	public void SetMap(MapManager mapInstance, float zOffset)
	{
		this.mapInstance = mapInstance;
		
		posTo.z = zOffset;
		
		selfTransform.parent = mapInstance.transform;
		
		selfTransform.localPosition = posTo;
		selfTransform.localRotation = Quaternion.identity;
	}

	private Interpolator BuildInterpolator()
	{
		var interShowHide = gameObject.AddComponent<Interpolator>();
		interShowHide.SetListener(this);
		
		interShowHide.LerpPosition = false;
		interShowHide.LerpRotation = false;
		interShowHide.LerpScale = true;
		
		return interShowHide;
	}
	
	public void SetupInterpolator(AnimationCurve curveHide, AnimationCurve curveShow)
	{		
		this.curveHide = curveHide;
		this.curveShow = curveShow;
		// Scale runs from flat (0,0,1) to full size, so only x and y grow while z stays at 1.
		interShowHide.SetScaleFromTo(new Vector3(0f, 0f, 1f), Vector3.one);
		interShowHide.Speed = 2f;
	}
		
	public void SetOnMap(float x)
	{	
		posTo.x = x;
		selfTransform.localPosition = posTo;
		// Starts at the same flat scale the interpolator begins from, so the show animation does
		// not jump.
		selfTransform.localScale = new Vector3(0f, 0f, 1f);
		isOnMap = true;
		
		gameObject.SetActiveRecursively(true);
		
		interShowHide.Curve = curveShow;
		interShowHide.SetState(InterpolationState.ShowUp);
		interShowHide.Play();
		
		OnMap();
	}
	
	public void RemoveFromMap(bool immediately)
	{
		if (isOnMap)
		{		
			if (!immediately)
			{
				interShowHide.Curve = curveHide;
				interShowHide.SetState(InterpolationState.Hide);
				interShowHide.Play();
			}
			else
			{
				Hide();
			}
			
			// Cleared at once even while the hide animation is still running, so a second call
			// does nothing.
			isOnMap = false;
		}
	}
	
	public void MapReset()
	{
		isOnMap = false;
		
		gameObject.SetActiveRecursively(true);
	}
	
	protected virtual void Update()
	{
		Vector3 selfPos = selfTransform.localPosition;
		
		// Eases toward posTo with a factor of Time.deltaTime * 2, so the item glides to a new x
		// instead of jumping.
		transform.localPosition = MathUtil.Lerp(selfPos, posTo, Time.deltaTime * 2f);
	}
	
	public void SetPosition(float xPos)
	{
		posTo.x = xPos;
	}
	
	public void SetPositionImmediately(float xPos)
	{
		SetPosition(xPos);
		// Writes the target straight to the transform, which leaves Update's easing no gap to
		// cover.
		transform.localPosition = posTo;
	}
	
	protected virtual void OnMap()
	{
	}
	
	protected virtual void OffMap()
	{		
	}
	
	
	#region Catalog functions
	
	public virtual MapItem BuildInstance()
	{
		return null;
	}
	
	public virtual MapItem[] BuildMapItems()
	{
		return null;
	}
	
	#endregion
	
	#region IMapItem
	
	public virtual Vector2 Bounds
	{
		get { return new Vector2(0f, 0f); }
	}
	
	public virtual float Distance
	{
		get { return 0f; }
	}
	
	#endregion
	
	#region IComparable
	
	public int CompareTo(MapItem other)
	{
		float distA = Distance;
		// A larger Distance sorts after a smaller one, and equal Distances compare as 0.
		float distB = other.Distance; 
		if (distA > distB)
		{
			return 1;
		}
		else if (distA < distB)
		{
			return -1;
		}
		else
		{
			return 0;
		}
	}
	
	
	#endregion

	#region IInterpolationListener

	public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
	{
		switch (state)
		{
            case InterpolationState.Hide:
            {
                // Only the end of the Hide state triggers work; the end of ShowUp needs nothing.
                Hide();

                break;
            }
		}
	}
	
	#endregion
	
	private void Hide()
	{
        gameObject.SetActiveRecursively(false);

        mapInstance.MapItemUpdated(this, MapItemEvent.Hided);				

        OffMap();
	}
}
