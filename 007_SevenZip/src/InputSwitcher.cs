using UnityEngine;

/// <summary>
/// One pointer for touch and mouse: on a phone it reads the touch with the given index, elsewhere
/// the mouse button with that index and the mouse position.
/// </summary>
public static class InputSwitcher
{
	private static bool IsTouchDevice
	{
		get
		{
			return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
		}
	}

	/// <summary>
	/// True on the frame the pointer goes down.
	/// </summary>
	public static bool GetPointerDown(int index)
	{
		if (IsTouchDevice)
		{
			return Input.touchCount > index && Input.GetTouch(index).phase == TouchPhase.Began;
		}
		return Input.GetMouseButtonDown(index);
	}

	/// <summary>
	/// True on the frame the pointer is released; a cancelled touch counts as released.
	/// </summary>
	public static bool GetPointerUp(int index)
	{
		if (IsTouchDevice)
		{
			if (Input.touchCount <= index)
			{
				return false;
			}
			TouchPhase phase = Input.GetTouch(index).phase;
			return phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
		}
		return Input.GetMouseButtonUp(index);
	}

	/// <summary>
	/// Screen position in pixels from the lower-left corner; with no touch on a phone, zero.
	/// </summary>
	public static Vector2 GetPointerPosition(int index)
	{
		if (IsTouchDevice)
		{
			return Input.touchCount > index ? Input.GetTouch(index).position : Vector2.zero;
		}
		return Input.mousePosition;
	}
}
