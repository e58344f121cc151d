/*
 * Controls a figure that slides down into view, idles with a slow bob, can show angry or lightning
 * poses and flickers two light sprites. Awake sets the interpolator to run from 3 units above the
 * rest position down to it. Show(Casual) plays that interpolation, and InterpolationEnd starts the
 * bob when it finishes. The lighting interpolator's progress is exposed as LightInterpol, which
 * LeftMountain reads to grow its fire.
 */
using UnityEngine;

public class Zeus : MonoBehaviour,IInterpolationListener
{
    private const string NORMAL_FIST = "zeus_fist";
    private const string LIGHTING_FIST = "zeus_lighthand";
    private const float DELTA_Y = 0.2f;
    private const float HIDE_Y = 3f;

    [SerializeField]
    private exSprite zeus;
    [SerializeField]
    private exSprite browns;
    [SerializeField]
    private exSprite hand;
    [SerializeField]
    private exSprite fist;
    [SerializeField]
    private exSprite light1;
    [SerializeField]
    private exSprite light2;
    [SerializeField]
    private exSprite aphine;
    [SerializeField]
    private Interpolator lighting;
    
    private bool isMoving;
    private Interpolator inter;
    private Transform selfTransform;
    private Vector3 normalPos;
    private Vector3 newPos;
    private ZeusType currentState;
    /// <summary>
    /// Seconds left in the pause between flicker bursts; counted only while flickering is on.
    /// </summary>
    private float lightDelay;
    /// <summary>
    /// Frame counter, not seconds; the lights toggle every fifth frame.
    /// </summary>
    private int time;
    private bool showLightingBattleGermes = true;
    /// <summary>
    /// Toggles left in the current burst.
    /// </summary>
    private int switchCount = 10;
            
    public static Zeus Instance { get; private set; }
    public bool Showed { get; private set; }

    public bool AphineShowed { get; private set; }

    public float LightInterpol 
    {
        get { return lighting.Interpol; }
    }

    public void Show(ZeusType type = ZeusType.Casual)
    {
        switch (type)
        {
            case ZeusType.Casual:
                // Casual returns early if already shown, so it neither restarts the slide nor
                // changes the pose.
                if (Showed)
                    return;
                isMoving = false;
                inter.SetState(InterpolationState.ShowUp);
                inter.Play();
                zeus.enabled = true;
                browns.enabled = hand.enabled = fist.enabled = false;
                break;
            case ZeusType.Lightnig:
                // Lightnig shows all parts with the lightning fist and neither checks Showed nor
                // plays the slide.
                zeus.enabled = browns.enabled = hand.enabled = fist.enabled = true;
                fist.SetSprite(fist.atlas, fist.atlas.GetIndexByName(LIGHTING_FIST), false);
                break;
            case ZeusType.Angry:
                // Angry first runs the Casual slide if hidden, then switches to the full pose with
                // the normal fist.
                if (!Showed)
                    Show(ZeusType.Casual);
                zeus.enabled = browns.enabled = hand.enabled = fist.enabled = true;
                fist.SetSprite(fist.atlas, fist.atlas.GetIndexByName(NORMAL_FIST), false);
                break;
        }

        Showed = true;
        currentState = type;
	}   

    public void ShowAphine()
    {   
        aphine.enabled = true; 
        AphineShowed = true;
    }

    public void ShowLighting()
    {
        lighting.SetState(InterpolationState.ShowUp);
        lighting.Play();
        ((Component)lighting).GetComponentInChildren<exSprite>().enabled = true;
    }

    public void ShowLightingBattleGermes(bool show)
    {
        showLightingBattleGermes = show;
        if (show == false)
        {
            light1.enabled = false;
            light2.enabled = false;
        }
    }
    
    public void Hide()
    {
        // Flickering stays off after Hide until ShowLightingBattleGermes(true) is called again.
        showLightingBattleGermes = false;
        isMoving = false;
        Showed = false;
        AphineShowed = false;
        // HIDE_Y matches the 3-unit lift used in Awake, so the hidden figure waits at the
        // interpolator's start point.
        selfTransform.localPosition = normalPos + new Vector3(0, HIDE_Y, 0);
        foreach (var spr in GetComponentsInChildren<exSprite>())        
            spr.enabled = false;
    }

    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        switch (state)
        {
            case InterpolationState.ShowUp:
                isMoving = true;
                newPos = normalPos;
                break;
            case InterpolationState.Normal:
                break;
            case InterpolationState.HideDown:
                break;
            default:
                break;
        }
    }

    private void Update()
    {
        if (showLightingBattleGermes && Showed)
        {
            time++;
            // Example: while lightDelay is below zero, every fifth frame swaps which of the two
            // lights is on. After 10 swaps (50 frames) both go dark for 2 s and the count
            // restarts.
            if (time % 5 == 0 && lightDelay < 0)
            {
                --switchCount;
                light1.enabled = !light1.enabled;
                light2.enabled = !light1.enabled;

                if (switchCount == 0)
                {      
                    lightDelay = 2f;
                    light1.enabled = false;
                    light2.enabled = false;
                    switchCount = 10;
                }
            }
            lightDelay -= Time.deltaTime;
        }

        if (!isMoving)
            return;

        // On reaching a target, the next one alternates between rest and 0.2 below it; at 0.1
        // units per second each leg takes 2 s.
        if (selfTransform.localPosition == newPos)
            newPos = normalPos + new Vector3(0, newPos.y == normalPos.y ? -DELTA_Y : 0, 0);

        selfTransform.localPosition = MathUtil.MoveTowards(selfTransform.localPosition, newPos, Time.deltaTime * 0.1f);
    }

    private void Awake()
    {
        Instance = this;
        inter = GetComponent<Interpolator>();
        inter.SetListener(this);
        selfTransform = transform;
        normalPos = selfTransform.localPosition;
        inter.SetTo(normalPos);
        // This 3-unit lift is the ShowUp start point, so Zeus sits above its rest position until
        // shown.
        selfTransform.localPosition = selfTransform.localPosition + new Vector3(0, 3f, 0);
        inter.SetFrom(selfTransform.localPosition);
    }
}
