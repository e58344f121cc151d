using UnityEngine;

/// <summary>
/// The countdown caption over the start of a run: phase 3, 2 and 1 each draw their own part, and
/// phase 0, the end of the countdown, draws nothing.
/// </summary>
public class Cmp_StartSurvivalText : ComponentBase
{
	/// <summary>
	/// The part drawn in each phase, by phase number; entry 0 may stay empty.
	/// </summary>
	[SerializeField]
	private GameObject[] phases;

	private int phase = -1;

	public override void Initialize(bool firstInit)
	{
		phase = -1;
		ChangePhase(0);
	}

	/// <summary>
	/// Redraws only when the phase changes.
	/// </summary>
	public void ChangePhase(int newPhase)
	{
		if (newPhase == phase)
		{
			return;
		}
		phase = newPhase;
		for (int i = 0; i < phases.Length; i++)
		{
			if (phases[i] == null)
			{
				continue;
			}
			foreach (Renderer item in phases[i].GetComponentsInChildren<Renderer>())
			{
				item.enabled = i == newPhase;
			}
		}
	}
}
