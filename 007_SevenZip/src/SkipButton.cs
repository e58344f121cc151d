/*
 * Slides a skip button between its scene position and a spot 5 units below it. Show registers the
 * button with the box-button listener and starts it rising; Hide unregisters it and starts it
 * sinking. Update moves the button until it reaches its target and then goes to Ready. A click
 * kills the player through the revival timer and sends an analytics event only while the skip flag
 * is set, then clears the flag.
 */
using UnityEngine;

public class SkipButton : BoxButton
{

	/// <summary>
	/// Holds the most recently awakened button.
	/// </summary>
	protected static SkipButton instance = null;


	float startY, hideY;

	enum State
	{
		HideButton,
		Ready,
		ShowButton,
	}

	State state;

	Transform selfTransform;

	float speed = 15;


	void Awake()
	{
		instance = this;
		selfTransform = transform;
		startY = selfTransform.position.y;
		hideY = startY - 5f;
		Vector3 pos = selfTransform.position;
		pos.y = hideY;
		selfTransform.position = pos;
		state = State.Ready;

		// The button starts parked below its position and unregistered.
		Hide();
	}

	public static SkipButton GetInstance()
	{
		return instance;
	}



	public void Show()
	{
		BoxButtonListener.GetInstance().AddButton(this, 1);
		state = State.ShowButton;
	}

	public void Hide()
	{
		BoxButtonListener listener = BoxButtonListener.GetInstance();
		// The listener is null-checked because Awake also calls Hide.
		if (listener != null)
		{
			listener.RemoveButton(this);
		}
		state = State.HideButton;
	}


	void Update()
	{
		switch (state)
		{
		case State.HideButton:
			if (selfTransform.position.y > hideY)
			{
				selfTransform.Translate(0, -speed * Time.deltaTime, 0);
			}
			else
			{
				Vector3 pos = selfTransform.position;
				pos.y = hideY;
				selfTransform.position = pos;
				state = State.Ready;
			}
			break;

		case State.Ready:
			break;

		case State.ShowButton:
			if (selfTransform.position.y < startY)
			{
				// The rise is eased, with each step proportional to the remaining distance, while
				// the fall runs at a constant 15 units per second.
				selfTransform.Translate(0, (startY - selfTransform.position.y) * speed * Time.deltaTime, 0);
			}
			else
			{
				Vector3 pos = selfTransform.position;
				pos.y = startY;
				selfTransform.position = pos;
				state = State.Ready;
			}
			break;
		}
	}


	public override void Down()
	{

	}

	public override void Click()
	{
		RevivalTimer321.Instance.KillPlayer();

        if (FlurryManager.SkipRessurectButton)
        {
            Flurry.Send("users_skip", null);
            // Clearing the flag limits the event to one send until something sets the flag again.
            FlurryManager.SkipRessurectButton = false;
        }
	}

	public override void Out()
	{

	}
}
