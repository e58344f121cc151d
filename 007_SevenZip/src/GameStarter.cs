/*
 * Spawns the start-animation play object at (0, 1.5, 0), then forces a camera update.
 */
using UnityEngine;


public static class GameStarter
{
	public static void Start() {
		PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/_persey/StartAnim", new Vector3(0f, 1.5f, 0f), Quaternion.identity, null, false);
        CameraControllerNew.ForceUpdate();
	}
}
