/*
 * Hands any PlayObject on a collider entering this trigger to the storage's DeactivatePlayObject.
 * The storage is fetched once, in Start.
 */
using UnityEngine;

public class PlayObjectWiper : MonoBehaviour
{
    private PlayObjectStorage storage;

    void Start()
    {
        storage = PlayObjectStorage.GetInstance();
    }

    void OnTriggerEnter(Collider collider)
    {
        PlayObject playObject = collider.GetComponent<PlayObject>();
        if (playObject != null)
        {
            storage.DeactivatePlayObject(playObject);
        }
    }
}
