/*
 * Takes the player back to the main menu from the round screen after a confirmation popup. Awake
 * records the static instance, fixes the resting spot and starts hidden. Show registers the button
 * with BoxButtonListener, slides it up from 10 units below and shows a badge when the next
 * location is unlocked but its played key reads 0. Click opens a No/Yes popup and resets the
 * button look right away. Only the popup callback, on a Yes button press, hides the result screen,
 * sets the main menu as the scene to load, starts loading the loading scene and may send an
 * analytics event.
 */
using UnityEngine;

public class RSQuitButton : BoxButton
{
    //our instance
    private static RSQuitButton instance;

    //sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME);
    private const string FIRST_SPRITE_NAME = "menu";

    //sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME);
    private const string SECOND_SPRITE_NAME = "menu_pushed";

    //sprite
    private exSprite sprite;

    //plate
    [SerializeField] private exSprite plate;

    //iterpolator
    private Interpolator inter;

    //normal position
    private Vector3 normalPos;
    /// <summary>
    /// This renderer's enabled flag is the badge's visibility.
    /// </summary>
    [SerializeField] private MeshRenderer badge;

    private bool BadgeVisible
    {
        set { badge.enabled = value; }
        get { return badge.enabled; }
    }

    //get our instance
    public static RSQuitButton GetInstance()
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
        // The resting spot is (-3.5, -4.7), and z keeps its scene value.
        normalPos.x = -3.5f;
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

        //change sprite
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));

        //scale
        sprite.scale = new Vector2(0.01f, 0.01f);

        //normal position
        inter.SetTo(normalPos);

        //start position
        transform.localPosition = normalPos - new Vector3(0, 10, 0);

        //set position for interapolator
        inter.SetFrom(transform.localPosition);

        inter.SetState(InterpolationState.ShowUp);
        inter.Play();

        LocationType next = LocationManager.NextLocation(LocationManager.GetLastChoosedLocation());
        // The badge shows only when the next location is unlocked and the played key, suffixed
        // with that location's integer value, reads 0.
        if (LocationManager.GetState(next) == LocationManager.State.Unlocked && PlayerPrefsWrapper.GetInt("SH_PLAYED_LOCATION_" + (int)next) == 0)
            BadgeVisible = true;
        else
            BadgeVisible = false;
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
        // Hiding the button also clears the badge.
        BadgeVisible = false;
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
        // The switch to the menu happens in the popup callback, not here, and Out below runs as
        // soon as the popup has been built.
        PopupPaperSoftSimple.BuildSimple("Are you sure you want\nto go to Main Menu?", new PopupButtonTamplate[2]{PopupButtonTamplate.No, PopupButtonTamplate.Yes},
            (int id, Popup.ClickType clickType, string info) =>
            {
                // Only a button press whose info matches Yes acts; No and other click types do
                // nothing.
                if (clickType == Popup.ClickType.ON_BUTTON && info == PopupButtonTamplate.Yes.ToString())
                {
					RSManager.Hide();
                    int currentIndex = -1;
                    int currentLevel = -1;
                    LevelController.GetLevelPackLevel(out currentIndex, out currentLevel);
					// The target scene is set before the async load of the loading scene starts.
					MainMenuStats.SceneToLoad = LoadingScene.MainMenu;
                    Loader.LoadManager.LoadLevelAsync("LoadingScene");
                    // The event is sent only while the flag is set, and the flag is then cleared,
                    // so it fires at most once until something sets it again.
                    if (FlurryManager.QuitButton)
                    {
                        Flurry.Send("main_menu_lose");
                        FlurryManager.QuitButton = false;
                    }
                }
            });
        Out();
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
