/*
 * Slides a set of panel transforms in and out along x to open and close the market, and on each
 * switch moves the pause, game-over and main-menu elements around it. Open and Close only choose
 * the start and end x values and reset time; Update then moves each transform along the curve and,
 * after the last step, re-enables box buttons and deactivates the object if it ended closed. Awake
 * must run before Open, because it fills the per-transform targets and the object reference that
 * Open activates.
 */
using UnityEngine;

public class MarketUI_Opening : MonoBehaviour
{
    [SerializeField]
    private Transform[] transforms;

    [SerializeField]
    private AnimationCurve curve;

    [SerializeField]
    private MarketUI_Slots slots;

    [SerializeField]
    private MarketUI_RestoreButton restoreButton;

    [SerializeField]
    private MarketUI_BackButton backButton;

    [SerializeField]
    private MarketUI_BuyButton buyButton;

    [SerializeField]
    private MarketUI_Sounds sounds;

    [SerializeField]
    private MarketUI_SurvivalStart survivalStart;

    [SerializeField]
    private float animationTime = 1.0f;

    [SerializeField]
    private float closedX = 20.0f;

    [SerializeField]
    private float openedX = -2.788429f;

    [SerializeField]
    private bool defaultNotActive = true;

    /// <summary>
    /// Per-transform x targets built in Awake; startXX and finishXX point at one of these arrays
    /// for the running animation.
    /// </summary>
    private float[] openX, closeX;
    private float[] startXX, finishXX;
    private float startX, finishX;
    private float time;

    private bool simpleButton;

    private GameObject go;

    public void Open(bool mainMenuSimpleButtonShow = false)
    {
        // While the survival start reports a lock, both opening and closing are refused.
        if (survivalStart != null && survivalStart.Lock())
        {
            return;
        }
        // Activated before anything else so that Update runs and can animate the panels in.
        go.SetActiveRecursively(true);
        this.simpleButton = mainMenuSimpleButtonShow;
        this.startX = closedX;
        this.finishX = openedX;
        this.startXX = closeX;
        this.finishXX = openX;
        this.time = 0.0f;
        // Box buttons stay disabled until a close animation finishes in Update.
        BoxButtonListener.GetInstance().enabled = false;
        backButton.VisibleSprite(true);
        if (InGamePauseMenu.GetInstance() != null && InGamePauseMenu.GetInstance().Paused)
        {
            InGamePauseMenu.GetInstance().MoveBack();
        }
        if (GameOverMover.Instance != null && RSManager.CurState == RSState.GAME_OVER)
        {
            GameOverMover.Instance.MoveBack();
        }
        restoreButton.SetUpIcon();
        restoreButton.SetStartOfAnimation();
        slots.UpdateSlots();
        buyButton.UpdateState();
        // The flag is kept so that Close can undo exactly this: reopen the show-more menu and hide
        // the market place.
        if (simpleButton)
        {
            MainMenuShowMoreButton button = MainMenuShowMoreButton.Instance;
            if (button.Opened)
            {
                button.Click();
            }
            MarketPlace.Instance.gameObject.SetActiveRecursively(true);
            MarketPlace.Instance.Show(-1);
        }
        if (MainMenuToner.Instane != null)
            MainMenuToner.Instane.Enabled = true;
        sounds.Open();
    }

    public void Close()
    {
        if (survivalStart != null && survivalStart.Lock())
        {
            return;
        }
        this.startX = openedX;
        this.finishX = closedX;
        this.startXX = openX;
        this.finishXX = closeX;
        this.time = 0.0f;
        if (InGamePauseMenu.GetInstance() != null && InGamePauseMenu.GetInstance().Paused)
        {
            InGamePauseMenu.GetInstance().Normolize();
        }
        if (GameOverMover.Instance != null && RSManager.CurState == RSState.GAME_OVER)
        {
            GameOverMover.Instance.Normolize();
        }
        if (this.simpleButton)
        {
            this.simpleButton = false;
            MainMenuShowMoreButton button = MainMenuShowMoreButton.Instance;
            if (!button.Opened)
            {
                button.Click();
            }
            MarketPlace.Instance.Hide();
            MarketPlace.Instance.gameObject.SetActiveRecursively(false);
        }
        if (MainMenuToner.Instane != null)
            MainMenuToner.Instane.Enabled = false;
        sounds.Close();
    }

    public bool IsOpened()
    {
        float x = transforms[0].position.x;
        // Counts as open when the first transform is nearer its open target than its closed one,
        // so the result also holds in the middle of an animation.
        return MathUtil.Abs(openX[0] - x) < MathUtil.Abs(closeX[0] - x);
    }

    private void Awake()
    {
        openX = new float[transforms.Length];
        closeX = new float[transforms.Length];
        for (int i = 0; i < transforms.Length; i++)
        {
            openX[i] = transforms[i].localPosition.x + openedX;
            closeX[i] = transforms[i].localPosition.x + closedX;
        }
        // Starting past animationTime keeps Update idle until Open or Close resets time.
        time = animationTime + 1.0f;
        foreach (Transform t in transforms)
        {
            Vector3 p = t.position;
            p.x = closedX;
            t.position = p;
        }
        go = this.gameObject;
        if (defaultNotActive)
        {
            go.SetActiveRecursively(false);
        }
    }

    private void Update()
    {
        if (time <= animationTime)
        {
            for (int i = 0; i < transforms.Length; i++)
            {
                Vector3 p = transforms[i].position;
                p.x = startXX[i] + (finishXX[i] - startXX[i]) * curve.Evaluate(time / animationTime);
                transforms[i].position = p;
            }
            if (time < animationTime)
            {
                // Time advances even while the game is paused, using the fixed step when timeScale
                // is 0, and is clamped so the final frame lands exactly on the end of the curve.
                time = MathUtil.Min(time + (Time.timeScale != 0 ? Time.deltaTime : Time.fixedDeltaTime), animationTime);
            }
            else
            {
                // Pushed past animationTime so that the finishing steps below run only once.
                time = animationTime + 1.0f;
                bool opened = IsOpened();
                BoxButtonListener.GetInstance().enabled = !opened;
                if (!opened)
                {
                    restoreButton.SetStartOfAnimation();
                }
                else
                {
                    restoreButton.StartAnimation();
                }
                if (!IsOpened())
                {
                    go.SetActiveRecursively(false);
                }
            }
        }
    }
}
