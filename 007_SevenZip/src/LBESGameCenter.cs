/*
 * Google Play Games button on the leaderboard screen. A click shows the leaderboard or starts
 * sign-in, and Update mirrors the sign-in state in the label, check mark and coin icon.
 */
using UnityEngine;

public class LBESGameCenter : LBButton
{
	[SerializeField]
	private exSprite check;

	[SerializeField]
	private exSprite alarm;

	[SerializeField]
	private exSprite coinIcon;

	private exSpriteFont textSprite;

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
		if (PlayGameServices.isSignedIn())
		{
			// When signed in, it shows the leaderboard for the preloaded location; otherwise it
			// asks the plugin to sign in, passing true.
			ElsarexAndroidPlugin.Instance.ShowLeaderboard(LocationManager.GetPreloadedLocation());
		}
		else
		{
			ElsarexAndroidPlugin.Instance.SignInGPG(true);
		}
	}

	public override void Out()
	{
		base.transform.localScale = Vector3.one;
	}

	private void Update()
	{
		if (!TextSprite.enabled)
		{
			return;
		}
		// This button never shows the alarm sprite.
		if (alarm.enabled)
		{
			alarm.enabled = false;
		}
		bool flag = PlayGameServices.isSignedIn();
		bool firstLoginInGoogle = Client.Instance.FirstLoginInGoogle;
		if (check.enabled != flag)
		{
			check.enabled = flag;
		}
		string text = flag
            ? "Global scores" 
            : (firstLoginInGoogle 
                ? "Get 500   " 
                : "Sign in");
		// On a text change, check.enabled is set again from a fresh sign-in query.
		if (TextSprite.text != text)
		{
			check.enabled = PlayGameServices.isSignedIn();
			TextSprite.text = text;
			TextSprite.ForceUpdateMesh(TextSprite.GetComponent<MeshFilter>().sharedMesh);
		}
		if (coinIcon.enabled != (!flag && firstLoginInGoogle))
		{
			coinIcon.enabled = !flag && firstLoginInGoogle;
		}
	}

	/// <summary>
	/// Awake replaces the inherited icon with the "google_big" sprite from the same atlas.
	/// </summary>
	private void Awake()
	{
		icon = GetComponent<exSprite>();
		icon.SetSprite(icon.atlas, icon.atlas.GetIndexByName("google_big"), false);
	}
}
