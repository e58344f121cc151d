/*
 * A singleton information panel that slides in and out and can be scrolled vertically. Awake does
 * the setup: it caches the rest position, collects the InfoButton children, sets a 64-unit scroll
 * range above that position and deactivates the object. Show refreshes the player ID line,
 * registers every link, the backing plate and the tooltip plate with BoxButtonListener, and plays
 * a ShowUp slide from 15 units below. Hide unregisters them and plays a Hide slide, and
 * InterpolationEnd deactivates the object when that slide ends. While the panel is open and not
 * animating, LateUpdate drifts it towards botPos until a press on the tooltip plate sets WasTouch;
 * from then on, Scroll drags it with the pointer and lets it coast.
 */
using UnityEngine;

public class Info : MonoBehaviour, IInterpolationListener {
    /// <summary>
    /// Seconds of open time, counted in delay, before the panel starts drifting by itself.
    /// </summary>
    private const float DELAY = 0.5f;
    [SerializeField]
    private Transform tooltipHeader = null;
    [SerializeField]
    private InfoPlate plate = null;
    [SerializeField]
    private InfoTooltipPlate tooltipPlate = null;
    [SerializeField]
    private InfoPlayerID infoPlayerID = null;
    /// <summary>
    /// Interpolator on this object that runs the show and hide slides and reports back through
    /// InterpolationEnd.
    /// </summary>
    private Interpolator inter = null;
    private Interpolator headerInterpolator = null;
    private Vector3 startPosition = Vector3.zero;
    /// <summary>
    /// Set by InfoTooltipPlate on a press; it stops the automatic drift and enables pointer
    /// scrolling. It is cleared on every Show and Hide.
    /// </summary>
    private bool wasTouch = false;
    private Vector3 topPos = Vector3.zero;
    private Vector3 botPos = Vector3.zero;
    private Vector3 previousMousePositionosition = Vector3.zero;
    private Transform selfTransform = null;
    private InfoButton[] links = null;
    /// <summary>
    /// Pointer y movement in pixels from the last drag frame; it is multiplied by frame time to
    /// give a move and damped by 0.94 per frame once released.
    /// </summary>
    private float velocity = 0f;
    /// <summary>
    /// The scroll range on local y runs from the rest position (min) to 64 units above it (max,
    /// equal to botPos.y).
    /// </summary>
    private float min = 0f;
    private float max = 0f;
    private float delay = 0f;

    public bool WasTouch {
        set {
            wasTouch = value;
        }
    }
    public static Info Instance {
        get;
        private set;
    }
    public bool Showed {
        get;
        private set;
    }

    public void Show() {
        // An already active panel is left alone, so a repeated Show does not restart the slide.
        if (gameObject.active) {
            return;
        }
        infoPlayerID.UpdateID();
        this.Showed = true;
        this.velocity = 0f;
        this.delay = 0f;
        foreach (InfoButton button in this.links) {
            button.Activated = true;
        }
        this.tooltipPlate.Activated = this.plate.Activated = true;
        wasTouch = false;
        // The object must be active before the slide plays, so that the interpolator and
        // LateUpdate run.
        this.gameObject.SetActiveRecursively(true);
        MainMenuToner.Instane.Enabled = true;
        if (iCloudMenu.Instance != null && iCloudMenu.Instance.Showed) {
            iCloudMenu.Instance.Hide();
        }
        inter.SetTo(startPosition);
        inter.SetFrom(this.startPosition - new Vector3(0f, 15f, 0f));
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
        if (this.headerInterpolator != null) {
            headerInterpolator.SetState(InterpolationState.ShowUp);
            headerInterpolator.Play();
        }
    }
    public void Hide() {
        if (!this.gameObject.active) {
            return;
        }
        this.Showed = false;
        this.velocity = 0f;
        wasTouch = false;
        foreach (InfoButton button in this.links) {
            button.Activated = false;
        }
        this.tooltipPlate.Activated = this.plate.Activated = false;
        MainMenuToner.Instane.Enabled = false;
        // The pair is anchored at the current scrolled position rather than startPosition, so the
        // Hide slide starts from wherever the panel was left.
        inter.SetTo(selfTransform.localPosition);
        inter.SetFrom(this.startPosition - new Vector3(0f, 15f, 0f));
        inter.SetState(InterpolationState.Hide);
        inter.Play();
    }

    #region IInterpolationListener Members

    public void InterpolationEnd(InterpolationState state, Interpolator interpolator) {
        // Only the end of this panel's own Hide slide deactivates it; header interpolator
        // callbacks are ignored.
        if (interpolator == inter && state == InterpolationState.Hide) {
            this.gameObject.SetActiveRecursively(false);
        }
    }

    #endregion

    private void Scroll() {
        if (!wasTouch) {
            return;
        }
        // A residual speed is snapped to zero so that coasting stops.
        if (MathUtil.Abs(velocity) <= 0.001f) {
            velocity = 0f;
        }
        if (Input.GetMouseButtonDown(0)) {
            previousMousePositionosition = Input.mousePosition;
        }
        if (Input.GetMouseButton(0)) {
            velocity = (Input.mousePosition - previousMousePositionosition).y;
            previousMousePositionosition = Input.mousePosition;
        }
        float amount = velocity * (Time.deltaTime == 0f ? Time.fixedDeltaTime : Time.deltaTime);
        // The step is clamped so the panel lands exactly on a bound. For example, at y 10 with min
        // 0, a step of -15 becomes -10.
        if ((selfTransform.localPosition.y + amount) <= min) {
            amount = (selfTransform.localPosition.y - min) * -1f;
        }
        if ((selfTransform.localPosition.y + amount) >= max) {
            amount = (selfTransform.localPosition.y - max) * -1f;
        }
		selfTransform.localPosition += new Vector3(0,amount, 0);

        // Damping is skipped on the press frame and applies on every other frame, including while
        // dragging.
        if (!Input.GetMouseButtonDown(0)) {
            velocity *= 0.94f;
        }
    }

    void LateUpdate() {
        if (!gameObject.active) {
            return;
        }
        // There is no drift or scrolling while a show or hide slide is running.
        if (inter.isPlaying) {
            return;
        }
        delay += Time.timeScale == 0f ? Time.fixedDeltaTime : Time.deltaTime;
        if (!wasTouch)
            if (delay > DELAY) {
                selfTransform.localPosition = MathUtil.MoveTowards(selfTransform.localPosition, botPos, Time.deltaTime);
            }
        Scroll();
    }

    void Awake() {
        selfTransform = transform;
        links = selfTransform.GetComponentsInChildren<InfoButton>();
        this.startPosition = selfTransform.localPosition;
        inter = selfTransform.GetComponent<Interpolator>();
        Instance = this;
        inter.SetListener(this);
        //variables
        this.botPos = topPos = startPosition;
        botPos.y += 64f;
        this.max = botPos.y;
        this.min = startPosition.y;
        // The header is optional; its interpolator moves it 2 units up from its placed position.
        if (tooltipHeader != null) {
            headerInterpolator = tooltipHeader.GetComponent<Interpolator>();
            if (headerInterpolator != null) {
                headerInterpolator.SetFrom(tooltipHeader.localPosition);
                headerInterpolator.SetTo(tooltipHeader.localPosition + new Vector3(0, 2f));
            }
        }
        // The panel starts hidden, and Instance is already set so Show can be called.
        this.gameObject.SetActiveRecursively(false);
    }
}
