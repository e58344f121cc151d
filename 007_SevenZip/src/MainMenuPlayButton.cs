/*
 * Runs the main-menu play button. It is a model that swaps between a "play" and a "download" set
 * of animations, moves up and down with the location switcher's animation weight, pulses when left
 * idle, and on click asks LocationManager whether the chosen location is ready before it opens the
 * survival level pack. Update runs a small mode machine. OnLocationWeigth follows the switcher
 * every frame and reacts to a new next location. OnWait waits for time scale to come back after a
 * click that was not ready, then shows the button again. OnShowButton eases the button into place
 * after UpdateButtonStage. Show registers the button with BoxButtonListener so it receives clicks.
 * Awake subscribes the click and out animations, so their completed cycles come back through
 * AnimCycleEvent. The static Instance lets other code call UpdateButtonStage.
 */
using UnityEngine;

public class MainMenuPlayButton : BoxButton, IAnimEventListener
{
    private const string ANIM_NAME_TAP = "tap";
    private const string ANIM_NAME_CLICK = "click";
    private const string ANIM_NAME_OUT = "out";
    private const string ANIM_NAME_PULSE = "pulse";
    private const string ANIM_NAME_SWITCH = "switch2Down";
    private const string ANIM_NAME_HIDE = "hidePlay";

    private const string ANIM_NAME_SHOW = "showPlay";
    private const string ANIM_NAME_TAP_DOWN = "tapDown";
    private const string ANIM_NAME_CLICK_DOWN = "clickDown";
    private const string ANIM_NAME_OUT_DOWN = "outDown";
    private const string ANIM_NAME_PULSE_DOWN = "pulseDown";
    private const string ANIM_NAME_SWITCH_DOWN = "switch2Play";
    private const string ANIM_NAME_HIDE_DOWN = "hideDown";
    private const string ANIM_NAME_SHOW_DOWN = "showDown";

    /// <summary>
    /// Starts as None so the first NextLocation read counts as a change; UpdateButtonStage resets
    /// it to None to force a refresh.
    /// </summary>
    private LocationType prevLocation = LocationType.None;
    /// <summary>
    /// Names of the animations for the current set, filled in by Switch2Play or Switch2Download.
    /// </summary>
    private string animTap;
    private string animClick;
    private string animPulse;
    private string animOut;
    private string animSwitch;
    private string animHide;
    private string animShow;
    /// <summary>
    /// Show overwrites this with the button's current world y before any movement.
    /// </summary>
    private float buttonTopY = -3.15f;

    private Mode mode;
    /// <summary>
    /// Defaults to false, so the Switch2Play call in Awake passes its guard and fills the animation
    /// names.
    /// </summary>
    private bool isPlay;

    [SerializeField]
    private ModelSheme button;
    private GameObject buttonPoint;
    private const float pulseDelay = 6f;
    /// <summary>
    /// Seconds left before the idle pulse; PlayAnim and a shown location reset it to pulseDelay
    /// (6).
    /// </summary>
    private float pulseDelayElapsed;
    private float animTimeElapsed = 1f;
    /// <summary>
    /// While true the pulse is held back. Tap, click and pulse set it, and the end of an
    /// out-animation cycle clears it.
    /// </summary>
    private bool lockPulse;
    private static MainMenuPlayButton Instance;

    private Transform selfTransform;
    private bool canAnimate;
    private float buttonBottomY;
    private Quaternion buttonTopRotation;
    private Quaternion buttonBottomRotation;
    [SerializeField]
    private AnimationCurve buttonFlyCurveY;
    [SerializeField]
    private AnimationCurve buttonFlyCurveRotation;

    private enum Mode
    {
        None,
        OnLocationWeigth,
        OnWait,
        OnShowButton
    }

    /// <summary>
    /// Forces a fresh read of the next location, then replays the button's motion from the halfway
    /// point through OnShowButton; does nothing when no instance exists.
    /// </summary>
    public static void UpdateButtonStage()
    {
        if (Instance == null)
        {
            return;
        }
        Instance.prevLocation = LocationType.None;
        Instance.UpdateButton();
        Instance.mode = Mode.OnShowButton;
        Instance.animTimeElapsed = .5f;
        // Places the button at the 0.5 pose right away so the first OnShowButton frame does not
        // jump.
        Instance.UpdateButtonAnimation(.5f);
    }

