/*
 * Moves this object's local position, z rotation and scale between stored From and To values, with
 * an animation curve setting the pace. SetState picks the mode and resets the clock, and Play
 * starts it. Each Update then advances interTime, evaluates the curve (reversed in Hide) and
 * writes the transform. When interTime reaches 1 the run either loops or stops, and the listener
 * is told.
 */
using UnityEngine;

public class Interpolator : MonoBehaviour {
	[SerializeField]
	protected float speed = 1f;
	protected Transform selfTransf;
	[SerializeField]
	protected AnimationCurve interpolation;
	
	// Lerp attributes
	public bool LerpPosition = true;
	public bool LerpRotation = false;
	public bool LerpScale = false;
	
	// Interpolating state
	protected InterpolationState state;
	
	// From locations
	[SerializeField]
	protected Vector3 positionFrom;
	[SerializeField]
	protected Vector3 positionTo;
	
	[SerializeField]
	protected Vector3 rotationFrom;
	[SerializeField]
	protected Vector3 rotationTo;
	
	[SerializeField]
	protected Vector3 scaleFrom;
	[SerializeField]
	protected Vector3 scaleTo;
	
	[SerializeField]
	protected bool useFixedTime = false;
	
	/* Managing time */
	protected float interTime = 1f;
    protected float t = 0f;
	
	/* Listeners */
	protected IInterpolationListener gq = null;
	
	public bool isPlaying {
		get;
		protected set;
	}
	
	// Use this for initialization
	protected void Awake () {
		selfTransf = this.transform;
	}
	
	// Update is called once per frame
	protected void Update () {
        if (this.isPlaying) {
            // Example: speed 2 at 0.016 s per frame adds 0.032 per frame, so a run from 0 reaches
            // 1 in 32 frames. With useFixedTime, the fixed step is added once per Update whatever
            // the real frame length.
            this.interTime += (this.useFixedTime)? Time.fixedDeltaTime*this.speed : Time.deltaTime*this.speed;

            this.t = this.interpolation.Evaluate(this.interTime);

            // Hide state
            switch(this.state) {
            // Hide plays the curve backwards: a curve value of 0.25 becomes 0.75.
            case InterpolationState.Hide: this.t = 1f - this.t;
				break;
            }

            this.UpdateLocation(this.t);

            // finished
            if (this.interTime >= 1f) {
                // Reset time
                if (this.state == InterpolationState.Loop)
                    this.interTime = 0f;
                else
                     // stop
                    this.isPlaying = false;

                // Reached on every loop cycle too, since Loop keeps isPlaying true and only
                // restarts the clock.
                if (this.gq != null)
                    this.gq.InterpolationEnd(this.state, this);
            }
        }
	}
	
	private void UpdateLocation(float local_t) {
	    if(LerpPosition)
	        selfTransf.localPosition = MathUtil.Lerp(positionFrom, positionTo, local_t);
	    if(LerpRotation)
	        selfTransf.localRotation = Quaternion2DHelper.RotationWithDegrees(rotationFrom.z+(rotationTo.z-rotationFrom.z)*local_t);
	    if(LerpScale)
	        selfTransf.localScale = MathUtil.Lerp(scaleFrom, scaleTo, local_t);
	}
	
	/* Play the animation */
	public void Play() {
		this.isPlaying = true;
	}
	
	/* Stop the animation */
	public void Stop() {
		this.isPlaying = false;
	}
	
	/* Go final position */
	public void ForceToFinish() {
		// Applies t 0, the From values, before stopping and notifying the listener.
		this.UpdateLocation(0f);
		this.Stop();
		
		if (this.gq != null)
			this.gq.InterpolationEnd(this.state, this);
	}
	
	public void SetListener(IInterpolationListener listener) {
		this.gq = listener;
	}
	
	public void SetState(InterpolationState interState) {
		this.state = interState;
		// Resetting the clock is what lets Play run the whole curve; interTime starts at 1, so
		// Play without SetState finishes on the first Update.
		this.interTime = 0f;
	}
	
	public InterpolationState GetState() {
		return this.state;
	}

    public void SetFrom(Vector3 interFrom)
    {
        // May run before Awake, so the transform is fetched here; the object is also snapped to
        // the new start.
        if (this.selfTransf == null)
        {
            this.selfTransf = this.transform;
        }

        this.selfTransf.localPosition = interFrom;
        this.positionFrom = interFrom;
    }

    public void SetTo(Vector3 interTo)
    {
        this.positionTo = interTo;
    }


    public void SetScaleFromTo(Vector3 from, Vector3 to)
    {
        scaleFrom = from;
        scaleTo = to;
    }

    public Vector3 GetScaleTo()
    {
        return scaleTo;
    }


    public void SetRotationFromTo(Vector3 from, Vector3 to)
    {
        rotationFrom = from;
        rotationTo = to;
    }
	
	public AnimationCurve Curve {
		get { return this.interpolation; }
		set { this.interpolation = value; }
	}
	
	public float Interpol {
		get { return t; }
	}
	
	public float Speed {
		get { return this.speed; }
		set { this.speed = value; }
	}
	
	void OnDisable() {
		this.Stop();
	}

}
