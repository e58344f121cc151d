/*
 * Moves the sky object up or down with its Interpolator. The target height comes from one of three
 * marker transforms, picked by day phase, or from a battle height while battle mode is on. Awake
 * must run first, because it caches the start position and the interpolator.
 */
using UnityEngine;

public class Sky : MonoBehaviour
{
	[SerializeField]
	private Transform dayY;
	[SerializeField]
	private Transform eveningY;
	[SerializeField]
	private Transform nightY;
	private Interpolator inter;
	private Transform selfTransform;
	private Vector3 startPos;
	public static Sky Instance { get; private set; }

	public SkyState CurrentState { get; private set; }

	public void SetState(SkyState state, float speed)
	{
		// Speed is the inverse of the given time, so a time of 2 gives 0.5 and 0.00001 gives a
		// near-instant tween.
		inter.Speed = 1 / speed;
		Vector3 pos = startPos;
		switch (state)
		{
			case SkyState.Day:
				pos.y = dayY.localPosition.y;
				break;
			case SkyState.Evening:
			case SkyState.Sunrise:
				pos.y = eveningY.localPosition.y;
				break;
			case SkyState.Night:
				pos.y = nightY.localPosition.y;
				break;
		}
		// In battle mode only the state is recorded, and turning battle mode off replays it over
		// 2.
		if (!onBattleMode)
			RunInterpolator(pos);
		CurrentState = state;
	}
	private bool onBattleMode;
	public bool BattleMode
	{
		set
		{
			onBattleMode = value;
			if (onBattleMode)
			{
				Vector3 pos = startPos;
				// The battle height is 65 percent of the battle's maximum fly height, while x and
				// z stay at the start position.
				pos.y = Cmp_BattleControl.Instance.MaxFlyHeight * 0.65f;
				RunInterpolator(pos);
			}
			else
			{
				SetState(CurrentState, 2f);
			}
		}
	}

	private void RunInterpolator(Vector3 posTo)
	{
		inter.SetFrom(selfTransform.localPosition);
		inter.SetTo(posTo);
		inter.SetState(InterpolationState.ShowUp);
		inter.Play();
	}

	#region Instance
	private void Awake()
	{
		Instance = this;
		inter = GetComponent<Interpolator>();
		selfTransform = transform;
		startPos = selfTransform.localPosition;
		CurrentState = SkyState.Day;
	}
	#endregion
}
