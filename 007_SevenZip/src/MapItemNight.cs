/*
 * Map item with a fixed Distance of 2100 while a StadionManager exists, and -1 otherwise.
 */
using UnityEngine;

public class MapItemNight : MapItemMesh, IBackgroundListener
{
	protected override void Awake ()
	{
		base.Awake ();
		
        BackgroundController.Instance.AddListener(this);
	}
	
	public override float Distance
	{
		get 
		{
			if(StadionManager.Instance == null)
				return -1;
			else
				return 2100f;
		}
	}
	
	public void IBackgroundListenerEvent(BackgroundType bgType, BackgroundEvent bgEvent)
	{
		switch (bgType)
		{
			// Only STADION background events matter: Initilized activates the item on the map and
			// Hided deactivates it.
			case BackgroundType.STADION:
			{
				switch (bgEvent)
				{
					case BackgroundEvent.Initilized:
						mapInstance.MapItemUpdated(this, MapItemEvent.Activated);
						break;
					case BackgroundEvent.Hided:
						mapInstance.MapItemUpdated(this, MapItemEvent.Deactivated);
						break;
				}
				break;
			}
		}
	}
}
