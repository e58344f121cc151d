/*
 * Toggle button for the global sound setting, kept as one static instance that other code reaches
 * through GetInstance. Awake hides it at once. Show registers it with the button listener, picks
 * the on or off icon from SoundsPlayer and slides it up into place. Click flips the setting and
 * swaps the icon, while Down and Out scale the button for press feedback.
 */
using UnityEngine;

public class RSSoundButton : BoxButton {
	public const float Y = -4.7f;
	protected const string FIRST_SPRITE_NAME = "sound_on";
    protected const string SECOND_SPRITE_NAME = "sound_off";
	private static RSSoundButton instance;
	private exSprite sprite;
	private exSprite plate;
	private Interpolator inter;
	private Vector3 normalPos;

	public static RSSoundButton GetInstance() {
		return instance;
	}
	
	private void Awake() {
		instance = this;
		sprite = GetComponent<exSprite>();
		plate = transform.GetChild( 0 ).GetComponent<exSprite>();
		inter = GetComponent<Interpolator>();
		// The resting position keeps the scene's z but is pinned to x 0 and y Y, so Show always
		// slides to the same spot whatever the editor placement.
		normalPos = transform.localPosition;
		normalPos.x = 0;
		normalPos.y = Y;
		Hide();
	}
	
	public void Show() {
		BoxButtonListener.GetInstance().AddButton(this, 1);
		sprite.enabled = true;
		plate.enabled = true;
        if (SoundsPlayer.Instance.SoundsOn)
        {
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        }
        else
        {
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        }
		inter.SetTo(normalPos);
		// Starts 10 units below the resting position, so the interpolator animates it upward into
		// place.
		transform.localPosition = normalPos - new Vector3(0, 10, 0);
		inter.SetFrom(transform.localPosition);
		inter.SetState(InterpolationState.ShowUp);
		inter.Play();
	}
	
	public void Hide() {
		BoxButtonListener buttonListener = BoxButtonListener.GetInstance();
		if(buttonListener != null) {
			buttonListener.RemoveButton(this);
		}
		sprite.enabled = false;
		plate.enabled = false;
	}
    
	public AnimationCurve Curve {
		get {
			return inter.Curve;
		}
		set {
			inter.Curve = value;
		}
	}

	public override void Down () {
		transform.localScale = Vector3.one * 1.1f;
	}

	public override void Click () {
		// Restores the scale enlarged by Down before the toggle.
		Out();
        if (SoundsPlayer.Instance.SoundsOn)
        {
            SoundsPlayer.Instance.SoundsOn = false;
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        }
        else
        {
            SoundsPlayer.Instance.SoundsOn = true;
            sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        }
		// Pushes the changed sprite into the shared mesh so the new icon appears.
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
	}

	public override void Out () {
		transform.localScale = Vector3.one;
	}


}
