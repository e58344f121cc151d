/*
 * On Start, hands its serialized MapItem prefab to the MapManager singleton.
 */
using UnityEngine;

public class MapItemSubmiter : MonoBehaviour 
{
	[SerializeField]
	private MapItem mapItem;
	
	void Start()
	{
		MapManager.Instance.SubmitMapItemPrefab(mapItem);
	}
}
