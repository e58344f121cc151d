/*
 * A "next" button on the game result screen that hides RSGameResult when clicked. Its Enabled
 * property adds the button to BoxButtonListener or removes it. After a survival win, a click first
 * checks whether the score reached the server. If it did not, a popup offers to skip or to
 * resubmit. Resubmitting shows a wait screen that closes once the upload succeeds or about five
 * seconds have passed.
 */
using UnityEngine;

public class RSGRNextButton : BoxButton
{
    private const string FIRST_SPRITE_NAME = "gameover_next_lvl";
    private const string SECOND_SPRITE_NAME = "gameover_next_lvl_pushed";

    protected static RSGRNextButton instance;

    private exSprite sprite;
    [SerializeField]
    private exSprite plate;

    /// <summary>
    /// Hides the inherited Behaviour.enabled, so the Enabled property below only tracks listener
    /// registration and does not stop Update.
    /// </summary>
    private bool enabled;

    public bool Enabled
    {
        get
        {
            return enabled;
        }
        set
        {
            enabled = value;

            BoxButtonListener listener = BoxButtonListener.GetInstance();
            if (listener != null)
            {
                if (value)
                    listener.AddButton(this, 1);
                else
                    listener.RemoveButton(this);
            }
        }
    }

    public static RSGRNextButton GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;

        sprite = GetComponent<exSprite>();
        sprite.scale = new Vector2(0.013f, 0.013f);

        // 1.6 is the base scale; Down raises it to 1.76 (1.1 × 1.6) and Out sets it back to 1.6.
        transform.localScale = Vector3.one * 1.6f;

        Hide();
    }

    public void Show()
    {
        sprite.enabled = true;
        plate.enabled = true;

        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
    }

    public void Hide()
    {
        BoxButtonListener listener = BoxButtonListener.GetInstance();
        if (listener != null)
        {
            listener.RemoveButton(this);
        }

        sprite.enabled = false;
        plate.enabled = false;

        // Goes through the property, so the button is also removed from the listener and marked as
        // not enabled.
        Enabled = false;
    }

    public override void Down()
    {
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);

        transform.localScale = Vector3.one * 1.1f * 1.6f;
    }

    /// <summary>
    /// Seconds left before the wait screen may close even without a successful submit.
    /// </summary>
    private float waitSubmitDelay = 0;
    private bool CanCloseSubmitWaitScreen()
    {
        // Gives the wait screen its close condition: true once the delay has run out or the server
        // has accepted the result.
        return waitSubmitDelay <= 0 || Client.Instance.SubmitResultSucces;
    }
    private void Update()
    {
        // Counts the delay down once per frame by the fixed time step, so 5 becomes 0 after that
        // many frames.
        if (waitSubmitDelay > 0)
            waitSubmitDelay -= Time.fixedDeltaTime;
    }

    public override void Click()
    {
        Out();

        // The analytics event is sent only while the flag is set, then the flag is cleared so
        // later clicks send nothing.
        if (FlurryManager.NextButton)
        {
            Flurry.Send("users_next", null);
            FlurryManager.NextButton = false;
        }


        // Only a survival win needs a confirmed submit; every other state goes straight on.
        if (MainThread.GetInstance().SurvivalGameState == MainThread.SurvivalGameStates.Win)
        {
            if (Client.Instance.SubmitResultSucces)
            {
                OnClickEvent();
            }
            else
            {
                PopupPaperSoftSimple.BuildSimple("Your record can't be saved in\nthe weekly rating because\nthe server connection has failed.\nPlease check your connection and \ntry again later..",
                    new PopupButtonTamplate[2] { PopupButtonTamplate.Skip, PopupButtonTamplate.Reconnect },
                    delegate(int popupID, Popup.ClickType clickType, string info)
                    {
                        if (clickType == Popup.ClickType.ON_BUTTON)
                        {
                            // The button's info string is compared with the enum name to tell
                            // which button was pressed.
                            if (info == PopupButtonTamplate.Skip.ToString())
                            {
                                OnClickEvent();
                            }
                            else
                            {
                                // The state is checked again because the popup answer can come
                                // after the game state has changed.
                                if (MainThread.GetInstance().SurvivalGameState == MainThread.SurvivalGameStates.Win)
                                {
                                    Client.Instance.SumbitCurrentScores();
                                    // After a resubmit the result screen stays open, so the player
                                    // has to press the button again.
                                    waitSubmitDelay = 5f;
                                    PopupManager.ShowWaitScreen(string.Empty, CanCloseSubmitWaitScreen, null);
                                }
                            }
                        }
                        
                    }
                );
            }

        }
        else
            OnClickEvent();
    }

    private void OnClickEvent()
    {
        RSGameResult.Instance.Hide(false);
    }

    public override void Out()
    {
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);

        transform.localScale = Vector3.one * 1.6f;
    }
}
