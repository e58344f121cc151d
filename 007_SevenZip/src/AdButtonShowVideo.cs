/*
 * Plays a rewarded video ad for coins, through a button that shows only while the result screen
 * displays the leaderboard or missions panel and an ad is available. Update uses the mesh
 * renderer's enabled flag as the button's shown state, and keeps the button registered with
 * BoxButtonListener only while it is shown. Click subscribes OnAdvertiseDone and plays the ad.
 * That handler unsubscribes itself, adds 250 coins and shows a popup.
 */
using UnityEngine;



public class AdButtonShowVideo : BoxButton
{
    MeshRenderer meshRenderer;
    float showTimer;

    public override void Click()
    {
        // The enabled flag is the visibility state kept by Update, so clicks on the hidden button
        // are ignored.
        if (meshRenderer == null || !meshRenderer.enabled) return;

        if (ElsarexAndroidPlugin.Instance.IsAdvertiseAvailable())
        {
            // Removing before adding leaves a single subscription however many times the button is
            // clicked, so one finished ad grants the reward once.
            ElsarexAndroidPlugin.Instance.OnAdSuccess -= OnAdvertiseDone;
            ElsarexAndroidPlugin.Instance.OnAdSuccess += OnAdvertiseDone;
            ElsarexAndroidPlugin.Instance.PlayAdvertise();
        }
        else
        {
            Debug.Log("Click on AdButtonShowVideo but no ad available");
        }
    }

    void OnAdvertiseDone()
    {
        // Unsubscribing here means the reward is tied to the Click that started this ad.
        ElsarexAndroidPlugin.Instance.OnAdSuccess -= OnAdvertiseDone;

        int addCoins = 250;
        GameInfo.TotalCoin += addCoins;
        // The coin total is updated even when no marketplace exists; only its display refresh is
        // skipped.
        if (MarketPlace.Instance != null)
        {
            MarketPlace.Instance.SetCoin(GameInfo.GetTotalCoin(), false, false, 1f);
        }

        PopupPaperSoftSimple.BuildSimpleWithTitle("Congratulations!", string.Format("+ {0} coins!", addCoins), PopupButtonTamplate.Sweet, null);
    }

    public override void Down()
    {

    }

    public override void Out()
    {

    }

    void Awake()
    {
        meshRenderer = GetComponent<MeshRenderer>();
    }

    protected override void Start()
    {
        base.Start();
    }

    void OnDestroy()
    {
        // Deregisters so the listener does not keep a destroyed button.
        BoxButtonListener.GetInstance().RemoveButton(this);
    }

    void Update()
    {
        if (meshRenderer != null)
        {
            bool panelOpen = RSManager.CurState == ResultScreenState.ShowLeaderBoard ||
                             RSManager.CurState == ResultScreenState.ShowMissions;

            if (!ElsarexAndroidPlugin.Instance.IsAdvertiseAvailable()) 
            {
                panelOpen = false;
            }
            

            if (panelOpen){
                // Accumulates the fixed step per frame rather than real elapsed time, so with a
                // fixed step of 0.02 the button appears after about 76 frames (sum above 1.5).
                showTimer += Time.fixedDeltaTime;
                if (showTimer > 1.5f){
                    // Registers only on the hidden-to-shown transition; removing first prevents a
                    // duplicate entry.
                    if (!meshRenderer.enabled){
                        BoxButtonListener.GetInstance().RemoveButton(this);
                        BoxButtonListener.GetInstance().AddButton(this, 1);
                    }
                    meshRenderer.enabled = true;
                }
            }
            else {
                // Resetting the timer makes every reopening of a panel wait the full delay again.
                showTimer = 0;
                if (meshRenderer.enabled){
                    BoxButtonListener.GetInstance().RemoveButton(this);
                }
                meshRenderer.enabled = false;
            }
        }
    }
}
