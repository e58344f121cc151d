/*
 * Timed task whose timer runs while IsAppropriatePlayer accepts the configured player type.
 */
using UnityEngine;

public class TaskRun : TaskTime
{
    [SerializeField]
    [HideInInspector]
    private PlayerType playerType;

    public PlayerType Player
    {
        get { return playerType; }
        set { playerType = value; }
    }

    protected override bool TimerInEnabled
    {
        get 
		{
			return IsAppropriatePlayer(playerType);
		}
    }
}
