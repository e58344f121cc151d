/*
 * A pause button that opens or closes the in-game pause menu. The static instance is set in Start
 * rather than Awake, so GetInstance returns null until this component has started. Start also
 * stores the sprite's normal scale and hides the button. Down and Out scale both sprites together
 * relative to that stored scale.
 */
using UnityEngine;

public class InGamePauseButton : BoxButton
{
	private static InGamePauseButton instance;

	private exSprite sprite;

	private exSprite secondSprite;

	private Vector2 exSpriteNormalScale;

	public static InGamePauseButton GetInstance()
	{
		return InGamePauseButton.instance;
	}

	private void Start()
	{
		InGamePauseButton.instance = this;
		this.sprite = base.GetComponent<exSprite>();
		this.secondSprite = base.transform.GetChild(0).GetComponent<exSprite>();
		this.exSpriteNormalScale = this.sprite.scale;
		this.Hide();
	}

	public void Show()
	{
		BoxButtonListener boxButtonListener = BoxButtonListener.GetInstance();
		if (boxButtonListener != null)
		{
			boxButtonListener.AddButton(this, 1);
		}
		this.sprite.enabled = (this.secondSprite.enabled = true);
	}

	public void Hide()
	{
		BoxButtonListener boxButtonListener = BoxButtonListener.GetInstance();
		if (boxButtonListener != null)
		{
			boxButtonListener.RemoveButton(this);
		}
		this.sprite.enabled = (this.secondSprite.enabled = false);
	}

	public override void Down()
	{
		exSprite exSprite = this.sprite;
		Vector2 vector = this.exSpriteNormalScale * 1.1f;
		this.secondSprite.scale = vector;
		exSprite.scale = vector;
	}

	/// <summary>
	/// When the game is paused, a click resumes it and restores the scale. Otherwise the menu opens
	/// only if the marketplace is not showing.
	/// </summary>
	public override void Click()
	{
		if (InGamePauseMenu.GetInstance().Paused)
		{
			InGamePauseMenu.GetInstance().HideMenu();
			this.Out();
		}
		else if (!MarketPlace.Instance.IsShowed)
		{
			InGamePauseMenu.GetInstance().ShowMenu();
		}
		this.sprite.ForceUpdateMesh(base.GetComponent<MeshFilter>().sharedMesh);
	}

	public override void Out()
	{
		exSprite exSprite = this.sprite;
		Vector2 scale = this.exSpriteNormalScale;
		this.secondSprite.scale = scale;
		exSprite.scale = scale;
	}
}