    void Awake()
    {
        Instance = this;
        // Only click and out report cycle ends back to AnimCycleEvent; tap, pulse, show and hide
        // are not subscribed.
        button.AddCycleEvent(ANIM_NAME_CLICK, this);
        button.AddCycleEvent(ANIM_NAME_OUT, this);
        button.AddCycleEvent(ANIM_NAME_CLICK_DOWN, this);
        button.AddCycleEvent(ANIM_NAME_OUT_DOWN, this);
        Switch2Play();
        selfTransform = transform;
        var scheme = this.GetComponent<ModelSheme>();
        // Moves the button model under this object's scheme. The first named object becomes
        // buttonPoint, which UpdateButton turns off for locked locations.
        scheme.AddObjectToParent(button.transform, 0);
        buttonPoint = scheme.GetNamedObjects()[0].gameObject;
    }

    public void Switch2Play()
    {
        if (!isPlay)
        {
            isPlay = true;
            animTap = ANIM_NAME_TAP;
            animClick = ANIM_NAME_CLICK;
            animPulse = ANIM_NAME_PULSE;
            animOut = ANIM_NAME_OUT;
            animSwitch = ANIM_NAME_SWITCH_DOWN;
            animHide = ANIM_NAME_HIDE;
            animShow = ANIM_NAME_SHOW;
        }
    }

    public void Switch2Download()
    {
        if (isPlay)
        {
            isPlay = false;
            animTap = ANIM_NAME_TAP_DOWN;
            animClick = ANIM_NAME_CLICK_DOWN;
            animPulse = ANIM_NAME_PULSE_DOWN;
            animOut = ANIM_NAME_OUT_DOWN;
            animSwitch = ANIM_NAME_SWITCH;
            animHide = ANIM_NAME_HIDE_DOWN;
            animShow = ANIM_NAME_SHOW_DOWN;
        }
    }

    /// <summary>
    /// Sets the travel range from the current pose: down by 6 units and rotated to 300 degrees. For
    /// example, a top y of -3.15 gives a bottom y of -9.15.
    /// </summary>
    public void Show()
    {
        mode = Mode.OnLocationWeigth;
        buttonTopY = transform.position.y;
        buttonBottomY = buttonTopY - 6f;
        buttonTopRotation = Quaternion2DHelper.RotationWithDegrees(0f);
        buttonBottomRotation = Quaternion2DHelper.RotationWithDegrees(300f);
        BoxButtonListener.GetInstance().AddButton(this, 1);
        // Goes through PlayAnim so the pulse countdown restarts at 6 seconds.
        PlayAnim(animOut);
    }

    void PlayAnim(string animName)
    {
        lockPulse = false;
        pulseDelayElapsed = pulseDelay;
        button.Play(animName);
    }

    public void Hide()
    {
        BoxButtonListener.GetInstance().RemoveButton(this);
    }

    public override void Down()
    {
        button.SetCurAnimSpeed(1f);
        button.Play(animTap);
        lockPulse = true;
    }

    /// <summary>
    /// Leaves the listener first so a second click is not taken while the click animation plays;
    /// the result is handled in AnimCycleEvent when that animation completes a cycle.
    /// </summary>
    public override void Click()
    {
        Hide();
        button.SetCurAnimSpeed(1f);
        button.Play(animClick);
        lockPulse = true;
        if (string.IsNullOrEmpty(PushNotifications.PlayerID))
        {
            PushNotifications.PlayerID = PushNotifications.GetUniqueID();
        }
        Client.Instance.Initialize();
    }

    public override void Out()
    {
        button.SetCurAnimSpeed(1f);
        button.Play(animOut);
    }

    void Update()
    {
        switch (mode)
        {
            case Mode.OnLocationWeigth:
                UpdateButton();
                var t = MainMenuLocationSwitch.Instance.AnimationWeight;
                UpdateButtonAnimation(t);
                // Once the 6-second countdown runs out and nothing holds the lock, a slow pulse
                // plays at 0.15 speed; Down, Click and Out put the speed back to 1.
                if (pulseDelayElapsed > 0f)
                {
                    pulseDelayElapsed -= Time.deltaTime;
                }
                else if (!lockPulse)
                {
                    button.Play(animPulse);
                    button.SetCurAnimSpeed(.15f);
                    lockPulse = true;
                }
                break;
            case Mode.OnWait:
                // Stays here while Time.timeScale is 0, then re-checks whether the chosen location
                // has loaded and shows the button again.
                if (Time.timeScale > 0f)
                {
                    mode = Mode.OnLocationWeigth;
                    var newLoc = LocationManager.GetLastChoosedLocation();
                    if (LocationManager.GetLoaded(newLoc))
                    {
                        Switch2Play();
                    }
                    Show();
                }
                break;
            case Mode.OnShowButton:
                UpdateButtonAnimation(animTimeElapsed);
                animTimeElapsed = MathUtil.Lerp(animTimeElapsed, 1f, Time.deltaTime * 10f);
                // UpdateButton is only evaluated while animTimeElapsed is below 0.9 because of the
                // short-circuit; a location change also ends the ease early.
                if (animTimeElapsed >= .9f || UpdateButton())
                {
                    mode = Mode.OnLocationWeigth;
                    t = MainMenuLocationSwitch.Instance.AnimationWeight;
                    UpdateButtonAnimation(t);
                }
                break;
        }
    }

