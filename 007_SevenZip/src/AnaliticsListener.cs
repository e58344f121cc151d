using System.Collections.Generic;

/// <summary>
/// Reports the end of each run: how it ended, how far the hero ran and the coins taken. A run is
/// reported once, whichever way it ends first.
/// </summary>
public class AnaliticsListener : IMainThread
{
	private const string EVENT_RUN_END = "run_end";
	private const string EVENT_FIRST_RUN_END = "users_run_end";

	private static AnaliticsListener instance;

	private bool runEnded = true;

	public static AnaliticsListener Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AnaliticsListener();
			}
			return instance;
		}
	}

	public void RunEnd(RunEndType endType)
	{
		if (runEnded)
		{
			return;
		}
		runEnded = true;

		GameInfo gameInfo = GameInfo.GetInstance();
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("end", endType.ToString());
		param.Add("meters", (int)gameInfo.GetRun());
		param.Add("coins", gameInfo.GetCoin());
		Keen.Send(EVENT_RUN_END, param);

		// The first run's end of the install is a milestone of its own.
		if (FlurryManager.RunEnd)
		{
			Flurry.Send(EVENT_FIRST_RUN_END, null);
			FlurryManager.RunEnd = false;
		}
	}

	public void LevelStart()
	{
		runEnded = false;
	}

	public void LevelEnd()
	{
	}

	public void PlayerDeath()
	{
		RunEnd(RunEndType.Death);
	}

	public void PlayerFinish()
	{
	}

	public void PlayerDeathStart()
	{
	}
}
