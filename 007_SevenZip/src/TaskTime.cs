/*
 * Base for time-based tasks whose timer runs while the subclass's TimerInEnabled is true and
 * TimeCounter is enabled. The Counter type accumulates time and sets progress to elapsed time over
 * time, carrying it across levels. The Timer type completes when AddPoints is called before the
 * elapsed time reaches time, and restarts from zero each level.
 */
using UnityEngine;

public abstract class TaskTime : Task
{
	private enum Type
    {
        Counter,
        Timer,
    }

    [SerializeField]
    private Type type;

    [SerializeField]
    private float time;

    protected abstract bool TimerInEnabled { get; }

    private float localTime = 0;

    [SerializeField]
    private bool inSequence = false;
    [SerializeField]
    private bool notResetTimer = false;

    public override void AddPoints(int points)
    {
        if (type == Type.Timer && localTime < time)
            CurrentProgress = 1f;
    }

	public override void LevelStart()
	{
		base.LevelStart();

        switch (type)
        {
            case Type.Counter:
                // Counter resumes from saved progress: progress 0.25 with time 60 restores 15
                // seconds.
                localTime = CurrentProgress * time;
                break;

            case Type.Timer:
                CurrentProgress = localTime = 0f;
                break;
        }
    }

	public override void UpdateLogic()
	{
		base.UpdateLogic();

        // Once progress reaches 1, the task no longer changes.
        if (CurrentProgress < 1f)
        {
            if (TimerInEnabled)
            {
                if (TimeCounter.Instance != null && TimeCounter.Instance.enabled)
                    localTime += Time.deltaTime;

                if (type == Type.Counter)
                    CurrentProgress = localTime / time;
            }
            else if ((type == Type.Timer && !notResetTimer) || inSequence)
            {
                localTime = 0;
                CurrentProgress = 0;
            }
        }
    }
}
