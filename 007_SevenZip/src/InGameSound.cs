/*
 * Provides the pause menu's sound toggle, a singleton whose icon shows the current
 * SoundsPlayer.SoundsOn setting. Show registers the button, picks the on or off sprite and slides
 * it up 10 units into place. Click flips the global setting and the icon together.
 */
using UnityEngine;


public class InGameSound : BoxButton
{
    protected const string FIRST_SPRITE_NAME = "sound_on";
    protected const string SECOND_SPRITE_NAME = "sound_off";

    protected static InGameSound instance;
    protected exSprite sprite;
    protected exSprite plateSprite;
    protected Interpolator inter;
    protected Vector3 normalPos;
    
	public static InGameSound GetInstance()
	{
        return instance;
	}

    /// <summary>
    /// Running Show and then Hide sets the icon for the current setting and leaves the button
    /// hidden and unregistered. Show uses BoxButtonListener without a null check, so the listener
    /// must exist by now.
    /// </summary>
    protected void Awake()
    {
		instance = this;
		sprite = GetComponent<exSprite>();
        // The plate is the first child's sprite and is always switched with the icon.
        plateSprite = transform.GetChild(0).GetComponent<exSprite>();
		inter = GetComponent<Interpolator>();
		normalPos = this.transform.localPosition;
		Show();
		Hide();
    }


    public void Show()
    {
		BoxButtonListener.GetInstance().AddButton(this, 1);
		sprite.enabled = plateSprite.enabled = true;
		if(SoundsPlayer.Instance.SoundsOn){
			sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME), false);
		} else {
			sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME), false);
		}
		inter.SetTo(normalPos);
		// Starts 10 units below normalPos and animates up to it.
		this.transform.localPosition = normalPos - new Vector3(0, 10, 0);
		inter.SetFrom(this.transform.localPosition);
		inter.SetState(InterpolationState.ShowUp);
		inter.Play();
    }

    public void Hide()
    {
		BoxButtonListener buttonListener = BoxButtonListener.GetInstance();
		if(buttonListener != null){
			buttonListener.RemoveButton(this);
		}
        sprite.enabled = plateSprite.enabled = false;
    }

    /// <summary>
    /// Only the scale changes here, because the sprite is used to show the on/off state.
    /// </summary>
    public override void Down()
    {
		this.transform.localScale = Vector3.one * 1.1f;
    }
    
    public override void Click()
    {
		this.Out();
		if(SoundsPlayer.Instance.SoundsOn){
			SoundsPlayer.Instance.SoundsOn = false;
			sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME), false);
		} else {
			SoundsPlayer.Instance.SoundsOn = true;
			sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME), false);
		}
		// The mesh is rebuilt so the new icon shows without waiting for Show.
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
    }

    public override void Out()
    {
		this.transform.localScale = Vector3.one;
    }

    public AnimationCurve Curve
    {
		set { inter.Curve = value; }
		get { return inter.Curve; }
    }
}
