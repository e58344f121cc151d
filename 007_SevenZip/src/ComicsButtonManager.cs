using UnityEngine;

/// <summary>
/// The comics replay buttons on the map: shown and listened to only while the map is.
/// </summary>
public class ComicsButtonManager : MonoBehaviour
{
	/// <summary>
	/// The map's level buttons are on 1.
	/// </summary>
	private const int LISTENER_LAYER = 1;

	[SerializeField]
	private BoxButton[] buttons;

	public void Show()
	{
		foreach (BoxButton button in buttons)
		{
			BoxButtonListener.GetInstance().RemoveButton(button);
			BoxButtonListener.GetInstance().AddButton(button, LISTENER_LAYER);
			foreach (Renderer item in button.GetComponentsInChildren<Renderer>())
			{
				item.enabled = true;
			}
		}
	}

	public void Hide()
	{
		foreach (BoxButton button in buttons)
		{
			BoxButtonListener.GetInstance().RemoveButton(button);
			foreach (Renderer item in button.GetComponentsInChildren<Renderer>())
			{
				item.enabled = false;
			}
		}
	}
}
