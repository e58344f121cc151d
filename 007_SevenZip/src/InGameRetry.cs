/*
 * Provides the pause menu's retry button, a singleton whose sprite and first child's plate are
 * shown, slid in and hidden together. Click records the run end for analytics and achievements,
 * then restarts the level either at once or after an ad banner popup closes, when one can be shown
 * now.
 */
using UnityEngine;

public class InGameRetry : BoxButton
{
    private const string FIRST_SPRITE_NAME = "gameover_retry";
    private const string SECOND_SPRITE_NAME = "gameover_retry_pushed";
    private static InGameRetry instance;
    private exSprite sprite;
    private exSprite plate;
    private Interpolator inter;
    private Vector3 normalPos;


    public static InGameRetry GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;

        sprite = GetComponent<exSprite>();
        // The plate comes from the first child, so the button needs at least one child with an
        // exSprite.
        plate = transform.GetChild(0).GetComponent<exSprite>();
        inter = GetComponent<Interpolator>();
        normalPos = this.transform.localPosition;
        // Starts hidden. Hide checks the listener for null, so it works before the listener
        // exists.
        Hide();
    }


    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);
        sprite.enabled = true;
        plate.enabled = true;
        inter.SetTo(normalPos);
        // Starts 10 units below normalPos and animates up to it.
        this.transform.localPosition = normalPos - new Vector3(0, 10, 0);
        inter.SetFrom(this.transform.localPosition);
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
    }

    public void Hide()
    {
		BoxButtonListener buttonListener = BoxButtonListener.GetInstance();
		if(buttonListener != null){
			buttonListener.RemoveButton(this);
		}
			this.sprite.enabled = false;
            this.plate.enabled = false;
    }

    /// <summary>
    /// Shows the pushed sprite and a 10% enlargement until Out runs.
    /// </summary>
    public override void Down()
    {
        sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME), false);
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        this.transform.localScale = Vector3.one * 1.1f;

    }

    public override void Click()
    {
        // The run end is recorded before any ad, so it counts even if the restart is delayed.
        AnaliticsListener.Instance.RunEnd(RunEndType.Retry);
        AchievementsListener.Instance.RefreshAtEnd();
        this.Out();
        var canShow = Ads.AdCacheController.CanShowAdBannerNow;
        if (canShow){
            // When a banner can show, the restart waits for the popup's callback.
            Ads.AdCacheController.Instance.ShowBannerPopup((() => ReplayInvoke()), -5f);
        }
        else {
            ReplayInvoke();
        }
    }

    /// <summary>
    /// HideMenu shows the pause button again, so hiding that button must come after it and before
    /// the restart.
    /// </summary>
    void ReplayInvoke() {
        InGamePauseMenu.GetInstance ().HideMenu ();
        InGamePauseButton.GetInstance ().Hide ();
        LevelController.Instance.RestartLevel();
    }

    public override void Out()
    {
        sprite.SetSprite(this.sprite.atlas, this.sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME), false);
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        this.transform.localScale = Vector3.one;
    }

    public AnimationCurve Curve
    {
        set { inter.Curve = value; }
        get { return inter.Curve; }
    }
}
