/*
 * Leaderboard screen for the case with nothing to scroll through. While it is shown, it checks
 * TimeStorage every frame, and once a scroll is worth showing it hides itself and opens
 * LBScrollManager. Show also shows every child LBButton and the record number.
 */
using UnityEngine;

public class LBEmptyScreen : MonoBehaviour
{
	public static LBEmptyScreen Instance { get; private set; }

	private LBRecordNumber meters;

	public bool Showed { get; set; }

	public void Show()
	{
		// Show does nothing if the screen is already shown; Hide has no such guard.
		if (Showed)
		{
			return;
		}
		Showed = true;
		exSpriteBase[] componentsInChildren = GetComponentsInChildren<exSpriteBase>();
		foreach (exSpriteBase exSpriteBase in componentsInChildren)
		{
			exSpriteBase.enabled = true;
		}
		LBButton[] componentsInChildren2 = GetComponentsInChildren<LBButton>();
		foreach (LBButton lBButton in componentsInChildren2)
		{
			lBButton.Show();
		}
		meters.Show();
	}

	public void Hide()
	{
		Showed = false;
		meters.Hide();
		exSpriteBase[] componentsInChildren = GetComponentsInChildren<exSpriteBase>();
		foreach (exSpriteBase exSpriteBase in componentsInChildren)
		{
			exSpriteBase.enabled = false;
		}
		LBButton[] componentsInChildren2 = GetComponentsInChildren<LBButton>();
		foreach (LBButton lBButton in componentsInChildren2)
		{
			lBButton.Hide();
		}
	}

	/// <summary>
	/// More than one time means scroll and none means stay. Exactly one means scroll unless that
	/// single entry is the player's own highscore.
	/// </summary>
	private bool NeedShowScroll()
	{
		if (TimeStorage.Count > 1)
		{
			return true;
		}
		if (TimeStorage.Count <= 0)
		{
			return false;
		}
		HighscoreInfo highscoreInfo = TimeStorage.FriendsTimes[0];
		bool flag = TimeStorage.FriendsTimes[0] == TimeStorage.SelfHighscore;
		return !flag;
	}

	private void Awake()
	{
		meters = GetComponentInChildren<LBRecordNumber>();
		// Instance is set in Awake.
		Instance = this;
	}

	private void Update()
	{
		if (Showed && NeedShowScroll())
		{
			if (!PlayGameServices.isSignedIn() && !FacebookListener.IsLoggedIn)
			{
			}
			Hide();
			LBScrollManager.Instance.Show();
		}
	}
}
