/*
 * Shows the best time recorded for one location on a row of digit displays, or a placeholder
 * object when no time exists. Each frame, Update moves the barrier sideways to follow whichever of
 * the two lockers stands on its location.
 */
using UnityEngine;

public class MainMenuBarrier : MonoBehaviour
{
	[SerializeField]
	private LocationType barrierType;
	[SerializeField]
	private Digit[] time;

	Transform selfTransform;
	float startPosX;

	long lastTime;

	[SerializeField]
	GameObject naObj;
	[SerializeField]
	GameObject timeObj;

	void Awake()
	{
		selfTransform = transform;
		startPosX = selfTransform.position.x;
	}

	void Start()
	{
		UpdateProgress();
	}

	public void UpdateProgress()
	{
		lastTime = Client.Instance.BestTimeOnLocation(barrierType);

		// A best time of 0 counts as no record.
		if (lastTime == 0)
		{
			naObj.SetActiveRecursively(true);
			timeObj.SetActiveRecursively(false);
		}
		else
		{
			naObj.SetActiveRecursively(false);
			timeObj.SetActiveRecursively(true);
			ShowRecord(lastTime);
		}
	}
	
	private void ShowRecord(long milliseconds)
	{
		// The value is capped at six decimal digits, and digits are filled from time[0] upward,
		// least significant first. For 4075 and six displays, the displays read 5, 7, 0, 4, then
		// two blended zeros. Any digits beyond the array length are dropped.
		if (milliseconds > 999999L)
			milliseconds = 999999L;

		long num = milliseconds;
		int index = 0;
		int count = time.Length;
		
		for(; num > 0 && index < count; index++)
		{
			long lastDigit = num % 10L;
			num /= 10;
			
			time[ index ].SetBlend( false, 0.3f );
			time[ index ].SetNumber( (int) lastDigit, false );
		}
		
		for(; index < count; index++)
		{
			time[ index ].SetBlend( true, 0.3f );
			time[ index ].SetNumber( 0, false );
		}
	}

	void Update ()
	{
		LocationType currType = MainMenuLocationSwitch.Instance.LocationByPosition(MainMenuLockerController.Instance.currLocker.position.x);
		LocationType otherType = MainMenuLocationSwitch.Instance.LocationByPosition(MainMenuLockerController.Instance.otherLocker.position.x);

		// When neither locker is on this barrier's location, x stays at 100, which puts the
		// barrier at 200 + startPosX.
		float x = 100;
		if(currType == barrierType)
		{
			x = MainMenuLockerController.Instance.currLocker.position.x;
		}
		else if(otherType == barrierType)
		{
			x = MainMenuLockerController.Instance.otherLocker.position.x;
		}

		Vector3 pos = selfTransform.localPosition;
		// The barrier moves twice as far as the locker. For a locker at x = 0.5, it sits at
		// startPosX + 1. startPosX was read in world space, but it is applied here as a local x.
		pos.x = 2*x + startPosX;
		selfTransform.localPosition = pos;
	}
}
