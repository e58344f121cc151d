/*
 * Lets a Resources prefab point to the shared FM_Store instance.
 */
using UnityEngine;

public class FM_StoreInstance : MonoBehaviour
{
	[SerializeField]
	public FM_Store storeInstance;
}
