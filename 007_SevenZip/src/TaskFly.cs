/*
 * Timed task whose timer runs while the player flies. With onlyGlide set, only levitating flight
 * of a Player whose cloak is not lost counts. Otherwise any flying Player or PlayerSheepRider
 * counts, as does any PlayerBullRider.
 */
using UnityEngine;

public class TaskFly : TaskTime
{
	[SerializeField]
	bool onlyGlide;

    protected override bool TimerInEnabled
    {
        get 
		{
			PlayObject player = GameInfo.GetInstance().Player;
			if(onlyGlide)
				return player is Player && (player as Player).IsFly() && (player as Player).IsLevitation && !PlayerCloakLife.CloakLost;
			else
				return (player is Player && (player as Player).IsFly()) || (player is PlayerSheepRider && (player as PlayerSheepRider).IsFly()) || player is PlayerBullRider;
		}
    }
}
