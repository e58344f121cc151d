/*
 * Restarts the current level from the game-over screen. Awake records the static instance, fixes
 * the resting spot at (7.5, -4.2) and starts hidden. Show registers the button, sets the sprite
 * scale 1.2 times larger and slides it up from 10 units below. Click resets the look and then
 * either shows a banner popup and restarts from its callback, or restarts at once. ReplayInvoke
 * hides the game-over menu, restarts through LevelController and may send an analytics event once.
 */
using UnityEngine;

public class RSReplayButton : BoxButton
{
    //our instance
    protected static RSReplayButton instance;

    //sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME);
    private const string FIRST_SPRITE_NAME = "retry";

    //sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME);
    private const string SECOND_SPRITE_NAME = "retry_pushed";

    //sprite
    private exSprite sprite;

    //plate
    [SerializeField] private exSprite plate;

    //iterpolator
    private Interpolator inter;

    //normal position
    private Vector3 normalPos;

    //get our instance
    public static RSReplayButton GetInstance()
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

        //get interpolator
        inter = GetComponent<Interpolator>();

        //normal position
        normalPos = transform.localPosition;
        normalPos.x = 7.5f;
        normalPos.y = -4.2f;
        Hide();
    }

    //show
    public void Show(bool shiny = true)
    {
        //add clickable
        BoxButtonListener.GetInstance().AddButton(this, ButtonLayerIDs.LayersIDs.RoundScreen);

        //set activity
        sprite.enabled = true;
        plate.enabled = true;

        //change sprite
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));

        //scale
        sprite.scale = new Vector2(0.01f, 0.01f) * 1.2f;

        //normal position
        inter.SetTo(normalPos);


        //start position
        transform.localPosition = normalPos - new Vector3(0, 10, 0);
        // Clears any 1.1 pressed scale left on the transform.
        transform.localScale = Vector3.one;

        //set position for interapolator
        inter.SetFrom(transform.localPosition);
        // Slides from (7.5, -14.2) up to (7.5, -4.2).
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
        //change sprite
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one * 1.1f;
    }

    //clicked
    public override void Click()
    {
        //change to original
        Out();
        // Checked on every click: when a banner may be shown, the replay waits for the popup's
        // callback; otherwise it runs immediately.
        bool needBanner = Ads.AdCacheController.CanShowAdBannerNow;
        if (needBanner)
            Ads.AdCacheController.Instance.ShowBannerPopup(() =>
                {
                    ReplayInvoke();
                }, -5f);
        else
            ReplayInvoke();
    }

    private void ReplayInvoke()
    {
        // The game-over menu is hidden before the restart begins.
        GameOverMenu.Hide();

        LevelController.Instance.RestartLevel();

        // The event is sent only while the flag is set, and the flag is then cleared, so it fires
        // at most once until something sets it again.
        if (FlurryManager.ReplayRSButton)
        {
            Flurry.Send("replay_lose");
            FlurryManager.ReplayRSButton = false;
        }
    }

    //release
    public override void Out()
    {
        //change to original
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one;
    }

    //iterpolator
    public AnimationCurve Curve
    {
        set { inter.Curve = value; }
        get { return inter.Curve; }
    }
}