    /// <summary>
    /// Maps t through the two curves into a height between top and bottom and a rotation between
    /// top and bottom. For example, a curve value of 0.5 with top -3.15 and bottom -9.15 gives y =
    /// -6.15.
    /// </summary>
    void UpdateButtonAnimation(float t)
    {
        var pos = selfTransform.position;
        pos.y = buttonTopY + (buttonBottomY - buttonTopY) * buttonFlyCurveY.Evaluate(t);
        selfTransform.position = pos;
        selfTransform.rotation = MathUtil.Lerp(buttonTopRotation, buttonBottomRotation, buttonFlyCurveRotation.Evaluate(t));
    }

    /// <summary>
    /// Returns true only when NextLocation is present and differs from prevLocation. It picks the
    /// animation set from the location's load state, then either hides the button for a locked
    /// location or re-registers it and plays the show animation.
    /// </summary>
    bool UpdateButton()
    {
        LocationType loc;
        if (DataTransporter.TryGetData<LocationType>(DataTransKey.NextLocation, out loc) && loc != prevLocation)
        {
            if (LocationManager.GetLoaded(loc))
            {
                Switch2Play();
            }
            else
            {
                Switch2Download();
            }
            if (LocationManager.GetState(loc) == LocationManager.State.Locked)
            {
                Hide();
                lockPulse = true;
                pulseDelayElapsed = 0f;
                // The hide animation plays only when coming from an unlocked location, so moving
                // between two locked locations does not hide twice. It chooses the play or
                // download version from prevLocation's state, the set that was visible.
                if (LocationManager.GetState(prevLocation) != LocationManager.State.Locked)
                {
                    if (LocationManager.GetLoaded(prevLocation))
                    {
                        button.Play(ANIM_NAME_HIDE);
                    }
                    else
                    {
                        button.Play(ANIM_NAME_HIDE_DOWN);
                    }
                }
                buttonPoint.SetActiveRecursively(false);
            }
            else
            {
                if (!(buttonPoint.active))
                {
                    buttonPoint.SetActiveRecursively(true);
                }
                BoxButtonListener.GetInstance().AddButton(this, 1);
                lockPulse = false;
                pulseDelayElapsed = pulseDelay;
                button.Play(animShow);
            }
            prevLocation = loc;
            return true;
        }
        return false;
    }

    #region IAnimEventListener implementation

    /// <summary>
    /// Left empty; only cycle ends are used.
    /// </summary>
    public void AnimEvent(string eventName, ModelSheme mdScheme)
    {
    }

    #endregion
    #region IAnimEventListener implementation

    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
        switch(animName)
        {
            case ANIM_NAME_OUT:
            case ANIM_NAME_OUT_DOWN:
                {
                    lockPulse = false;
                    break;
                }
            case ANIM_NAME_CLICK_DOWN:
            case ANIM_NAME_CLICK:
                {
                    var location = LocationManager.GetLastChoosedLocation();
                    // PlayButtonPress decides whether the level opens now or the button waits in
                    // OnWait.
                    bool ready = LocationManager.PlayButtonPress(location);
                    if (ready)
                    {
                        MainMenuStats.LastLevelPack = 0;
                        // The analytics event is sent once, and the flag is cleared after it is
                        // sent.
                        if (location == LocationType.Stadion && FlurryManager.PlayAplhine)
                        {
                            Flurry.Send("users_play_button");
                            FlurryManager.PlayAplhine = false;
                        }
                        LevelLoader.Instance.OpenLevel(Constants.LevelPack.SURVIVAL);
                    }
                    else
                    {
                        mode = Mode.OnWait;
                    }
                    break;
                }
        }
    }

    #endregion

    /// <summary>
    /// Clears the static reference so UpdateButtonStage does nothing after this object is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        Instance = null;
    }
}
