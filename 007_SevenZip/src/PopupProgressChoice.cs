/*
 * Shows a choice popup with a title, a names block, the base message and a second text, plus up to
 * three labelled buttons. Each extra text gets its own renderer under textParent, created on first
 * use at a configured center and then scaled uniformly to fit a configured box, capped at
 * maxTextScale. Process, called each frame by PopupManager while this popup is on top, turns a
 * press and release on a button into a result and asks the manager to hide this popup by Id.
 * CanEscape returns false, so Escape never closes it, and buttons are placed in world space.
 */
using UnityEngine;

public class PopupProgressChoice : PopupDeprecated
{
    private const string SOUND_CLICK = "Button";
    /// <summary>
    /// Sound folder index shared by all instances; -2 means not looked up yet.
    /// </summary>
    private static int clickIndex = -2;
	
    /// <summary>
    /// Center of the names block in textParent's local space; its z is always -0.1.
    /// </summary>
    [SerializeField]
    protected Vector2 namesCenter;
    /// <summary>
    /// Box the names text is scaled to fit; the same center-and-box pairing holds for text2 and
    /// title.
    /// </summary>
    [SerializeField]
    protected Vector2 namesBoundSize;

    protected TextRenderer namesMessage;

    [SerializeField]
    protected Vector2 text2Center;
    [SerializeField]
    protected Vector2 text2BoundSize;

    protected TextRenderer text2Message;

    [SerializeField]
    protected Vector2 titleCenter;
    [SerializeField]
    protected Vector2 titleBoundSize;

    protected TextRenderer titleMessage;

	[SerializeField]
    private PopupButtonText bOK;
    [SerializeField]
    private PopupButtonText bNo;
    [SerializeField]
    private PopupButtonText bCancel;
						 
    private float buttonOkStartOffset;
    private int buttonsCount;

    private PopupButtonText clickedButton;
    private bool clickAfterShow;

	private void Awake()
    {
        // Records the OK button's world-space x, which SetButtons restores in world space, and
        // gives all three buttons a default scale of 1.5.
        buttonOkStartOffset = bOK.transform.position.x;
        bOK.DefaultScale = bNo.DefaultScale = bCancel.DefaultScale = 1.5f;
    }

    public virtual void SetNames(string text)
    {
        // Without textParent no renderer is made and the call only logs a warning.
        if (textParent == null)
        {
            Debug.LogWarning("Popup: no text parent. Cancel SetText()");
            return;
        }

        // The first call creates the renderer with the text, copies this popup's layer, parents it
        // and places it; later calls only change Text, so position is set once.
        if (namesMessage == null)
        {
            namesMessage = null;
            namesMessage = prefabTextGen.CreateTextRenderer(text, textColor, Vector3.zero, Vector3.zero, Vector3.one, TextAlignmentEx.Center, TextAnchor.MiddleCenter).GetComponent<TextRenderer>();

            namesMessage.gameObject.layer = gameObject.layer;
            namesMessage.transform.parent = textParent;
            namesMessage.transform.localPosition = new Vector3(namesCenter.x, namesCenter.y, -0.1f);
        }
        else
        {
            namesMessage.Text = text;
        }
        // Set after creation, so the names block ends left-aligned although the renderer is
        // created centered.
        namesMessage.Align = TextAlignmentEx.Left;

        Bounds boundsLocalSize = namesMessage.renderer.bounds;
        // Takes the smaller of the height and width ratios so the text fits both ways. Example:
        // box 4 by 1, text bounds 8 by 0.5 gives min(1 / 0.5 = 2, 4 / 8 = 0.5) = 0.5, then the
        // maxTextScale cap applies.
        float scaleGeneral = MathUtil.Min(namesBoundSize.y / boundsLocalSize.size.y, namesBoundSize.x / boundsLocalSize.size.x);
        if (scaleGeneral > maxTextScale)
        {
            scaleGeneral = maxTextScale;
        }
        namesMessage.transform.localScale = new Vector3(scaleGeneral, scaleGeneral, 1f);
    }

