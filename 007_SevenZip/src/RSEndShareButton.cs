/*
 * A share button that slides up into view and asks RSShareButton to capture a screenshot when
 * clicked. Awake stores the single instance and hides the button. Show registers it with
 * BoxButtonListener and animates it from 10 units below a fixed rest position. Hide unregisters it
 * and turns off both sprites.
 */
using UnityEngine;

public class RSEndShareButton : BoxButton
{
    private const string FIRST_SPRITE_NAME = "shared_sreen";
    private const string SECOND_SPRITE_NAME = "shared_sreen_pushed";

    private static RSEndShareButton instance;

    private exSprite sprite;
    private exSprite plate;

    private Interpolator inter;

    private Vector3 normalPos;

    public static RSEndShareButton GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Forwards to the Interpolator, so it works only after Awake has set inter.
    /// </summary>
    public AnimationCurve Curve
    {
        get
        {
            return inter.Curve;
        }
        set
        {
            inter.Curve = value;
        }
    }

    private void Awake()
    {
        instance = this;

        sprite = GetComponent<exSprite>();
        plate = transform.GetChild(0).GetComponent<exSprite>();

        inter = GetComponent<Interpolator>();

        // Keeps the current z but pins x and y to fixed screen coordinates.
        normalPos = transform.localPosition;
        normalPos.x = -3.5f;
        normalPos.y = -4.7f;

        Hide();
    }

    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);

        sprite.enabled = true;
        plate.enabled = true;

        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));

        inter.SetTo(normalPos);

        // The button starts 10 units below its rest spot, at y -14.7, and the interpolator brings
        // it up to y -4.7.
        transform.localPosition = normalPos - new Vector3(0.0f, 10.0f, 0.0f);

        inter.SetFrom(transform.localPosition);
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
    }

    public void Hide()
    {
        BoxButtonListener listener = BoxButtonListener.GetInstance();
        // The listener may be missing, for example when Hide runs from Awake.
        if (listener != null)
        {
            listener.RemoveButton(this);
        }

        sprite.enabled = false;
        plate.enabled = false;
    }

    public override void Down()
    {
        transform.localScale = Vector3.one * 1.1f;
    }

    public override void Click()
    {
        Out();

        // The scale is restored before the capture starts.
        RSShareButton.GetInstance().TakeScreenShot(this);
    }

    public override void Out()
    {
        transform.localScale = Vector3.one;
    }
}
