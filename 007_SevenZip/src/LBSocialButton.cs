/*
 * Leaderboard prompt button that asks the player to connect Facebook or Google Play Games, or,
 * once connected, opens the leaderboard or sends a Facebook invite. Awake stores the button in a
 * static slot for its type so GetButton can find it. Show parents it under a given row, enables
 * its sprites and registers it with BoxButtonListener; Hide reverses this and returns it under the
 * leaderboard manager. For Facebook, Update matches the caption, reward marker and extra sprite to
 * the login state each frame.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LBSocialButton : BoxButton {
	[SerializeField]
	private LeaderboardSocialButtonType type;

	[SerializeField]
	private Transform rewardParent;

	[SerializeField]
	private exSprite icon;

	[SerializeField]
	private exSpriteFont text, textDown;

	[SerializeField]
	private exSprite perseus;

	private exSpriteBase[] sprites;
	private Transform selfTransform;

	/// <summary>
	/// Last button of each type to run Awake; GetButton returns null before that and for any other
	/// type.
	/// </summary>
	private static LBSocialButton fbInstance, gcInstance;

	private Transform SelfTransform {
		get {
			if (selfTransform == null) {
				selfTransform = transform;
			}

			return selfTransform;
		}
	}

	private void Awake () {
		sprites = (exSpriteBase[])GetComponentsInChildren<exSpriteBase>();

		if (type == LeaderboardSocialButtonType.GC) {
			// The Google button swaps in the big Google icon at startup and refreshes its mesh.
			icon.SetSprite(icon.atlas, icon.atlas.GetIndexByName("google_big"), false);
			icon.ForceUpdateMesh(icon.GetComponent<MeshFilter>().sharedMesh);
		}

        switch (type) {
            case LeaderboardSocialButtonType.Facebook :
            {
                fbInstance = this;
            }
            break;
            
            case LeaderboardSocialButtonType.GC :
            {
                gcInstance = this;
				text.text = "Please connect to Google Plus to see";
            }
            break;
        }
	}

	public static LBSocialButton GetButton(LeaderboardSocialButtonType type) {
		switch (type) {
		case LeaderboardSocialButtonType.Facebook :
			return fbInstance;
		case LeaderboardSocialButtonType.GC :
			return gcInstance;
		}

		return null;
	}

	public void Show(Transform parentTransform) {
		foreach (exSpriteBase sprite in sprites) {
			sprite.enabled = true;
		}

        switch (type) {
            case LeaderboardSocialButtonType.Facebook:
			{
				// The reward marker is shown only while the first-login reward flag for that
				// service is set.
				rewardParent.gameObject.SetActiveRecursively(Client.Instance.FirstLoginInFacebook);
				// Applies the Facebook caption state at once instead of on the next frame.
				Update();
            }
			break;
            case LeaderboardSocialButtonType.GC :
			{
				rewardParent.gameObject.SetActiveRecursively(Client.Instance.FirstLoginInGoogle);

                perseus.enabled = false;
            }
			break;
        }

		BoxButtonListener.GetInstance().AddButton(this, 4);

		SelfTransform.parent = parentTransform;
		SelfTransform.localPosition = Vector3.zero;
	}

	public void Hide() {
		foreach (exSpriteBase sprite in sprites) {
			sprite.enabled = false;
		}

		BoxButtonListener.GetInstance().RemoveButton(this);
		SelfTransform.parent = LeaderboardManager.Instance.SelfTransform;
	}

	/// <summary>
	/// Pressed look: slightly enlarged and moved forward on z; Out restores scale and position.
	/// </summary>
	public override void Down () {
		SelfTransform.localScale = new Vector3(1.1f, 1.1f, 1);
		SelfTransform.localPosition = new Vector3(0, 0, -0.71f);
	}

	public override void Click () {
		Out();

        switch (type) {
            case LeaderboardSocialButtonType.GC :
            {
                        // Signed in: open the leaderboard for the preloaded location through the
                        // Android plugin; otherwise start sign-in.
                        if (PlayGameServices.isSignedIn()) {
                            ElsarexAndroidPlugin.Instance.ShowLeaderboard(LocationManager.GetPreloadedLocation());
                        }
                        else
                        {
                            ElsarexAndroidPlugin.Instance.SignInGPG(true);

                        }
            }
            break;
            case LeaderboardSocialButtonType.Facebook :
            {
                // Logged out or disabled: enable the Facebook listener and initialise it; when
                // both hold, send an invite.
                if (!FacebookListener.IsLoggedIn || !FacebookListener.Enabled) {
                    FacebookListener.Enabled = true;
                    FacebookListener.Init();    
                } else {
                    FacebookListener.PostInvite();
                }
            }
			break;
        }		
	}

	public override void Out () {
		SelfTransform.localScale = Vector3.one;
		SelfTransform.localPosition = Vector3.zero;
	}

	private void Update() {
		// Only the Facebook button updates, and only while its caption is visible.
		if ((int)type == (int)LeaderboardSocialButtonType.Facebook && text.enabled) {
			bool loggedIn = FacebookListener.IsLoggedIn && FacebookListener.Enabled;
			string newText = loggedIn ? "Get your friends to kick Hermes!" : "Please connect to Facebook to see ";

			if (textDown.enabled == loggedIn) {
				textDown.enabled = !loggedIn;
			}

			// Scale and position change only together with the text, so they are not rewritten
			// every frame.
			if (text.text != newText) {
				text.text = newText;
				text.scale = loggedIn ? new Vector2(0.006f, 0.006f) : new Vector2(0.0055f, 0.0055f);

				Vector3 pos = new Vector3(-3.565911f, loggedIn ? 0 : 0.3000002f, -0.0001f);

				text.transform.localPosition = pos;
			}

			// Logged in hides the reward marker and shows the extra sprite; logged out makes the
			// marker follow the first-login flag and hides the sprite.
			if (loggedIn) {
				if (rewardParent.gameObject.active) {
					rewardParent.gameObject.SetActiveRecursively(false);
				}

				if (!perseus.enabled) {
					perseus.enabled = true;
				}
			} else {
				if (rewardParent.gameObject.active != Client.Instance.FirstLoginInFacebook) {
					rewardParent.gameObject.SetActiveRecursively(Client.Instance.FirstLoginInFacebook);
				}

				if (perseus.enabled) {
					perseus.enabled = false;
				}
			}
		}
	}
}
