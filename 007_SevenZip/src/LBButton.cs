/*
 * Base for leaderboard buttons. Show registers the button with BoxButtonListener and turns its
 * child sprites on, and Hide unregisters it and turns them off.
 */
using UnityEngine;

public abstract class LBButton : BoxButton
{
	[SerializeField]
	protected exSprite icon;

	public virtual void Show()
	{
		BoxButtonListener.GetInstance().AddButton(this, 4);
		exSpriteBase[] array = GetComponentsInChildren<exSpriteBase>();
		foreach (exSpriteBase exSpriteBase in array)
		{
			exSpriteBase.enabled = true;
		}
		exSprite component = GetComponent<exSprite>();
		float spriteWidth = component.width;
		Vector2 scale = component.scale;
		// The hit box takes the sprite's scaled size and is offset by half of it, so it is centred
		// on the transform. A width of 100 at scale 0.5 gives ph 50 and offset_x -25.
		float scaledWidth = ph = spriteWidth * scale.x;
		offset_x = scaledWidth / -2f;
		scale = component.scale;
		float scaledHeight = component.height * scale.y;
		offset_y = (height = scaledHeight) / -2f;
	}

	public virtual void Hide()
	{
		BoxButtonListener.GetInstance().RemoveButton(this);
		exSpriteBase[] array = GetComponentsInChildren<exSpriteBase>();
		foreach (exSpriteBase exSpriteBase in array)
		{
			exSpriteBase.enabled = false;
		}
	}
}
