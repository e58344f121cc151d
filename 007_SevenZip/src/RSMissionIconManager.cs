/*
 * Shows and hides a row of mission icons for either the result screen or the pause menu. The
 * serialized type chooses which static property Awake fills. Awake pins the panel near the left
 * camera edge, sets the panel interpolator to slide between 6 units right of that spot and the
 * spot itself, and sets the switcher to move 0.3 units to the right. Show fills one icon and
 * reveals the switcher sprites, Hide clears one icon and plays the hide moves for icon 0, and
 * HideAll clears every icon and hides the switcher. The panel interpolator calls InterpolationEnd,
 * which puts the panel back at its start after a hide.
 */
using UnityEngine;

public class RSMissionIconManager : MonoBehaviour, IInterpolationListener
{
    //instance
    public static RSMissionIconManager Instance { get; private set; }
    //pause instance
    public static RSMissionIconManager PauseInstance { get; private set; }

    //icons
    [SerializeField] private RSIconController[] icons;

    //info switcher
    [SerializeField] private exSprite switcher;

    /// <summary>
    /// Sprites under the switcher, cached in Awake; this stays null when no switcher is assigned.
    /// </summary>
    private exSpriteBase[] childs;

    //interpolator
    private Interpolator interpolator;

    //interpolator for switcher
    private Interpolator interpolatorSwitcher;

    //start position
    private Vector3 startPosition;

    //howItWorks info
    [SerializeField] private RSMissionsType type;

    public void AllIconsOpened()
    {
        // Snaps the panel to its start spot before the switcher plays its show-up move.
        transform.localPosition = startPosition;

        if (interpolatorSwitcher != null)
        {
            interpolatorSwitcher.SetState(InterpolationState.ShowUp);
            interpolatorSwitcher.Play();
        }
    }

    //show
    public void Show(int iconPosition, IconType type, bool completed)
    {
        //activate
        icons[iconPosition].EnableIcon();

        //setup icon
        icons[iconPosition].SetIcon(type);

        //setup star count
        icons[iconPosition].SetStarsByDifficult(0);
        //completed
        icons[iconPosition].Completed = completed;

        //show popup
        if (switcher != null && childs != null)
        {
            // Every call re-enables each switcher sprite, setting both the component and its
            // renderer.
            foreach (exSpriteBase child in childs)
            {
                child.enabled = true;
                child.renderer.enabled = true;
            }
        }
    }

    //hide
    public void Hide(int iconPosition)
    {
        // Only icon 0 starts the panel and switcher hide moves, so HideAll, which walks up from
        // index 0, starts them once per call.
        if (iconPosition == 0)
        {
            // A hide is not restarted while the panel interpolator is still playing.
            if (interpolator != null && !interpolator.isPlaying)
            {
                interpolator.SetState(InterpolationState.Hide);
                interpolator.Play();
            }

            if (interpolatorSwitcher != null)
            {
                interpolatorSwitcher.SetState(InterpolationState.Hide);
                interpolatorSwitcher.Play();
            }
        }

        // iconPosition is not range checked and must be a valid index into icons.
        icons[iconPosition].DisableIcon();

        //theres numbers 0
        icons[iconPosition].SetStarsByDifficult(0);
        icons[iconPosition].Completed = false;
    }

    //hide
    public void HideAll()
    {
        for (int i = 0; i < icons.Length; ++i)
        {
            Hide(i);
        }

        if (switcher != null && childs != null)
        {
            foreach (exSpriteBase child in childs)
            {
                child.enabled = false;
                child.renderer.enabled = false;
            }
        }
    }


    //on interpolation end
    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        // Acts only when the panel's own interpolator finishes in the Hide state; the switcher's
        // interpolator is ignored.
        if (interpolator == this.interpolator && interpolator.GetState() == InterpolationState.Hide)
        {
            transform.localPosition = startPosition;
        }
    }

    //start
    void Start()
    {
        // Only the pause variant hides everything at start; the result-screen variant keeps the
        // state the scene gives it.
        if (type == RSMissionsType.Pause)
        {
            HideAll();
        }
    }

    //awake
    void Awake()
    {
        // Any other type value leaves both static properties untouched.
        switch (type)
        {
            case RSMissionsType.ResultScreen:
                Instance = this;
                break;
            case RSMissionsType.Pause:
                PauseInstance = this;
                break;
        }

        if (switcher != null)
        {
            childs = switcher.GetComponentsInChildren<exSpriteBase>();
            interpolatorSwitcher = switcher.GetComponent<Interpolator>();

            if (interpolatorSwitcher == null)
            {
                Debug.Log("CAN'T FOUND INTERPOLATOR FOR MISSIONS ICONS");
            }
            else
            {
                // The switcher moves from its scene position to 0.3 units to the right of it.
                interpolatorSwitcher.SetFrom(switcher.transform.localPosition);
                interpolatorSwitcher.SetTo(switcher.transform.localPosition + new Vector3(0.3f, 0));
            }
        }

        //start position
        Vector3 p = transform.localPosition;
        // The start x is 0.7 units in from -cameraWidth, while y and z keep their scene values;
        // with a cameraWidth of 10 the panel sits at x = -9.3.
        transform.localPosition = startPosition = new Vector3(-UIComponentCamera.cameraWidth + 0.7f, p.y, p.z);

        // GetComponentInChildren checks this object before its children.
        interpolator = GetComponentInChildren<Interpolator>();

        if (interpolator != null)
        {
            interpolator.SetListener(this);

            // The panel slides between 6 units to the right of the start spot and the spot itself,
            // for example between -3.3 and -9.3 when cameraWidth is 10.
            interpolator.SetFrom(startPosition + new Vector3(6, 0));
            interpolator.SetTo(startPosition);
        }
    }
}
