/*
 * Tracks presses on the locker button through the static pressed flag. Each frame, it lifts the
 * button by 100 units whenever the last chosen location is not locked.
 */
using UnityEngine;

public class MainMenuButtonLocker : BoxButton
{
	Transform selfTransform;

	bool shift;
	public static bool pressed = false;

	void Awake()
	{
		selfTransform = transform;
		shift = false;
		// The button registers once, at priority 3, when it wakes, and nothing here removes it.
		BoxButtonListener.GetInstance().AddButton(this, 3);

	}

	public override void Down()
	{
		pressed = true;
	}
	
	public override void Click()
	{
		Out();
	}
	
	public override void Out()
	{
		pressed = false;
	}

	void OnDestroy()
	{
	}

	void Update ()
	{
		Vector3 pos = selfTransform.position;
		// The shift flag makes sure each change of lock state moves the button only once. Without
		// it, the button would move 100 units every frame.
		switch(LocationManager.GetState(LocationManager.GetLastChoosedLocation()))
		{
		case LocationManager.State.Locked:
		{
			if(shift)
			{
				pos.y -= 100;
				shift = false;
			}
		}
			break;
		default:
		{
			if(!shift)
			{
				pos.y += 100;
				shift = true;
			}
		}
			break;
		}

		selfTransform.position = pos;
	}
}
