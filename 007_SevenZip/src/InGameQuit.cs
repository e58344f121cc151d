/*
 * Provides the pause menu's "go to main menu" button, a singleton that InGamePauseMenu shows and
 * hides. Show registers it for input, slides it up into place with its Interpolator and decides
 * whether to show the "new" badge. Down and Out swap between the pushed and normal sprites. Click
 * asks for confirmation in a popup and, on Yes, reports the run end and loads the main menu
 * through the loading scene.
 */
using UnityEngine;

public class InGameQuit : BoxButton
{
    private const string FIRST_SPRITE_NAME = "menu";
    private const string SECOND_SPRITE_NAME = "menu_pushed";
    private static InGameQuit instance;
    private exSprite sprite;
    [SerializeField]
    private exSprite plate;
    [SerializeField]
    private MeshRenderer badgeNew;
    private Interpolator inter;
    /// <summary>
    /// Local position captured in Awake; Show animates back to it every time.
    /// </summary>
    private Vector3 normalPos;

    public static InGameQuit GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;

        sprite = GetComponent<exSprite>();
        inter = GetComponent<Interpolator>();
        normalPos = this.transform.localPosition;
        // Starts hidden. Hide tolerates a missing BoxButtonListener, so this works before the
        // listener exists.
        Hide();
    }


    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);
        sprite.enabled = true;
        plate.enabled = true;
        inter.SetTo(normalPos);
        // The button is moved 10 units below its rest position and animated up to normalPos.
        this.transform.localPosition = normalPos - new Vector3(0, 10, 0);
        inter.SetFrom(this.transform.localPosition);
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
        LocationType nextLocation = LocationManager.NextLocation(LocationManager.GetLastChoosedLocation());
        // The badge appears when the location after the last chosen one is still locked and has no
        // played flag, stored under a key such as "SH_PLAYED_LOCATION_3".
        if (LocationManager.GetState(nextLocation) == LocationManager.State.Locked && PlayerPrefsWrapper.GetInt("SH_PLAYED_LOCATION_" + (int)nextLocation, 0) == 0) {
            BadgeVisible = true;
        }
        else {
            BadgeVisible = false;
        }
    }

    public void Hide()
    {
        BoxButtonListener buttonListener = BoxButtonListener.GetInstance();
        if(buttonListener != null){
            buttonListener.RemoveButton(this);
        }
        this.sprite.enabled = false;
        this.plate.enabled = false;
        this.BadgeVisible = false;
    }

    public override void Down()
    {
        sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME), false);
        // The mesh is rebuilt so the swapped sprite shows at once; Down also enlarges the button
        // by 10%, and Out reverses both.
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        this.transform.localScale = Vector3.one * 1.1f;

    }

    public override void Click()
    {
        Popup.OnClick callback = delegate(int id, Popup.ClickType clickType, string info)
        {
            // Only the popup's Yes button leaves the level; No or any other click does nothing.
            if(clickType == Popup.ClickType.ON_BUTTON && info == PopupButtonTamplate.Yes.ToString()) {
                AnaliticsListener.Instance.RunEnd(RunEndType.Quit);
                AchievementsListener.Instance.RefreshAtEnd();
                
                int pack;
                int level;
                LevelController.GetLevelPackLevel(out pack, out level);
                // On a game-over screen with the current pack passed, the main menu is told to
                // open the next pack; for example, pack 2 gives 3.
                if (GameOverMenu.Showed && LevelLoader.Instance.LevelPackPassed((Constants.LevelPack)pack, level)) {
                    MainMenuStats.NewLevelPack = pack + 1;
                }
                // SceneToLoad must be set before the loading scene starts, because it tells that
                // scene where to go.
                MainMenuStats.SceneToLoad = LoadingScene.MainMenu;
                Loader.LoadManager.LoadLevelAsync("LoadingScene");
            }
        };
        PopupPaperSoftSimple.BuildSimple(
            "Are you sure you want\nto go to Main Menu?",
            new PopupButtonTamplate[] {
            PopupButtonTamplate.No,
            PopupButtonTamplate.Yes
        },
            callback);
        // The button returns to its normal look right away; the answer arrives later through the
        // callback.
        this.Out();

    }

    
    public override void Out()
    {
        sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME), false);
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        this.transform.localScale = Vector3.one;
    }
    
    /// <summary>
    /// The badge's state is simply whether its renderer is enabled.
    /// </summary>
    private bool BadgeVisible
    {
        get{
            return this.badgeNew.enabled;
        }
        set{
            this.badgeNew.enabled = value;
        }
    }
    
    public AnimationCurve Curve
    {
        set { inter.Curve = value; }
        get { return inter.Curve; }
    }
}
