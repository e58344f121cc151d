/*
 * A music toggle button that shows the music_on or music_off sprite to match
 * MusicPlayer.Instance.MusicOn and flips that flag on click. Awake caches the sprite, the plate
 * sprite on the first child, the Interpolator and the resting position. It then calls Show and
 * Hide, so the right sprite is set while the button starts hidden. Show slides the button up into
 * its resting position through the interpolator.
 */
using UnityEngine;

public class InGameMusic : BoxButton
{
	protected const string FIRST_SPRITE_NAME = "music_on";

	protected const string SECOND_SPRITE_NAME = "music_off";

	protected static InGameMusic instance;

	protected exSprite sprite;

	protected exSprite plateSprite;

	protected Interpolator inter;

	protected Vector3 normalPos;

	public AnimationCurve Curve
	{
		get
		{
			return this.inter.Curve;
		}
		set
		{
			this.inter.Curve = value;
		}
	}

	public static InGameMusic GetInstance()
	{
		return InGameMusic.instance;
	}

	protected void Awake()
	{
		InGameMusic.instance = this;
		this.sprite = base.GetComponent<exSprite>();
		this.plateSprite = base.transform.GetChild(0).GetComponent<exSprite>();
		this.inter = base.GetComponent<Interpolator>();
		this.normalPos = base.transform.localPosition;
		this.Show();
		this.Hide();
	}

	public void Show()
	{
		BoxButtonListener.GetInstance().AddButton(this, 1);
		this.sprite.enabled = (this.plateSprite.enabled = true);
		if (MusicPlayer.Instance.MusicOn)
		{
			this.sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName("music_on"), false);
		}
		else
		{
			this.sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName("music_off"), false);
		}
		this.inter.SetTo(this.normalPos);
		// Starts 10 units below the resting position, so the ShowUp interpolation moves it up by
		// 10.
		base.transform.localPosition = this.normalPos - new Vector3(0f, 10f, 0f);
		this.inter.SetFrom(base.transform.localPosition);
		this.inter.SetState(InterpolationState.ShowUp);
		this.inter.Play();
	}

	public void Hide()
	{
		// Hide allows for a missing listener, while Show calls AddButton with no null check.
		BoxButtonListener boxButtonListener = BoxButtonListener.GetInstance();
		if (boxButtonListener != null)
		{
			boxButtonListener.RemoveButton(this);
		}
		this.sprite.enabled = (this.plateSprite.enabled = false);
	}

	public override void Down()
	{
		base.transform.localScale = Vector3.one * 1.1f;
	}

	public override void Click()
	{
		this.Out();
		if (MusicPlayer.Instance.MusicOn)
		{
			MusicPlayer.Instance.MusicOn = false;
			this.sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName("music_off"), false);
		}
		else
		{
			MusicPlayer.Instance.MusicOn = true;
			this.sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName("music_on"), false);
		}
		// Pushes the swapped sprite into the shared mesh of this object's MeshFilter.
		this.sprite.ForceUpdateMesh(base.GetComponent<MeshFilter>().sharedMesh);
	}

	public override void Out()
	{
		base.transform.localScale = Vector3.one;
	}
}
