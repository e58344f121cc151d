/*
 * Base for counted tasks. AddPoints adds to a counter clamped at count and sets progress to the
 * counter over count. LevelStart restores the counter from saved progress.
 */
using UnityEngine;

public class TaskPoints : Task
{
	[SerializeField]
    private int count = 1;

    protected int Count
    {
        get { return count; }
    }

    private int currentCount = 0;

    public override void AddPoints(int points)
    {
        if (currentCount < count)
        {
            // Example: count 5, counter 4 and 3 points give min(7, 5) = 5 and progress 1.
            currentCount = Mathf.Min(currentCount + points, count);
            CurrentProgress = (float)currentCount / (float)count;
        }
    }

	public override void LevelStart()
	{
		base.LevelStart();

        currentCount = Mathf.RoundToInt(CurrentProgress * count);
    }
}
