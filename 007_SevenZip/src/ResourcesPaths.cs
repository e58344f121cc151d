/*
 * Holds a serialized array of resource path strings set in the inspector; it has no behaviour.
 */
using UnityEngine;

public class ResourcesPaths : MonoBehaviour
{
	[SerializeField]
	public string[] resPaths;
}
