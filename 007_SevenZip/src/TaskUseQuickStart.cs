/*
 * Task counting quick-start uses. Each Use action raises a counter clamped at count, and progress
 * becomes the counter over count. A NotUse action sets progress to 0.
 */
using UnityEngine;

public class TaskUseQuickStart : Task
{
	public static class Action
	{
		public const int Use = 0;
		public const int NotUse = 1;
	}

    [SerializeField]
    private int count;

    private int currentCount = 0;

	public override void AddPoints (int points)
	{
        switch (points)
        {
            case Action.Use:
                currentCount=Mathf.Min(currentCount+1, count);
                CurrentProgress = (float)currentCount/(float)count;
                Debug.Log("UseQuickStart - Action.Use");
                break;
                
            case Action.NotUse:
                // Only progress is cleared; currentCount stays, so a later Use continues from it
                // until LevelStart rebuilds the counter from progress.
                CurrentProgress = 0;
                Debug.Log("UseQuickStart - Action.NotUse");
                break;
        }
	}

    public override void LevelStart()
    {
        base.LevelStart();
        currentCount = Mathf.RoundToInt(CurrentProgress * count);
        Debug.Log("UseQuickStart - LevelStart()");
    }
}
