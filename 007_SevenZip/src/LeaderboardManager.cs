/*
 * Runs a slide-in leaderboard panel. Show asks Client for a leaderboard update, and
 * ShowLeaderboard clears that request, slides the panel up into place with an Interpolator, shows
 * either the records list or the empty screen, and registers the switch buttons. Hide undoes this:
 * it slides the panel out and unregisters the buttons. As the interpolator's listener,
 * InterpolationEnd deactivates the object after a hide and re-enables the scroll manager after a
 * show. While the panel is shown, Update follows horizontal drags inside the panel's band. A drag
 * moves the list and empty screen sideways and shrinks the header, and a drag of MAX_DELTA or more
 * switches the active location.
 */
using System;
using UnityEngine;


public class LeaderboardManager : MonoBehaviour, IInterpolationListener {
	/// <summary>
	/// Horizontal drag distance, in world units, that maps to a coefficient of 1. A drag that long
	/// switches the location, and it is also the largest offset of the list and empty screen.
	/// </summary>
	private const float MAX_DELTA = 6;
	/// <summary>
	/// A horizontal drag must go beyond this distance before the panel starts to follow it.
	/// </summary>
	private const float MOVE_DELTA = 0.5f;

    public bool Showed { get; private set; }

	[SerializeField]
	private Transform tooltip;

 	[SerializeField]
	private Transform tooltipHeader;

    private LBScrollManager scrollManager;
    private LBEmptyScreen emptyScreenManager;
    private LBButtonPlate[] plates;


    private Interpolator inter;
    private Interpolator headerInterpolator;
    private exSpriteFont headText;
    private Vector2 headTextNormScale;

    public static LeaderboardManager Instance { get; private set; }
	public Transform SelfTransform { get; private set; }

	private Vector3 startPosition;

    public void Show ()
	{
        // requested stops repeated update requests until ShowLeaderboard clears it.
        if (!Showed && !requested)
        {
            requested = true;

            Client.Instance.ActiveLocationForUI = LocationManager.GetPreloadedLocation();
            Client.Instance.NeedUpdateLeaderboard();
        }
	}

    public void ShowLeaderboard()
    {
        requested = false;
        if (Showed)
            return;

        // move turns on drag handling in Update, and Hide clears it.
        move = true;
        GUI_LocationHighScore.MoveDown();

        SetInterpolatorSpeed(2f);

        gameObject.SetActiveRecursively(true);

        // The early return above means this branch runs on every call that gets here, so the child
        // managers' Showed flags are reset before their Show or Hide calls below.
        if (!Showed)
        {
            LBEmptyScreen.Instance.Showed = false;
            LBScrollManager.Instance.Showed = false;
        }
        Showed = true;


        foreach (var sprite in tooltip.GetComponentsInChildren<exSpriteBase>())
        {
            sprite.enabled = true;
        }

        // With an empty TimeStorage the empty screen is shown instead of the records list.
        if (TimeStorage.Count <= 0)
        {
            emptyScreenManager.Show();
            scrollManager.Hide();
        }
        else
        {
            scrollManager.Show();
        }
        if (Application.loadedLevelName == "MainMenu")
        {
            foreach (var plate in this.plates)
            {
                plate.Show();
            }
            if (MainMenuHighscoresButton.Instance != null)
            {
                MainMenuHighscoresButton.Instance.Show(true);
            }

        }
        // The scroll manager stays disabled during the slide-in; InterpolationEnd enables it again
        // when the End state is reached.
        scrollManager.enabled = false;

        if (InGamePauseMenu.GetInstance() != null)
        {
            InGamePauseMenu.GetInstance().MoveBackPause();
        }
        if (GameOverMover.Instance != null)
        {
            GameOverMover.Instance.MoveBackText();
        }
        if (MainMenuToner.Instane != null)
        {
            MainMenuToner.Instane.Enabled = true;
        }
        if (iCloudMenu.Instance != null && iCloudMenu.Instance.Showed)
            iCloudMenu.Instance.Hide();

        // The panel moves from 15 units below its resting position up to startPosition.
        inter.SetTo(startPosition);
        inter.SetFrom(startPosition - new Vector3(0, 15f, 0));
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();

        if (headerInterpolator != null)
        {
            headerInterpolator.SetState(InterpolationState.ShowUp);
            headerInterpolator.Play();
        }
        if (Client.Instance.IsWeekEnds)
        {
            PopupPaperSoftSimple.BuildSimpleWithTitle("New week has started!", "Global and friends ratings\nfrom last week were reset.\nGood luck in a new week!", PopupButtonTamplate.OK, null);
        }

        headText = tooltipHeader.GetComponentInChildren<exSpriteFont>();
        // The header scale is recorded on each show because dragging shrinks it, and Reset
        // restores this value.
        headTextNormScale = headText.scale;
        UpdateHeadText();

        LBSideButtonsManager.Instance.Show();

        // Clears any drag state left over from the previous time the panel was shown.
        setuped = false;
        isFingerDown = false;

        foreach (var button in buttonsSwitch)
        {
            BoxButtonListener.GetInstance().AddButton(button, 5);
        }
    }

