/*
 * Provides the pause menu's resume button, a singleton whose curve InGamePauseMenu shares with the
 * other buttons. Show and Hide switch on or off every sprite on the button and its children, and
 * Show slides the button up 10 units into place. Click resets the pressed look and calls HideMenu,
 * which hides this button again among the others.
 */
using UnityEngine;

public class InGameResume : BoxButton
{
	private const string FIRST_SPRITE_NAME = "play";
	private const string SECOND_SPRITE_NAME = "play_pushed";
	private static InGameResume instance;
	private exSprite sprite;
	/// <summary>
	/// Collected once in Awake, including the button's own sprite; children added later are not
	/// switched.
	/// </summary>
	private exSprite[] sprites;
	private Interpolator inter;
	private Vector3 normalPos;
	
	public static InGameResume GetInstance()
	{
		return instance;
	}
	
	public void Show()
	{
		BoxButtonListener.GetInstance().AddButton(this, 1);
		foreach(exSprite spr in sprites)
		{
			spr.enabled = true;
		}
		inter.SetTo(normalPos);
		// The button starts 10 units below its rest position and the Interpolator moves it back
		// up.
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
		foreach(exSprite spr in sprites)
		{
			spr.enabled = false;
		}
	}

	/// <summary>
	/// Swaps to the pushed sprite and enlarges the button by 10%; Out undoes both.
	/// </summary>
	public override void Down()
	{
		sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME), false);
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
		this.transform.localScale = Vector3.one * 1.1f;
	}
	
	public override void Click()
	{
		this.Out();
		// HideMenu restores the time scale and music and calls Hide on this button.
		InGamePauseMenu.GetInstance().HideMenu();
	}
	
	public override void Out()
	{
		sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME), false);
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
		this.transform.localScale = Vector3.one;
	}
	
	public AnimationCurve Curve
	{
		set { inter.Curve = value; }
		get { return inter.Curve; }
	}

	void Awake()
	{
		instance = this;
		sprite = GetComponent<exSprite>();
		sprites = GetComponentsInChildren<exSprite>();
		inter = GetComponent<Interpolator>();
		normalPos = this.transform.localPosition;
		Hide();
	}
}
