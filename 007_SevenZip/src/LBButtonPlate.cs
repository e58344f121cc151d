/*
 * Leaderboard plate button. With back set, it fills the UI camera's view, follows that camera
 * every frame, and a click closes the leaderboard.
 */
using UnityEngine;

public class LBButtonPlate : BoxButton
{
	private Camera cam;

	[SerializeField]
	private bool back = true;

	private Transform selfStransform;

	private bool showed;

	public virtual void Show()
	{
		showed = true;
		// Registered with 3 as a back plate and with 4 otherwise.
		BoxButtonListener.GetInstance().AddButton(this, (!back) ? 4 : 3);
		selfStransform = base.transform;
		if (back)
		{
			cam = GameObject.FindGameObjectWithTag("UI_Camera").camera;
			selfStransform.position = cam.transform.position - new Vector3(0f, 0f, 1f);
			// The box matches the orthographic view: size 5 and aspect 1.5 give ph 15, offset_x
			// -7.5, height 10 and offset_y -5.
			offset_x = (ph = cam.orthographicSize * cam.aspect * 2f) / -2f;
			offset_y = (height = cam.orthographicSize * 2f) / -2f;
		}
	}

	public virtual void Hide()
	{
		showed = false;
		BoxButtonListener.GetInstance().RemoveButton(this);
	}

	public override void Down()
	{
	}

	public override void Click()
	{
		// Uses the highscores button's own hide path when that instance exists, and
		// LeaderboardManager otherwise.
		if (back)
		{
			if ((bool)MainMenuHighscoresButton.Instance)
			{
				MainMenuHighscoresButton.Instance.HideLeaderboard();
			}
			else
			{
				LeaderboardManager.Instance.Hide();
			}
		}
	}

	public override void Out()
	{
	}

	/// <summary>
	/// Keeps the plate at the camera position minus one unit in z, even while the camera moves.
	/// </summary>
	private void Update()
	{
		if (!showed || !back)
		{
			return;
		}
		if (selfStransform == null)
		{
			selfStransform = base.transform;
		}
		else if (selfStransform.position != cam.transform.position - new Vector3(0f, 0f, 1f))
		{
			selfStransform.position = cam.transform.position - new Vector3(0f, 0f, 1f);
		}
	}
}