    public void SetInterpolatorSpeed(float speed = 2f)
    {
        if (inter != null)
        {
            inter.Speed = speed;
        }
    }

	public void Hide() {
		Showed = false;
        scrollManager.RecordsHide();

        if (headerInterpolator != null)
        {
            headerInterpolator.SetState(InterpolationState.ShowUp);
            headerInterpolator.Play();
        }

        if (MainMenuToner.Instane != null)
        {
            MainMenuToner.Instane.Enabled = false;
        }

        inter.SetTo(SelfTransform.localPosition);
        inter.SetFrom(startPosition + new Vector3(0, 15f, 0));
        // The hide animation plays only if the show animation had finished. Otherwise the object
        // is deactivated at once, and the HideSprites call from InterpolationEnd is skipped.
        if (inter.GetState() == InterpolationState.End)
        {
            inter.SetState(InterpolationState.Hide);
            inter.Play();
        }
        else
        {
            gameObject.SetActiveRecursively(false);
        }

        if (InGamePauseMenu.GetInstance() != null)
        {
            InGamePauseMenu.GetInstance().NormalizePause();
        }
        if (GameOverMover.Instance != null)
        {
            GameOverMover.Instance.NormalizeText();
        }
        foreach (var plate in this.plates)
        {
            plate.Hide();
        }

        LBSideButtonsManager.Instance.Hide();

        move = false;
        isFingerDown = false;

        foreach (var button in buttonsSwitch)
        {
            BoxButtonListener.GetInstance().RemoveButton(button);
        }
    }

	/// <summary>
	/// Disables the tooltip sprites and hides the child screens, plates and highscores button. It
	/// is called at Start and after a hide animation ends.
	/// </summary>
	private void HideSprites() {
		foreach (var sprite in tooltip.GetComponentsInChildren<exSpriteBase>()) {
			sprite.enabled = false;
		}

		scrollManager.Hide();
		emptyScreenManager.Hide();

        foreach (var plate in this.plates)
        {
            plate.Hide();
        }

        if (MainMenuHighscoresButton.Instance != null)
        {
            MainMenuHighscoresButton.Instance.Show(false);
        }
	}

    private void UpdateHeadText()
    {
        // Any location not listed here falls back to the generic "LEADERBOARD" title.
        switch (Client.Instance.ActiveLocationForUI)
        {
            case LocationType.Stadion:
                headText.text = "ATHENS";
                break;
            case LocationType.Sochi:
                headText.text = "SOCHI";
                break;
            case LocationType.Inferno:
                headText.text = "HADES";
                break;
            default:
                headText.text = "LEADERBOARD";
                break;
        }
    }

	void Awake() {
		Instance = this;
		
		this.scrollManager = GetComponentInChildren<LBScrollManager>();
        this.emptyScreenManager = GetComponentInChildren<LBEmptyScreen>();
		this.plates = GetComponentsInChildren<LBButtonPlate>();
		SelfTransform = transform;

		// startPosition is the resting position of the panel. The drag limits are 6 units to the
		// right of the list's and empty screen's starting x.
		startPosition = SelfTransform.localPosition;

		scrollTransfrom = scrollManager.RecordsParent;
		esTransform = emptyScreenManager.transform;

		scrollStartPos = scrollTransfrom.localPosition;
		esStartPos = esTransform.localPosition;

		scrollMaxPos = scrollStartPos;
		scrollMaxPos.x += MAX_DELTA;

		esMaxPos = esStartPos;
		esMaxPos.x += MAX_DELTA;

        inter = GetComponent<Interpolator>();
        inter.SetTo(SelfTransform.localPosition);
        // The panel starts 20 units above its resting position with the interpolator in the Hide
        // state, so the first Hide call in Start skips the animation and deactivates the object
        // directly.
        SelfTransform.localPosition += new Vector3(0, 20f, 0);
        inter.SetFrom(SelfTransform.localPosition);
        inter.SetState(InterpolationState.Hide);

        inter.SetListener(this);

        if (tooltipHeader != null)
        {
            headerInterpolator = tooltipHeader.GetComponent<Interpolator>();
            if (headerInterpolator != null)
            {
                headerInterpolator.SetFrom(tooltipHeader.localPosition);
                // The header interpolator moves between the header's position and a point 2 units
                // higher.
                headerInterpolator.SetTo(tooltipHeader.localPosition + new Vector3(0, 2f));
            }
        }

        this.buttonsSwitch = GetComponentsInChildren<LBButtonSwitch>();
    }

