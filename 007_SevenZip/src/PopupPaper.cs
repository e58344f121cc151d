/*
 * Shows a message with up to three labelled buttons and turns mouse presses and releases into a
 * result. SetButtons maps the label array onto the OK, No and Cancel buttons and keeps it, so
 * SetVisibilty can apply it again. Process, called each frame by PopupManager while this popup is
 * on top, tracks which button was pressed and acts on release: a release over that button records
 * the result and asks the manager to hide this popup by Id, while other releases go to the
 * callback or, with no buttons, close the popup as an outside click.
 */
using UnityEngine;

public class PopupPaper : PopupDeprecated
{
    private const string SOUND_CLICK = "Button";
    /// <summary>
    /// Sound folder index shared by all instances; -2 marks it as not looked up yet, so the lookup
    /// runs on the first counted click only.
    /// </summary>
    private static int clickIndex = -2;
	
	[SerializeField]
    private PopupButtonText bOK;
    [SerializeField]
    private PopupButtonText bNo;
    [SerializeField]
    private PopupButtonText bCancel;
						 
    private float buttonOkStartOffset;
    private int buttonsCount;
    private string[] buttons;

    private PopupButtonText clickedButton;
    private bool clickAfterShow;

	private void Awake()
    {
        // Keeps the OK button's designed x, so SetButtons can put it back whenever more than one
        // button is shown.
        buttonOkStartOffset = bOK.transform.localPosition.x;
    }

    public override void SetVisibilty(bool value)
    {
        base.SetVisibilty(value);
        // Applies the stored labels again after the base change, so the active buttons match the
        // label count.
        SetButtons(buttons);
    }

    /// <summary>
    /// A null or empty array deactivates all three buttons. Otherwise the first three labels go to
    /// OK, No and Cancel in that order, null labels become empty text and further entries are
    /// ignored. With one label the OK button moves to local x 0; with two or three it returns to
    /// its stored x.
    /// </summary>
    public void SetButtons(string[] buttons)
    {
        buttonsCount = 0;
        this.buttons = buttons;
        if (buttons == null || buttons.Length < 1)
        {
            bOK.gameObject.SetActiveRecursively(false);
            bNo.gameObject.SetActiveRecursively(false);
            bCancel.gameObject.SetActiveRecursively(false);
            return;
        }
        if (buttons.Length > 0)
        {
            bOK.Text = (buttons[0] != null) ? buttons[0] : string.Empty;
            buttonsCount++;
        }
        if (buttons.Length > 1)
        {
            bNo.Text = (buttons[1] != null) ? buttons[1] : string.Empty;
            buttonsCount++;
        }
        if (buttons.Length > 2)
        {
            bCancel.Text = (buttons[2] != null) ? buttons[2] : string.Empty;
            buttonsCount++;
        }
        bOK.transform.localPosition = new Vector3((buttonsCount > 1) ? buttonOkStartOffset : 0, bOK.transform.localPosition.y, bOK.transform.localPosition.z);
        switch (buttonsCount)
        {
            case 1:
                bOK.gameObject.SetActiveRecursively(true);
                bNo.gameObject.SetActiveRecursively(false);
                bCancel.gameObject.SetActiveRecursively(false);
                break;
            case 2:
                bOK.gameObject.SetActiveRecursively(true);
                bNo.gameObject.SetActiveRecursively(true);
                bCancel.gameObject.SetActiveRecursively(false);
                break;
            case 3:
                bOK.gameObject.SetActiveRecursively(true);
                bNo.gameObject.SetActiveRecursively(true);
                bCancel.gameObject.SetActiveRecursively(true);
                break;
            default:
                break;
        }
    }

    // Обрабатывает нажатие кнопок и попадания во всплывающее окно.
    public override void Process()
    {
        base.Process();

        if (uiCamera == null)
        {
            return;
        }

        Vector3 mouseP = uiCamera.ScreenToWorldPoint(Input.mousePosition);

        // clickAfterShow turns true only on a press this popup sees, so a release whose press came
        // before the popup was processed is ignored.
        if (clickAfterShow)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (clickedButton != null)
                {
                    // A release always ends the pressed look, but the click counts only if the
                    // pointer is still over that button; otherwise the press is just dropped.
                    clickedButton.Up();
                    if (clickedButton.IsPointOnButton(mouseP))
                    {
                        if(clickIndex == -2)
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
                else
                {
                    // Release without a pressed button: inside the popup the callback gets
                    // IN_POPUP; outside, a popup with no buttons closes as OUT_POPUP, while one
                    // with buttons only reports OUT_POPUP and stays open.
                    if (PointInPopup(mouseP))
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
                    else
                    {
                        if (Callback != null)
                        {
                            Callback(Id, ClickType.OUT_POPUP, string.Empty);
                        }
                    }
                }
            }
        }

        if (clickedButton == null)
        {
            if (Input.GetMouseButtonDown(0))
            {
                clickAfterShow = true;
                // Only active buttons are tested, in the order OK, No, Cancel, so overlapping
                // buttons resolve in that order.
                if (bOK.gameObject.active && bOK.IsPointOnButton(mouseP))
                {
                    clickedButton = bOK;
                }
                else if (bNo.gameObject.active && bNo.IsPointOnButton(mouseP))
                {
                    clickedButton = bNo;
                }
                else if (bCancel.gameObject.active && bCancel.IsPointOnButton(mouseP))
                {
                    clickedButton = bCancel;
                }

                if (clickedButton != null)
                {
                    clickedButton.Down();
                }
            }
        }
    }
}
