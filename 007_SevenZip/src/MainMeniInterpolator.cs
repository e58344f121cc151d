/*
 * Slides a main-menu button between its parent's position and its own scene position, and grows or
 * shrinks it as it goes. Awake records the scene position as the target, moves the object onto the
 * parent, and reads the full scale from the parent's sprite. Show and Hide pick the direction and
 * whether to scale. Each frame, Update passes the progress t on to the button and to an optional
 * listener.
 */
using UnityEngine;

public class MainMeniInterpolator : Interpolator {
	[SerializeField] protected Transform parent;

	protected Vector3 normalPos;
	protected float scale;
	protected IMainMenuButton button;
	protected IListener listener;
	protected bool needScale = true;

	public InterpolationState State {
		get {
			return state;
		}
	}

	public void SetListener(IListener l) {
		listener = l;
	}

	public void Show(bool doScale = true) {
		if (button == null)
			return;
		// When scaling is off, the full scale is set at once, and Update then leaves the button's
		// size alone for this run.
		if (!doScale) {
			button.SetScale(scale);
		}

		if (listener != null) {
			listener.OnChangeState(true);
		}

		needScale = doScale;

		SetState(InterpolationState.ShowUp);
		Play();
	}

	public void Hide(bool doScale = true) {
		if (button == null)
			return;
		if (!doScale) {
			button.SetScale(scale);
		}

		if (listener != null) {
			listener.OnChangeState(false);
		}

		needScale = doScale;
		
		SetState(InterpolationState.Hide);
		Play();
	}

	protected void Update() {
		base.Update();

		// The ends t = 0 and t = 1 are skipped, so a button at rest keeps the size it was last
		// given. With scale 0.5 and t 0.4, the button is drawn at 0.2.
		if (needScale && t != 0 && t != 1) {
			button.SetScale(scale * t);
		}

		if (listener != null) {
			listener.OnScale(scale * MathUtil.Clamp(t, 0.0f, 1.0f));
		}

		button.SetBadgeValue(t);
	}

	protected void Awake() {
		base.Awake();

		normalPos = transform.position;
		// The object starts on the parent's x and y, with its z set to the parent's z minus its
		// own.
		transform.position = parent.transform.position - new Vector3(0.0f, 0.0f, normalPos.z);
		SetFrom(transform.position);
		SetTo(normalPos);
		button = GetComponent<BoxButton>() as IMainMenuButton;

		scale = parent.GetComponent<exSprite>().scale.x;
		button.SetScale(scale);
	}

	public interface IListener {
		void OnChangeState(bool changeToShow);
		void OnScale(float scale);
	}
}
