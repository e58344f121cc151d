/*
 * Task completed by winning a survival level, with optional conditions that fail it: a Hades
 * reveal, the player falling into a hole, or the time limit being exceeded while the timer runs. A
 * failure only blocks the win within the current level, because LevelStart clears it.
 */
using UnityEngine;

public class TaskCompleteLocation : Task
{
	/// <summary>
	/// These are event codes passed to AddPoints as its points argument, not point amounts.
	/// </summary>
	public static class Action
    {
        public const int Win = 0;
        public const int HadesReveal = 1;
        public const int PlayerInHole = 2;
    }

	private enum Type
    {
        Win,
        WinAndNotHades,
        WinAndNotHoles,
    }

    [SerializeField]
    private Type type;
    [SerializeField]
    private bool timer;
    [SerializeField]
    private float timeLimit;

    private bool IsTimerEnabled
    {
        get 
		{
			if (timer && !failed)
			{
				PlayObject player = GameInfo.GetInstance().Player;
				// No time is counted while there is no player or the player is a PlayerFall.
				return player != null && !(player is PlayerFall);
			}
			
			return false; 
		}
    }

    private bool failed = false;

    private float localTime = 0;

    public override void AddPoints(int points)
    {
        switch (points)
        {
			case Action.Win:
				// A win after a failure is ignored; otherwise progress is set to 1.
				if (!failed)
					CurrentProgress = 1f;
				break;

			case Action.HadesReveal:
				if (type == Type.WinAndNotHades)
					failed = true;
				break;

			case Action.PlayerInHole:
				if (type == Type.WinAndNotHoles)
					failed = true;
				break;
        }
        
    }

	public override void LevelStart ()
	{
		base.LevelStart ();

		failed = false;
		localTime = 0;
	}

	public override void LevelEnd ()
	{
		// The win is recorded before base.LevelEnd runs.
		if (MainThread.GetInstance().SurvivalGameState == MainThread.SurvivalGameStates.Win)
			AddPoints (Action.Win);
		
		base.LevelEnd ();
	}

	public override void UpdateLogic ()
	{
		base.UpdateLogic ();

        if (IsTimerEnabled)
        {
            localTime += Time.deltaTime;
            if (localTime > timeLimit)
                failed = true;
        }
	}
}
