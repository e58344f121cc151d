/*
 * Leaderboard scroll button that, when clicked, posts a Facebook invite if the player is logged in
 * and Facebook is enabled, and otherwise enables Facebook and starts its initialisation. Each
 * frame it refreshes its label, coin icon, check mark and alarm sprite from FacebookListener and
 * Client state. Down enlarges the button and Out restores its scale; Click calls Out first so that
 * releasing the button resets the scale.
 */
using UnityEngine;

public class LBFacebookScrollButton : LBButton
{
	#region Properties

	[SerializeField] exSprite check;

	[SerializeField] exSprite coinIcon;

	[SerializeField] exSprite alarm;

	exSpriteFont text;

	#endregion

	#region Methods

	public override void Show()
	{

	}

	public override void Click()
	{
		Out();

		if (FacebookListener.IsLoggedIn && FacebookListener.Enabled)
		{
			FacebookListener.PostInvite();
		}
		else
		{
			FacebookListener.Enabled = true;
			FacebookListener.Init();
		}
	}

	public override void Down()
	{
		icon.ForceUpdateMesh(icon.GetComponent<MeshFilter>().sharedMesh);
		transform.localScale = Vector3.one * 1.1f;
	}

	public override void Out()
	{
		transform.localScale = Vector3.one;
	}

	#endregion

	#region MonoBehaviour functions

	protected readonly string PUSHED_SPRITE = "facebook_pushed";
	protected readonly string NORMAL_SPRITE = "facebook";

	void Awake()
	{
		text = GetComponentInChildren<exSpriteFont>();
	}

	void Update()
	{
		// While the label is disabled, none of the sprites are refreshed.
		if (!text.enabled)
			return;

		bool enabled = FacebookListener.IsLoggedIn && FacebookListener.Enabled;
		bool firstLogin = Client.Instance.FirstLoginInFacebook;

		// Logged in and enabled gives the invite text. Otherwise a first Facebook login shows the
		// coin offer, and any other case shows the sign-in prompt.
		string str = enabled ? "Invite friends" : (firstLogin ? "Get 5000" : "Sign in");

		// The text mesh is rebuilt only when the string changes, not on every frame.
		if (text.text != str)
		{
			text.text = str;
			text.ForceUpdateMesh(text.GetComponent<MeshFilter>().sharedMesh);
		}

		if (coinIcon.enabled != (!enabled && firstLogin))
			coinIcon.enabled = (!enabled && firstLogin);

		if (check.enabled != enabled)
			check.enabled = enabled;

		if (alarm.enabled != FacebookListener.Alarm)
			alarm.enabled = FacebookListener.Alarm;
	}

	#endregion
}
