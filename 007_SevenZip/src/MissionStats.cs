using UnityEngine;

/// <summary>
/// Put in a mission level: when the hero passes the finish, the mission's result goes to the
/// statistics and the level starts again.
/// </summary>
public class MissionStats : MonoBehaviour
{
	public void MissionComplete()
	{
		Elsarex.Statistics.Statistics.LogEvent("mission_complete", (long)GameInfo.GetInstance().GetRun(), Application.loadedLevelName);
		Application.LoadLevel(Application.loadedLevel);
	}
}
