/*
 * Places a finish marker at a mission's x. Once the player passes 2 units beyond it, it reports
 * mission completion and disables itself, or reloads the current level if no MissionStats object
 * exists.
 */
using UnityEngine;

public class StadionFinish : MonoBehaviour
{
	private const float LENGTH_END = 240;
	private bool isMission;
	private PlayObject player;

	public void SetMissionFinish(float x)
	{
		enabled = isMission = true;
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;
	}

	private void Update()
	{
		if (!isMission)
			return;
		if (GameInfo.GetInstance() != null && GameInfo.GetInstance().Player != null && GameInfo.GetInstance().Player.transform.position.x > transform.position.x + 2)
		{
			var missionStats = FindObjectOfType(typeof(MissionStats)) as MissionStats;
			if (missionStats != null)
			{
				missionStats.MissionComplete();
				enabled = false;
			}
			else
				// если не заморачиваемся статистикой, то просто делаем рестарт уровня
				Application.LoadLevel(Application.loadedLevel);
		}
	}
}
