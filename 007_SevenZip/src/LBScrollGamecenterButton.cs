/*
 * Leaderboard scroll button tied to Play Games Services sign-in. When signed in, a click shows the
 * leaderboard for the preloaded location; otherwise it starts sign-in through
 * ElsarexAndroidPlugin. Awake swaps the icon to the normal sprite and scales it by 1.59375. Update
 * then refreshes the label, check mark and coin icon each frame from the sign-in state, and keeps
 * the alarm sprite off.
 */
using UnityEngine;

public class LBScrollGamecenterButton : LBButton
{
    #region Properties

    [SerializeField] exSprite check;

    [SerializeField] exSprite coinIcon;

    [SerializeField] exSprite alarm;

    protected exSpriteFont text;

    #endregion

    #region Methods

    public override void Show()
    {

    }

    public override void Click()
    {
        // Resets the scale first, because a click ends the press that Down started.
        Out();
		
		if (PlayGameServices.isSignedIn())
		{
			ElsarexAndroidPlugin.Instance.ShowLeaderboard(LocationManager.GetPreloadedLocation());
		}
        else
		{
			ElsarexAndroidPlugin.Instance.SignInGPG(true);
		}
	}

    public override void Down()
    {
        transform.localScale = Vector3.one * 1.1f;
    }

    public override void Out()
    {
        transform.localScale = Vector3.one;
    }

    #endregion

    #region MonoBehaviour functions

    protected readonly string PUSHED_SPRITE = "google_plus_pushed";
    protected readonly string NORMAL_SPRITE = "google_plus";

    void Awake()
    {
        text = GetComponentInChildren<exSpriteFont>();
        // Looks up the sprite index by name in the icon's current atlas, then rebuilds the mesh so
        // the new sprite shows at once.
        icon.SetSprite(icon.atlas, icon.atlas.GetIndexByName(NORMAL_SPRITE), false);
        icon.ForceUpdateMesh(icon.GetComponent<MeshFilter>().sharedMesh);
        icon.scale = icon.scale*1.59375f;
    }

    void Update()
    {
        if (!text.enabled)
            return;

        // The alarm sprite is forced off on every frame while the label is enabled.
        if (alarm.enabled)
            alarm.enabled = false;

        bool enabled = PlayGameServices.isSignedIn();
        bool firstLogin = Client.Instance.FirstLoginInGoogle;

        if (check.enabled != enabled)
            check.enabled = enabled;

        // Signed in gives the global scores text. Otherwise a first Google login shows the coin
        // offer, and any other case shows the sign-in prompt.
        string str = enabled ? "Global scores" : (firstLogin ? "Get 500" : "Sign in");

        // The text mesh is rebuilt only when the label string changes.
        if(text.text != str)
        {
            check.enabled = PlayGameServices.isSignedIn();

            text.text = str;
            text.ForceUpdateMesh(text.GetComponent<MeshFilter>().sharedMesh);
        }

        if (coinIcon.enabled != (!enabled && firstLogin))
            coinIcon.enabled = (!enabled && firstLogin);

    }
    #endregion
}
