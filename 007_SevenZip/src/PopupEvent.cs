/*
 * Builds event popups by cloning the prefab whose eventType matches, shows up to three labelled
 * buttons and polls the left mouse button in Process. Each Process call first lets an optional
 * changer delegate rewrite the message. Then a press over an active button selects it and calls
 * Down. The release calls Up and, if the pointer is still over that button, plays the click sound,
 * calls Click, stores the button text as the result and hides the popup. Other releases go to
 * Callback as inside or outside clicks, or close the popup when no buttons were set.
 */
using System;
using UnityEngine;

public class PopupEvent : PopupDeprecated
{
	public enum EventType
	{
		BlackFriday,
		Christmas
	}

	public delegate void OnChangeDelegate(ref string text);

	private const string SOUND_CLICK = "Button";

	[SerializeField]
	private EventType eventType;

	[SerializeField]
	private PopupButtonText bOK;

	[SerializeField]
	private PopupButtonText bNo;

	[SerializeField]
	private PopupButtonText bCancel;

	private float buttonOkStartOffset;

	private int buttonsCount;

	/// <summary>
	/// Shared by all instances; -2 marks that the click sound folder index has not been looked up
	/// yet, so the lookup runs once, on the first click.
	/// </summary>
	private static int clickIndex = -2;

	private OnChangeDelegate changer;

	private PopupButtonText clickedButton;

	/// <summary>
	/// Stays false until this popup sees a press, so a release is ignored until then.
	/// </summary>
	private bool clickAfterShow;

	private void Awake()
	{
		buttonOkStartOffset = bOK.transform.position.x;
	}

	public void SetButtons(string[] buttons)
	{
		buttonsCount = 0;
		if (buttons == null || buttons.Length < 1)
		{
			if (bOK != null)
			{
				bOK.gameObject.SetActiveRecursively(false);
			}
			if (bNo != null)
			{
				bNo.gameObject.SetActiveRecursively(false);
			}
			if (bCancel != null)
			{
				bCancel.gameObject.SetActiveRecursively(false);
			}
			return;
		}
		// Labels fill in order OK, No, Cancel; a null label becomes an empty string, and
		// buttonsCount counts only the buttons that exist and got a label.
		if (buttons.Length > 0 && bOK != null)
		{
			bOK.Text = ((buttons[0] != null) ? buttons[0] : string.Empty);
			buttonsCount++;
		}
		if (buttons.Length > 1 && bNo != null)
		{
			bNo.Text = ((buttons[1] != null) ? buttons[1] : string.Empty);
			buttonsCount++;
		}
		if (buttons.Length > 2 && bCancel != null)
		{
			bCancel.Text = ((buttons[2] != null) ? buttons[2] : string.Empty);
			buttonsCount++;
		}
		// A count of 0 on this path matches no case, so the buttons keep their current active
		// states.
		switch (buttonsCount)
		{
		case 1:
			if (bOK != null)
			{
				bOK.gameObject.SetActiveRecursively(true);
			}
			if (bNo != null)
			{
				bNo.gameObject.SetActiveRecursively(false);
			}
			if (bCancel != null)
			{
				bCancel.gameObject.SetActiveRecursively(false);
			}
			break;
		case 2:
			if (bOK != null)
			{
				bOK.gameObject.SetActiveRecursively(true);
			}
			if (bNo != null)
			{
				bNo.gameObject.SetActiveRecursively(true);
			}
			if (bCancel != null)
			{
				bCancel.gameObject.SetActiveRecursively(false);
			}
			break;
		case 3:
			if (bOK != null)
			{
				bOK.gameObject.SetActiveRecursively(true);
			}
			if (bNo != null)
			{
				bNo.gameObject.SetActiveRecursively(true);
			}
			if (bCancel != null)
			{
				bCancel.gameObject.SetActiveRecursively(true);
			}
			break;
		}
	}

	public void SetChangeDelegate(OnChangeDelegate changer)
	{
		this.changer = changer;
	}

	public override void Process()
	{
		base.Process();
		if (uiCamera == null)
		{
			return;
		}
		if (changer != null)
		{
			// The current message, or empty when there is no textMessage, is passed by ref so the
			// delegate can replace it; the result is applied on every call.
			string text = ((!(textMessage != null)) ? string.Empty : textMessage.Text);
			changer(ref text);
			SetText(text);
		}
		Vector3 mousePosWorld = uiCamera.ScreenToWorldPoint(Input.mousePosition);
		if (clickAfterShow && Input.GetMouseButtonUp(0))
		{
			if (clickedButton != null)
			{
				clickedButton.Up();
				if (clickedButton.IsPointOnButton(mousePosWorld))
				{
                    if (clickIndex == -2)
                    {
                        clickIndex = SoundsManager.Instance.GetFolderIndex(SOUND_CLICK);
                    }
                    SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceClick, clickIndex, QueueType.NotEnqueueForce);
					UISourcesStorage.Instance.AudioSourceClick.volume = 1f;
					UISourcesStorage.Instance.AudioSourceClick.pitch = 1f;
					clickedButton.Click();
					resultType = ClickType.ON_BUTTON;
					resultInfo = clickedButton.Text;
					PopupManager.HidePopup(Id);
				}
				clickedButton = null;
			}
			else if (PointInPopup(mousePosWorld))
			{
				if (Callback != null)
				{
					Callback(Id, ClickType.IN_POPUP, string.Empty);
				}
			}
			else if (buttonsCount < 1)
			{
				resultType = ClickType.OUT_POPUP;
				resultInfo = string.Empty;
				PopupManager.HidePopup(Id);
			}
			else if (Callback != null)
			{
				Callback(Id, ClickType.OUT_POPUP, string.Empty);
			}
		}
		// A new press is taken only when no button is held and the left button went down this
		// frame.
		if (!(clickedButton == null) || !Input.GetMouseButtonDown(0))
		{
			return;
		}
		clickAfterShow = true;
		// Overlapping buttons resolve in order OK, No, Cancel, and inactive buttons are skipped.
		if (bOK != null && bOK.gameObject.active && bOK.IsPointOnButton(mousePosWorld))
		{
			clickedButton = bOK;
		}
		else if (bNo != null && bNo.gameObject.active && bNo.IsPointOnButton(mousePosWorld))
		{
			clickedButton = bNo;
		}
		else if (bCancel != null && bCancel.gameObject.active && bCancel.IsPointOnButton(mousePosWorld))
		{
			clickedButton = bCancel;
		}
		if (clickedButton != null)
		{
			clickedButton.Down();
		}
	}

	public static PopupEvent BuildChristmas()
	{
		return FindPopup(EventType.Christmas);
	}

	public static PopupEvent BuilBlackFriday()
	{
		return FindPopup(EventType.BlackFriday);
	}

	private static PopupEvent FindPopup(EventType eventType)
	{
		// Returns a new instance of the first prefab with a matching eventType, or null when none
		// matches.
		PopupEvent[] popupPrefabArray = PopupManager.GetPopupPrefabArray<PopupEvent>();
		int i = 0;
		for (int num = popupPrefabArray.Length; i < num; i++)
		{
			PopupEvent popupEvent = popupPrefabArray[i];
			if (popupEvent.eventType == eventType)
			{
				return (PopupEvent)UnityEngine.Object.Instantiate(popupEvent);
			}
		}
		return null;
	}
}