	void Start () {
		HideSprites();
        Hide();
	}

    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        // A finished hide deactivates the panel; a finished show lets the list scroll again.
        if (state == InterpolationState.Hide)
        {
            HideSprites();
            gameObject.SetActiveRecursively(false);
        }
        else if (state == InterpolationState.End)
        {
            scrollManager.enabled = true;
        }
    }
	
	private LBButtonSwitch[] buttonsSwitch;

	private bool requested = false;

    private bool lockScroll = false;
    public bool LockScroll
    {
        get
        {
            return lockScroll;
        }
        set
        {
            lockScroll = value;
        }
    }

	private Vector3 scrollStartPos, esStartPos, scrollMaxPos, esMaxPos;
	private Transform scrollTransfrom, esTransform;
	private bool move = false;
	
	void Update() {
        // Drags are ignored when the panel is not shown, when the list is animating, when
        // scrolling is locked, or while a popup toner is active.
        if (!move || scrollManager.Animated || lockScroll || Popup.TonerShowCounter > 0)
        {
            return;
        }

		if (Input.GetMouseButtonDown(0)) {
			// rectBase is offset by the panel's position. A press counts only if its y falls
			// within a band of height w centred on that y.
			Vector4 tooltipTransform = new Vector4(SelfTransform.position.x, SelfTransform.position.y, 0, 0) + LBScrollManager.Instance.rectBase;
            Vector3 touch = UIComponentCamera.Camera.ScreenToWorldPoint(Input.mousePosition);
			if (touch.y > tooltipTransform.y - tooltipTransform.w * 0.5f && touch.y < tooltipTransform.y + tooltipTransform.w * 0.5f)
            {
				isFingerDown = true;
				touchStart = touch;
			}
		} else if (Input.GetMouseButtonUp(0)) {
			// Releasing the mouse restores the positions only if a drag had actually started.
			if (isFingerDown) {
				Reset();
			}
			isFingerDown = false;
			return;
		}

		Vector3 touchCurrent = UIComponentCamera.Camera.ScreenToWorldPoint(Input.mousePosition);

		// With MOVE_DELTA 0.5, a 0.3-unit drag does nothing. A 2-unit drag calls SetUp and locks
		// the list's own scrolling.
		if (MathUtil.Abs(touchStart.x - touchCurrent.x) > MOVE_DELTA && isFingerDown) {
			SetUp();
            scrollManager.LockScroll = true;
		} else {
			return;
		}

		if (isFingerDown) {
			// The coefficient is the drag divided by 6. For example, a 3-unit drag gives 0.5,
			// which moves the list 3 units and halves the header scale.
			float delta = (touchCurrent.x - touchStart.x) / MAX_DELTA;
			MoveLeaderboards(delta);
		}

	}
	
	private bool isFingerDown = false, setuped = false;
	private Vector3 touchStart;
	
	/// <summary>
	/// Takes the current positions as the baseline once per drag; later calls do nothing until
	/// Reset clears setuped.
	/// </summary>
	public void SetUp() {
		if (setuped) {
			return;
		}

		setuped = true;

		scrollStartPos = scrollTransfrom.localPosition;
		esStartPos = esTransform.localPosition;
	}

	public void Reset() {
		// Does nothing unless SetUp ran, so a tap without a drag leaves the positions untouched.
		if (!setuped) {
			return;
		}
		setuped = false;
		scrollTransfrom.localPosition = scrollStartPos;
		esTransform.localPosition = esStartPos;
        headText.scale = headTextNormScale;
        
        scrollManager.LockScroll = false;
		touchStart = Vector3.zero;
	}

	
	public bool MoveLeaderboards(float coef) {

		// A full-length drag switches the location and returns false without moving anything.
		if (coef <= -1) {
			SwitchLocation(true);
			return false;
		} else if (coef >= 1) {
			SwitchLocation(false);
			return false;
		}

		Vector3 moving = scrollStartPos;
		moving.x = MathUtil.Lerp(scrollStartPos.x, scrollMaxPos.x, coef);
		scrollTransfrom.localPosition = moving;

		moving = esStartPos;
		moving.x = MathUtil.Lerp(esStartPos.x, esMaxPos.x, coef);
		esTransform.localPosition = moving;

        // The header shrinks towards zero as the drag grows in either direction.
        headText.scale = MathUtil.Lerp(headTextNormScale, Vector2.zero, MathUtil.Abs(coef));

		return true;
	}

	private void SwitchLocation(bool backward) {
		// backward, from a leftward drag, raises the location value by one. A rightward drag
		// lowers it, and both directions wrap between Stadion and Inferno.
		LocationType current = Client.Instance.ActiveLocationForUI + (backward ? +1 : -1);
		if (current == LocationType.Inferno + 1) { // если вышли за границу вправо
			current = LocationType.Stadion;
		} else if (current < 0) { // если вышли за границу влево
			current = LocationType.Inferno;
		}

		Client.Instance.ActiveLocationForUI = current;

		// The finger is released so that a new drag must begin. Reset then restores the positions
		// and unlocks scrolling before the title is updated.
		isFingerDown = false;
		Reset();
        UpdateHeadText();
	}

	// locations swipes end
}
