/*
 * Registers with MainThread when it wakes and creates the player object by name at a fixed
 * position each time a level starts; the other notifications do nothing.
 */
using UnityEngine;

public class PlayerCreator : MonoBehaviour, IMainThread
{
    void Awake()
    {
        MainThread.GetInstance().AddListener(this);
    }

    public void LevelStart()
    {
        {
            PlayObjectStorage.GetInstance().CreatePlayObjectByName(
                "_persey/Player",
                new Vector3(2.929249f, 3.404387f, 0f),
                Quaternion.identity,
                null,
                false);
        }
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
}
