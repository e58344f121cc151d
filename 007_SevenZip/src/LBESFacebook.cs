/*
 * Facebook button on the leaderboard screen. A click either starts Facebook login or posts an
 * invite, and Update keeps the label, check mark, coin icon and alarm sprite in line with the
 * login state.
 */
using UnityEngine;

public class LBESFacebook : LBButton
{
	[SerializeField]
	private exSprite check;

	[SerializeField]
	private exSprite alarm;

	[SerializeField]
	private exSprite coinIcon;

	private exSpriteFont textSprite;

	/// <summary>
	/// The label sprite is looked up on first use and then cached.
	/// </summary>
	private exSpriteFont TextSprite
	{
		get
		{
			if (textSprite == null)
			{
				textSprite = GetComponentInChildren<exSpriteFont>();
			}
			return textSprite;
		}
	}

	public override void Down()
	{
		base.transform.localScale = Vector3.one * 1.1f;
	}

	public override void Click()
	{
		Out();
		// Being logged in only counts when Facebook is also enabled; otherwise the click enables
		// it and calls Init.
		if (!FacebookListener.IsLoggedIn || !FacebookListener.Enabled)
		{
			FacebookListener.Enabled = true;
			FacebookListener.Init();
		}
		else
		{
			FacebookListener.PostInvite();
		}
	}

	public override void Out()
	{
		base.transform.localScale = Vector3.one;
	}

	private void Update()
	{
		// Polling is skipped while the label sprite is disabled.
		if (!TextSprite.enabled)
		{
			return;
		}
		bool isLoggedIn = FacebookListener.IsLoggedIn && FacebookListener.Enabled;
		bool firstLoginInFacebook = Client.Instance.FirstLoginInFacebook;
		string text = isLoggedIn
            ? "Invite friends" 
            : (firstLoginInFacebook 
                ? "Get 5000    " 
                : "Sign in");
		// Text and sprites are written only when they change, and ForceUpdateMesh rebuilds the
		// label mesh after a text change.
		if (TextSprite.text != text)
		{
			TextSprite.text = text;
			TextSprite.ForceUpdateMesh(TextSprite.GetComponent<MeshFilter>().sharedMesh);
		}
		// The coin icon shows only when not logged in while FirstLoginInFacebook is set.
		if (coinIcon.enabled != (!isLoggedIn && firstLoginInFacebook))
		{
			coinIcon.enabled = !isLoggedIn && firstLoginInFacebook;
		}
		if (check.enabled != isLoggedIn)
		{
			check.enabled = isLoggedIn;
		}
		if (alarm.enabled != FacebookListener.Alarm)
		{
			alarm.enabled = FacebookListener.Alarm;
		}
	}
}
