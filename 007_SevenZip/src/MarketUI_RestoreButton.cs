/*
 * Draws the restore-purchases button, hit-tests pointer presses against a rectangle around it,
 * starts a purchase restore on press, and switches back to the up icon and refreshes the slots
 * once the restore reports completion. It also plays an intro move from a serialized start pose to
 * the pose the button had at Awake.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class MarketUI_RestoreButton : MonoBehaviour
{
    private const string TEX_NAME_UP = "restore_2";

    private const string TEX_NAME_DOWN = "restore_3";

    [SerializeField]
    private exSprite icon;

    [SerializeField]
    private Rect rect;

    [SerializeField]
    private Camera CameraUI;

    [SerializeField]
    private Vector3 startPos;

    [SerializeField]
    private Vector3 startScale;

    [SerializeField]
    private AnimationCurve animationCurve;

    [SerializeField]
    private MarketUI_Sounds sounds;

    private Vector3 finishPos;

    private Vector3 finishScale;

    private int tex_id_up;

    private int tex_id_down;

    [SerializeField]
    private float animationTime = 0.5f;

    /// <summary>
    /// A time above 1 means no intro is running; StartAnimation resets it to 0.
    /// </summary>
    private float time = 2.0f;

    /// <summary>
    /// Acts as a gate: 100 before any press, 0 after a press and 10 once completion has been
    /// handled, so completion is handled once per press.
    /// </summary>
    private float timeToUp = 100;

    public void SetUpIcon()
    {
        icon.SetSprite(icon.atlas, tex_id_up, false);
    }

    private void Pressed()
    {
        icon.SetSprite(icon.atlas, tex_id_down, false);
        timeToUp = 0;
        sounds.RestorePurchasePressed();
        InAppPurchase.RestorePurchases();
    }

    private void Awake()
    {
        if (CameraUI == null)
        {
            CameraUI = Camera.mainCamera;
        }
        tex_id_up = icon.atlas.GetIndexByName(TEX_NAME_UP);
        tex_id_down = icon.atlas.GetIndexByName(TEX_NAME_DOWN);

        finishPos = this.transform.localPosition;
        finishScale = this.transform.localScale;
    }

    public void SetStartOfAnimation()
    {
        this.transform.localPosition = this.startPos;
        this.transform.localScale = this.startScale;
    }

    public void StartAnimation()
    {
        this.time = 0;
    }

    private void Update()
    {
        if (time <= 1)
        {
            // The loop runs while time is at most 1, but the curve is read at time /
            // animationTime; with animationTime 0.5, at time 0.25 it is read at 0.5.
            float AnimWay = this.animationCurve.Evaluate(this.time / this.animationTime);
            this.transform.localPosition = this.startPos + (this.finishPos - this.startPos) * AnimWay;
            this.transform.localScale = this.startScale + (this.finishScale - this.startScale) * AnimWay;
            if (time < 1)
            {
                time = MathUtil.Min(1, time + Time.deltaTime);
            }
            else
            {
                time = 2;
            }
        }

        if (timeToUp <= 5 && InAppPurchase.RestorePurchaseCompeted)
        {
            SetUpIcon();
            timeToUp = 10;
            MarketUI_Slots slots = (MarketUI_Slots)GameObject.FindObjectOfType(typeof(MarketUI_Slots));
            if (slots != null)
            {
                slots.UpdateSlots();
            }
        }

        Vector2 position = (Vector2)this.transform.position;
        Rect r = this.rect;
        // The rect is stored relative to the button and shifted by its world position, and the
        // pointer is converted to world space before the test.
        r.center +=(Vector2)position;
        if (InputSwitcher.GetPointerDown(0) && r.Contains(this.CameraUI.ScreenToWorldPoint((Vector3)InputSwitcher.GetPointerPosition(0))))
        {
            this.Pressed();
        }
    }
}
