/*
 * Timed task whose timer runs only while the player is a PlayerHappySheepRider.
 */
using UnityEngine;

public class TaskHappySheepRider : TaskTime
{
    protected override bool TimerInEnabled
    {
        get { return GameInfo.GetInstance().Player is PlayerHappySheepRider; }
    }
}
