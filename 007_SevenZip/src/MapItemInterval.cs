/*
 * Distance markers that label themselves in steps of 500 m. BuildMapItems makes four clones
 * labelled 500 to 2000 and keeps them in a static array shared by every instance. LevelStart
 * relabels the clones and reactivates them on the map. Each time a clone is hidden, OffMap moves
 * it one step past lastInterval, so the markers leapfrog forward.
 */
using UnityEngine;

public class MapItemInterval : MapItemMesh, IMainThread
{
	private const float INTERVAL_DIVISION = 500f;
	
	private static MapItemInterval[] itemArray;
	private static float lastInterval = 0f;
	
	[SerializeField]	
	private FontDrawer fontDrawer;
	
	private float interval = 0f;
	public override float Distance
	{
		get { return interval; }
	}
	
	public override bool IsPushable
	{
		get { return false; }
	}
	
	protected override void OffMap()
	{
		base.OffMap();
		
		// Example: after LevelStart lastInterval is 2000, so the first clone hidden becomes 2500
		// and is activated again, and the next becomes 3000.
		lastInterval += INTERVAL_DIVISION;
		SetInterval(lastInterval);
		mapInstance.MapItemUpdated(this, MapItemEvent.Activated);
	}
	
	private void SetInterval(float value)
	{
		interval = value;
		
		fontDrawer.Text = value.ToString() + "m";
	}
	
	#region Catalog functions
	
	public override MapItem[] BuildMapItems()
	{
		itemArray = new MapItemInterval[4];
		for (int c = 0, n = itemArray.Length; c < n; c++)
		{
			var item = (MapItemInterval) Object.Instantiate(this);
			item.SetInterval(INTERVAL_DIVISION * (c + 1f));
			itemArray[c] = item;
		}
		
		return itemArray;
	}
	
	public override MapItem BuildInstance()
	{
		// Registers for level callbacks but gives no map item; the clones come from BuildMapItems
		// instead.
		MainThread.GetInstance().AddListener(this);
		return null;
	}
		
	public void LevelStart()
	{		
		for (int c = 0, n = itemArray.Length; c < n; c++)
		{
			var item = itemArray[c];
			item.SetInterval(INTERVAL_DIVISION * (c + 1f));
			item.mapInstance.MapItemUpdated(item, MapItemEvent.Activated);
		}
		
		lastInterval = INTERVAL_DIVISION * itemArray.Length;
	}
	
	public void LevelEnd()
	{
	}
	
	public void PlayerDeath()
	{
	}
	
	public void PlayerFinish()
	{
	}
	
	public void PlayerDeathStart()
	{
	}
	
	#endregion
}
