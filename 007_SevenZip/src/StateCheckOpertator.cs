/*
 * Walks through an array of AStateChecker objects in order, testing the current one each frame and
 * notifying a listener when it passes. SetStateCheckers, SetListener and SetCheckingType must be
 * called before Restart or Run. Forward stops after the last checker, and Loop wraps back to the
 * first.
 */
using UnityEngine;

public class StateCheckOpertator : MonoBehaviour
{
	public enum CheckType
	{
		CheckAll,
		Loop,
		Forward
	}

	private enum State
	{
		OnHold,
		OnResume,
		OnCheck
	}

	private AStateChecker[] stateCheckers;

	private int stateSequanceIndex;

	private State state;

	private CheckType checkType;

	private IStateCheckOperatorListener listner;

	public void SetListener(IStateCheckOperatorListener listner)
	{
		this.listner = listner;
	}

	public void SetStateCheckers(AStateChecker[] stateCheckers)
	{
		this.stateCheckers = stateCheckers;
	}

	public void SetCheckingType(CheckType checkType)
	{
		this.checkType = checkType;
	}

	public void Restart()
	{
		stateSequanceIndex = 0;
		// Run sets OnCheck and calls Update at once, so the first checker is tested within the
		// same call.
		Run();
	}

	public void Stop()
	{
		// Stop and Pause both only hold and keep the index, so Run continues from the same
		// checker.
		SetState(State.OnHold);
	}

	public void Pause()
	{
		SetState(State.OnHold);
	}

	public void Resume()
	{
		// Resume sends the current checker's event again before checking continues.
		SendEvent(stateSequanceIndex);
		Run();
	}

	public void Run()
	{
		SetState(State.OnCheck);
		Update();
	}

	private void SetState(State state)
	{
		this.state = state;
	}

	private void Update()
	{
		switch (state)
		{
		case State.OnCheck:
			switch (checkType)
			{
			case CheckType.Loop:
			case CheckType.Forward:
				// Without a listener nothing is checked and the index does not move.
				if (listner != null)
				{
					// At most one checker passes per frame, and stateCheckers must not be empty.
					bool flag = stateCheckers[stateSequanceIndex].Check();
					if (flag)
					{
						SendEvent(stateSequanceIndex);
						stateSequanceIndex++;
						// Forward holds after the last checker, while Loop resets to 0 and keeps
						// checking.
						if (stateSequanceIndex == stateCheckers.Length)
						{
							if (checkType == CheckType.Forward)
							{
								SetState(State.OnHold);
							}
							else
							{
								stateSequanceIndex = 0;
							}
						}
					}
				}
				break;
			}
			break;
		}
	}

	private void SendEvent(int index)
	{
		listner.IStateCheckerEvent(stateCheckers[index]);
	}
}
