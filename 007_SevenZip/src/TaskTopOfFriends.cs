/*
 * Completes when a reported place is at or better than the configured place.
 */
using UnityEngine;

public class TaskTopOfFriends : Task
{
    [SerializeField]
    private int place = 1;

    public override void AddPoints(int points)
    {
        if (points <= place)
            CurrentProgress = 1f;
    }
}
