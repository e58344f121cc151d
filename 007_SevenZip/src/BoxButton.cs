using UnityEngine;

/// <summary>
/// Base of the touch buttons that BoxButtonListener drives. The hit area is a box of width by height
/// whose lower-left corner lies offset_x, offset_y from the transform's world position; rotation
/// and scale are not applied to it.
/// </summary>
public abstract class BoxButton : MonoBehaviour
{
	/// <summary>
	/// Listener layers named by screen; a higher number is on top.
	/// </summary>
	public static class ButtonLayerIDs
	{
		public enum LayersIDs
		{
			RoundScreen = 1
		}
	}

	/// <summary>
	/// Listener layers of the main menu panels; a higher number is on top, so the info links sit
	/// over the info plate that covers the menu.
	/// </summary>
	public enum ListenerPriority
	{
		MainMenu = 0,
		iCloudMenu = 6,
		infoPlate = 6,
		tooltip = 7,
		Info = 8
	}

	public float width;
	public float height;
	public float offset_x;
	public float offset_y;

	/// <summary>
	/// The listener plays the click sound on Click while this is set; a button may clear it in
	/// Down to play its own sound instead.
	/// </summary>
	public bool needSound = true;

	/// <summary>
	/// The hit width under its other name.
	/// </summary>
	public float ph
	{
		get { return width; }
		set { width = value; }
	}

	/// <summary>
	/// Edges count as inside.
	/// </summary>
	public bool HitTest(Vector3 worldPoint)
	{
		Vector3 pos = transform.position;
		float left = pos.x + offset_x;
		float bottom = pos.y + offset_y;
		return worldPoint.x >= left && worldPoint.x <= left + width
			&& worldPoint.y >= bottom && worldPoint.y <= bottom + height;
	}

	protected virtual void Start()
	{
	}

	/// <summary>
	/// The pointer went down over the button.
	/// </summary>
	public abstract void Down();

	/// <summary>
	/// The pointer was released over the button it went down on.
	/// </summary>
	public abstract void Click();

	/// <summary>
	/// The pointer left the button, or was released away from it, after Down.
	/// </summary>
	public abstract void Out();
}
