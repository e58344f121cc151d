/*
 * Toggles game music from a round-screen button. Awake records the static instance, finds the
 * sprite, the plate sprite on the first child and the interpolator, fixes the resting spot and
 * starts hidden. Show registers the button with BoxButtonListener, picks the on or off icon from
 * MusicPlayer's current setting and slides the button up from 10 units below. Click flips
 * MusicPlayer.Instance.MusicOn and swaps the icon to match, while Down and Out change only the
 * scale.
 */
using UnityEngine;

public class RSMusicButton : BoxButton
{
    //our instance
    private static RSMusicButton instance;

    //sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME);
    protected const string FIRST_SPRITE_NAME = "music_on";

    //sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME);
    protected const string SECOND_SPRITE_NAME = "music_off";

    //sprite
    private exSprite sprite;

    //plate
    private exSprite plate;

    //iterpolator
    private Interpolator inter;

    //normal position
    private Vector3 normalPos;

    //get our instance
    public static RSMusicButton GetInstance()
    {
        return instance;
    }

    //Awake
    void Awake()
    {
        //gets instance
        instance = this;

        //get sprite
        sprite = GetComponent<exSprite>();

        //get plate
        plate = transform.GetChild(0).GetComponent<exSprite>();

        //get interpolator
        inter = GetComponent<Interpolator>();

        //normal position
        normalPos = transform.localPosition;
        // The resting spot is (3.5, -4.7), and z keeps its scene value.
        normalPos.x = 3.5f;
        normalPos.y = -4.7f;

        Hide();
    }

    //show
    public void Show()
    {
        //add clickable
        BoxButtonListener.GetInstance().AddButton(this, ButtonLayerIDs.LayersIDs.RoundScreen);

        //set activity
        sprite.enabled = true;
        plate.enabled = true;

        // The icon follows the stored setting each time the button is shown, so a setting changed
        // elsewhere is reflected on the next Show.
        if (MusicPlayer.Instance.MusicOn)
        {
            //change sprite
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        }
        else
        {
            //change sprite
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        }

        //normal position
        inter.SetTo(normalPos);

        //start position
        transform.localPosition = normalPos - new Vector3(0, 10, 0);

        //set position for interapolator
        inter.SetFrom(transform.localPosition);

        // Slides from (3.5, -14.7) up to (3.5, -4.7).
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
    }

    //hide
    public void Hide()
    {
        //remove clickable
        BoxButtonListener clickable = BoxButtonListener.GetInstance();
        if (clickable != null)
        {
            clickable.RemoveButton(this);
        }

        //disable
        sprite.enabled = false;
        plate.enabled = false;

    }

    //pressed
    public override void Down()
    {
        // Press feedback is scale only; the icon does not change until Click.
        transform.localScale = Vector3.one * 1.1f;
    }

    //clicked
    public override void Click()
    {
        //change to original
        Out();

        // Reads the current setting, writes its opposite and shows the icon for the new state, so
        // on becomes off with the off icon and off becomes on with the on icon.
        if (MusicPlayer.Instance.MusicOn)
        {
            MusicPlayer.Instance.MusicOn = false;
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        }
        else
        {
            MusicPlayer.Instance.MusicOn = true;
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        }
        // Rebuilds the shared mesh from the new sprite right away.
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
    }

    //release
    public override void Out()
    {
        //change to original
        transform.localScale = Vector3.one;
    }

    //iterpolator
    public AnimationCurve Curve
    {
        set { inter.Curve = value; }
        get { return inter.Curve; }
    }
}
