/*
 * Loads the shared prefab from Resources only when the last chosen location is in locationType,
 * which BinarySearch needs sorted ascending; otherwise it returns null.
 */
using UnityEngine;

public class PlayObjectLinker : MonoBehaviour 
{
    [SerializeField] private string playObjectPath;
    [SerializeField] private  LocationType[] locationType;

    public PlayObject LoadPlayObject()
    {
        int locTypeIndex = System.Array.BinarySearch(locationType, LocationManager.GetLastChoosedLocation());

		if (locTypeIndex > -1)
			return Resources.Load("_playObjectsLocation/_multi/" + playObjectPath, typeof(PlayObject)) as PlayObject;
		else
			return null;
    }
}