    /// <summary>
    /// Same creation and fitting steps as SetNames, using text2Center and text2BoundSize.
    /// </summary>
    public virtual void SetText2(string text)
    {
        if (textParent == null)
        {
            Debug.LogWarning("Popup: no text parent. Cancel SetText()");
            return;
        }

        if (text2Message == null)
        {
            text2Message = null;
            text2Message = prefabTextGen.CreateTextRenderer(text, textColor, Vector3.zero, Vector3.zero, Vector3.one, TextAlignmentEx.Center, TextAnchor.MiddleCenter).GetComponent<TextRenderer>();

            text2Message.gameObject.layer = gameObject.layer;
            text2Message.transform.parent = textParent;
            text2Message.transform.localPosition = new Vector3(text2Center.x, text2Center.y, -0.1f);
        }
        else
        {
            text2Message.Text = text;
        }
        // Also left-aligns the base message renderer, not only the second text.
        textMessage.Align = text2Message.Align = TextAlignmentEx.Left;

        Bounds boundsLocalSize = text2Message.renderer.bounds;
        // Fits text2 inside its box by the smaller of the two axis ratios, capped at maxTextScale.
        float scaleGeneral = MathUtil.Min(text2BoundSize.y / boundsLocalSize.size.y, text2BoundSize.x / boundsLocalSize.size.x);
        if (scaleGeneral > maxTextScale)
        {
            scaleGeneral = maxTextScale;
        }
        text2Message.transform.localScale = new Vector3(scaleGeneral, scaleGeneral, 1f);
    }

    public virtual void SetTitle(string text)
    {
        if (textParent == null)
        {
            Debug.LogWarning("Popup: no text parent. Cancel SetText()");
            return;
        }

        // Same lazy creation as the other texts; no alignment is set afterwards, so the title
        // stays centered as created.
        if (titleMessage == null)
        {
            titleMessage = null;
            titleMessage = prefabTextGen.CreateTextRenderer(text, textColor, Vector3.zero, Vector3.zero, Vector3.one, TextAlignmentEx.Center, TextAnchor.MiddleCenter).GetComponent<TextRenderer>();

            titleMessage.gameObject.layer = gameObject.layer;
            titleMessage.transform.parent = textParent;
            titleMessage.transform.localPosition = new Vector3(titleCenter.x, titleCenter.y, -0.1f);
        }
        else
        {
            titleMessage.Text = text;
        }

        // Uniform fit to titleBoundSize, the smaller axis ratio winning and maxTextScale capping
        // it.
        Bounds boundsLocalSize = titleMessage.renderer.bounds;
        float scaleGeneral = MathUtil.Min(titleBoundSize.y / boundsLocalSize.size.y, titleBoundSize.x / boundsLocalSize.size.x);
        if (scaleGeneral > maxTextScale)
        {
            scaleGeneral = maxTextScale;
        }
        titleMessage.transform.localScale = new Vector3(scaleGeneral, scaleGeneral, 1f);
    }

    /// <summary>
    /// Labels map to OK, No and Cancel in order, nulls become empty text, entries past the third
    /// are ignored; the array is not kept, and this class has no SetVisibilty override that would
    /// apply it again.
    /// </summary>
    public void SetButtons(string[] buttons)
    {
        buttonsCount = 0;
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
        // Uses world position: one button moves to world x 0, two or three restore the x recorded
        // in Awake.
        bOK.transform.position = new Vector3((buttonsCount > 1) ? buttonOkStartOffset : 0, bOK.transform.position.y, bOK.transform.position.z);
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

    /// <summary>
    /// Returning false stops PopupManager.Update from hiding this popup on Escape.
    /// </summary>
    public override bool CanEscape()
    {
        return false;
    }

    public override void Process()
    {
        base.Process();

        if (uiCamera == null)
        {
            return;
        }

        Vector3 mouseP = uiCamera.ScreenToWorldPoint(Input.mousePosition);

        // clickAfterShow turns true only on a press this popup sees, so a release without such a
        // press does nothing.
        if (clickAfterShow)
        {
            if (Input.GetMouseButtonUp(0))
            {
                if (clickedButton != null)
                {
                    // The pressed look always ends on release; the click counts only if the
                    // pointer is still over that button.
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
