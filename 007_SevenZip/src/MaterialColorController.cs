/*
 * Fades the _Color of a set of materials toward a target colour and tells an optional listener
 * when the target is reached. SetColor chooses an instant update or a timed lerp. Update advances
 * the lerp with a TimerWatch and moves to OnHold when the timer runs out. Both InstantUpdate and
 * OnHold write the final colour and fire the listener. Reset forces black without notifying, and
 * Stop leaves the fade where it is.
 */
using UnityEngine;

public class MaterialColorController : MonoBehaviour
{
	private enum State
	{
		OnLerp,
		OnHold,
		OnReset,
		InstantUpdate,
		Stop
	}

    private const string ShaderPath = "Custom/Atlas/TextureXColor";

    private const string ShaderPathLowDevice = "Custom/Atlas/Flat";

    [SerializeField]
    private Material[] matArray;

    private Color colorFrom;

    private Color colorTo;

    private TimerWatch timer;

	/// <summary>
	/// Starting in OnHold means Update does nothing until SetColor is called.
	/// </summary>
	private MaterialColorController.State state = MaterialColorController.State.OnHold;

	private IMaterialColorControllerListener tempListener;

	private int tempListenerEventID;

	private void Awake()
	{
		// QualityCheck gives every material the flat shader when night quality is off.
		for (int i = 0, imax = matArray.Length; i < imax; i++)
		{
			QualityCheck(matArray[i]);
		}
		// One-second default; SetColor replaces the interval for each timed fade.
		timer = new TimerWatch(1f);
	}

	private void Update()
	{
		switch (state)
		{
		case MaterialColorController.State.OnLerp:
			Color color;
			if (timer.Update())
			{
				// TimeProcent is the elapsed fraction, so with a 2-second fade and 0.5 s elapsed
				// the colour is a quarter of the way from colorFrom to colorTo.
				color = Color.Lerp(colorFrom, colorTo, timer.TimeProcent);
				UpdateMaterial(color);
			}
			else
			{
				color = colorTo;
				SetState(MaterialColorController.State.OnHold);
			}
			break;
		}
	}

	private void QualityCheck(Material mat)
	{
		if (!QualityEnabler.EnableNight)
		{
			mat.shader = Shader.Find("Custom/Atlas/Flat");
		}
		else
		{
			Debug.Log("Change atlas");
            Debug.Log("Changed atlas");
		}
	}

	private void UpdateMaterial(Color color)
	{
		for (int i = 0, imax = matArray.Length; i < imax; i++)
		{
			matArray[i].SetColor("_Color", color);
		}
	}

	private Color GetMaterialColor()
	{
		// Lerps start from the first material's current colour, so matArray must not be empty.
		return matArray[0].GetColor("_Color");
	}

	private void SetState(MaterialColorController.State s)
	{
		state = s;
		switch (state)
		{
		case MaterialColorController.State.OnReset:
			colorFrom = Color.black;
			colorTo = Color.black;
			UpdateMaterial(colorTo);
			tempListener = null;
			break;
		case MaterialColorController.State.OnLerp:
			// Starting from the live colour lets a new fade take over from a running one without a
			// jump.
			colorFrom = GetMaterialColor();
			timer.Restart();
			break;
		case MaterialColorController.State.OnHold:
		case MaterialColorController.State.InstantUpdate:
			UpdateMaterial(colorTo);
			SendEvent();
			break;
		}
	}

	public void Reset()
	{
		SetState(MaterialColorController.State.OnReset);
	}

	public void Stop()
	{
		SetState(MaterialColorController.State.Stop);
	}

	public void SetColor(Color color, float changeTime, IMaterialColorControllerListener tempListener, int eventID)
	{
		// A listener from an unfinished fade is notified before being replaced, still with its own
		// event ID, because tempListenerEventID is overwritten only afterwards.
		if (this.tempListener != null)
		{
			SendEvent();
		}
		this.tempListener = tempListener;
		tempListenerEventID = eventID;
		colorTo = color;
		// A change time of exactly 0 applies the colour and fires the event at once.
		if (changeTime == 0f)
		{
			SetState(MaterialColorController.State.InstantUpdate);
		}
		else
		{
			// Setting Interval also restarts the timer.
			timer.Interval = changeTime;
			SetState(MaterialColorController.State.OnLerp);
		}
	}

	public void RemoveTempListener()
	{
		tempListener = null;
	}

	private void SendEvent()
	{
		IMaterialColorControllerListener materialColorControllerListener = tempListener;
		// The field is cleared before the call, so a listener that calls SetColor from its
		// callback keeps its new registration.
		tempListener = null;
		if (materialColorControllerListener != null)
		{
			materialColorControllerListener.IMaterialColorControllerEvent(tempListenerEventID);
		}
		materialColorControllerListener = null;
	}
}
