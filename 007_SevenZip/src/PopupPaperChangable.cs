/*
 * Shows a message with up to three labelled buttons whose text a caller-supplied delegate can
 * rewrite every frame. SetButtons maps the label array onto OK, No and Cancel and keeps it for
 * SetVisibilty. Process, called each frame by PopupManager while this popup is on top, first runs
 * the delegate on the current text, then handles mouse input: releasing over the pressed button
 * records the result and asks the manager to hide this popup by Id, and other releases go to the
 * callback or close a popup that has no buttons.
 */
using UnityEngine;

public class PopupPaperChangable : PopupDeprecated
{
    private const string SOUND_CLICK = "Button";
    /// <summary>
    /// Sound folder index shared by all instances; -2 means not looked up yet, so the lookup
    /// happens on the first counted click.
    /// </summary>
    private static int clickIndex = -2;
    /// <summary>
    /// The delegate receives the current text by ref and leaves in it the text to show.
    /// </summary>
    public delegate void OnChangeDelegate(ref string text);

	[SerializeField]
    private PopupButtonText bOK;
    [SerializeField]
    private PopupButtonText bNo;
    [SerializeField]
    private PopupButtonText bCancel;
						 
    private float buttonOkStartOffset;
    private int buttonsCount;
    private string[] buttons;
    private PopupPaperChangable.OnChangeDelegate changer;

    private PopupButtonText clickedButton;
    private bool clickAfterShow;

	private void Awake()
    {
        // Keeps the OK button's designed x for SetButtons to put back when two or three buttons
        // are shown.
        buttonOkStartOffset = bOK.transform.localPosition.x;
    }

    public override void SetVisibilty(bool value)
    {
        base.SetVisibilty(value);
        // Applies the stored labels again, so the active buttons follow the label count after the
        // base change.
        SetButtons(buttons);
    }

    /// <summary>
    /// Null or empty deactivates all three buttons; otherwise labels go to OK, No and Cancel in
    /// order, nulls become empty text and entries past the third are ignored. Example: {"Yes",
    /// null} gives OK "Yes", an empty No, two active buttons and OK at its stored x.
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

    public void SetChangeDelegate(PopupPaperChangable.OnChangeDelegate changer)
    {
        this.changer = changer;
    }

    // Обрабатывает нажатие кнопок и попадания во всплывающее окно.
    public override void Process()
    {
        base.Process();

        if (uiCamera == null)
        {
            return;
        }

        // Runs before input handling every frame: the delegate starts from the current message, or
        // from empty text when no message renderer exists yet, and whatever it leaves in s is
        // passed to SetText even if unchanged.
        if (changer != null)
        {
            string s = (textMessage != null) ? textMessage.Text : string.Empty;
            changer(ref s);
            SetText(s);
        }

        Vector3 mouseP = uiCamera.ScreenToWorldPoint(Input.mousePosition);

        // clickAfterShow turns true only on a press this popup sees, so an earlier press cannot
        // complete a click here.
        if (clickAfterShow)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (clickedButton != null)
                {
                    // The pressed look always ends on release, but the click counts only if the
                    // pointer is still over the same button.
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
                    // IN_POPUP; outside, a popup with no buttons closes as OUT_POPUP, and one with
                    // buttons only reports OUT_POPUP.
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
                // Only active buttons are tested, in the order OK, No, Cancel.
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
