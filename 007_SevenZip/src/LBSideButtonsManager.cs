using UnityEngine;

/// <summary>
/// The buttons beside the leaderboard: shown and listened to only while the leaderboard is open.
/// </summary>
public class LBSideButtonsManager : MonoBehaviour
{
	/// <summary>
	/// The leaderboard's row buttons are on 4; these sit with its switches.
	/// </summary>
	private const int LISTENER_LAYER = 5;

	private static LBSideButtonsManager instance;

	[SerializeField]
	private BoxButton[] buttons;

	public static LBSideButtonsManager Instance
	{
		get { return instance; }
	}

	public void Show()
	{
		foreach (BoxButton button in buttons)
		{
			BoxButtonListener.GetInstance().RemoveButton(button);
			BoxButtonListener.GetInstance().AddButton(button, LISTENER_LAYER);
			SetDrawn(button, true);
		}
	}

	public void Hide()
	{
		foreach (BoxButton button in buttons)
		{
			BoxButtonListener.GetInstance().RemoveButton(button);
			SetDrawn(button, false);
		}
	}

	private static void SetDrawn(BoxButton button, bool drawn)
	{
		foreach (Renderer item in button.GetComponentsInChildren<Renderer>())
		{
			item.enabled = drawn;
		}
	}

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
