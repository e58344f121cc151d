/*
 * Shows a big volcano once and makes its child parts bob. Show enables the sprites cached in
 * Awake, plays the volcano's own ShowUp interpolation and starts each VolcanoBigMover's
 * interpolation. A mover begins bobbing only after its interpolation reports that ShowUp has
 * finished. Hide turns everything off, snaps the movers back and resets the scale.
 */
using System;
using UnityEngine;

public class VolcanoBig : MonoBehaviour 
{
    [SerializeField]
    private Interpolator downInter;
    private exSprite[] sprites;

    public bool Showed { get; private set; }
    public static VolcanoBig Instance { get; private set; }

	public void Show()
    {
        // Showed guards against replaying the show-up while already visible.
        if (Showed)
            return;
        Showed = true;
        foreach (var spr in sprites)
            spr.enabled = true;
        downInter.SetState(InterpolationState.ShowUp);
        downInter.Play();
        foreach (var mover in GetComponentsInChildren<VolcanoBigMover>())
            mover.Show();
	}

    public void Hide()
    {
        Showed = false;
        foreach (var spr in sprites)
            spr.enabled = false;

        foreach (var mover in GetComponentsInChildren<VolcanoBigMover>())
            mover.Normalize();

        // Returns the local scale to one after any scale change made during the show.
        transform.localScale = Vector3.one;
    }

    private void Awake()
    {
        Instance = this;
        sprites = GetComponentsInChildren<exSprite>();
        Showed = false;
    }
}

public class VolcanoBigMover : MonoBehaviour, IInterpolationListener
{
    private const float MOVE_TIME = 2f;
    private const float DELTA_Y = 0.05f;

    /// <summary>
    /// Rest position taken at the end of ShowUp; bob targets are offsets from it.
    /// </summary>
    private Vector3 normalPos;
    private Vector3 newPos;
    private Vector3 oldPos;
    private Transform selfTransform;
    private Interpolator inter;
    /// <summary>
    /// Starting at MOVE_TIME makes the first moving Update pick a target at once.
    /// </summary>
    private float time = MOVE_TIME;
    private bool move;
    [SerializeField]
    private bool down;
    private exSprite sprite;

    public void Show()
    {
        move = false;
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();        
    }

    public void Normalize()
    {
        // down is not reset, so the next bob continues in the direction it would have taken next.
        selfTransform.localPosition = newPos = normalPos;
        time = MOVE_TIME;
        move = false;
    }
    
    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        switch (state)
        {
            case InterpolationState.ShowUp:
                move = true;
                // The place where ShowUp left the part becomes its rest position.
                newPos = normalPos = selfTransform.localPosition;
                break;
            case InterpolationState.Normal:
                break;
            case InterpolationState.HideDown:
                break;
            default:
                break;
        }
    }

    private void Awake()
    {
        sprite = GetComponent<exSprite>();
        selfTransform = transform;
        inter = GetComponent<Interpolator>();
        inter.SetListener(this);
    }

    private void Update()
    {
        if (!move)
        {
            if (time != MOVE_TIME)
                time = MOVE_TIME;

            return;
        }

        // Every 2 s the part retargets to 0.05 above or below rest, alternating. The first move
        // from rest covers 0.05; later swings cover 0.1 between the two extremes.
        if (time / MOVE_TIME >= 1)
        {
            oldPos = selfTransform.localPosition;
            newPos = normalPos + new Vector3(0, down ? -DELTA_Y : DELTA_Y, 0);
            down = !down;
            time = 0;
        }

        // The lerp runs before time advances, so the first frame after a retarget stays at oldPos.
        selfTransform.localPosition = MathUtil.Lerp(oldPos, newPos, MathUtil.Min(1, time / MOVE_TIME));

        time += Time.deltaTime;

    }
}
