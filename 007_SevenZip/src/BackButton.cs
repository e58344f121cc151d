using UnityEngine;

/// <summary>
/// Back button of the map screen: it takes the player back to the main menu. It listens while its
/// object is active, so it comes and goes with the screen.
/// </summary>
public class BackButton : BoxButton
{
	/// <summary>
	/// Hit width, the scaled sprite width.
	/// </summary>
	public float Width
	{
		get { return width; }
	}

	/// <summary>
	/// Hit height, the scaled sprite height.
	/// </summary>
	public float Heigth
	{
		get { return height; }
	}

	/// <summary>
	/// Scales the sprite and centres the hit box on it at the scaled size.
	/// </summary>
	public void SetScale(float scale)
	{
		exSprite sprite = GetComponent<exSprite>();
		sprite.scale = new Vector2(scale, scale);
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
		offset_x = (width = sprite.width * scale) / -2f;
		offset_y = (height = sprite.height * scale) / -2f;
	}

	private void OnEnable()
	{
		BoxButtonListener listener = BoxButtonListener.GetInstance();
		if (listener != null)
		{
			listener.RemoveButton(this);
			listener.AddButton(this, 1);
		}
	}

	private void OnDisable()
	{
		BoxButtonListener listener = BoxButtonListener.GetInstance();
		if (listener != null)
		{
			listener.RemoveButton(this);
		}
	}

	public override void Down()
	{
		transform.localScale = Vector3.one * 1.1f;
	}

	public override void Click()
	{
		Out();
		MenuScreenManager.GetInstance().ShowScreen(MainMenuBackground.GetInstance());
	}

	public override void Out()
	{
		transform.localScale = Vector3.one;
	}
}
