/*
 * Runs a 3D market menu built around a merchant model (mGermes), whose animation events call back
 * into AnimEvent and AnimCycleEvent. The Showed setter starts the whole-market show or hide clip,
 * and the Page setter starts a page change. The visible page (pageOpened, pageActive, cells, info
 * panels, category text, scroll) changes only when the itemHide event fires; targetPage holds the
 * requested page until then. canChangeShowed blocks Showed changes and category and back taps from
 * a Showed change until inEnd or outEnd. Discount and sale-badge state is static, read lazily from
 * PlayerPrefsWrapper, and combined each frame with a helmet discount flag that Update sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Elsarex.Statistics;
using System;

/// <summary>
/// Base /Modal 3d menu MONOBEHAVIOUR Class
/// </summary>
public class MarketVisualModel : MonoBehaviour, IAnimEventListener
{
#region Animator Clips
    //Animator Clips
    //
    private const string ANIM_NAME_GERMES_OPEN = "open";
    /// <summary>
    /// Clip names played on mGermes. Open and close swap one page for another, while in and out
    /// show or hide the whole market; Awake attaches the inEnd and outEnd events to the in and out
    /// clips.
    /// </summary>
    private const string ANIM_NAME_GERMES_CLOSE = "close";
    private const string ANIM_NAME_GERMES_SHOW = "in";
    private const string ANIM_NAME_GERMES_HIDE = "out";
    
    // Events
    private const string ANIM_EVENT_GERMES_ITEM_HIDE = "itemHide";
    /// <summary>
    /// Awake registers itemHide on the close clip and itemShow on the open clip; AnimEvent handles
    /// both and is also called directly with these names.
    /// </summary>
    private const string ANIM_EVENT_GERMES_ITEM_SHOW = "itemShow";

    // deActive/Active states
    private const string ANIM_NAME_CATEGORY_DEACTIVE = "off";
    /// <summary>
    /// The Page setter plays "on" on the category button of the target page and "off" on the other
    /// two.
    /// </summary>
    private const string ANIM_NAME_CATEGORY_ACTIVE = "on";

    // Buttons
    private const string ANIM_NAME_BUTTON_SHOW = "show";
    /// <summary>
    /// Restore button: click is registered as a cycle event, and when it finishes AnimCycleEvent
    /// plays tap. Back button: tap on press, show in Start and on inEnd, click on outEnd.
    /// </summary>
    private const string ANIM_NAME_BUTTON_TAP = "tap";
    private const string ANIM_NAME_BUTTON_CLICK = "click";
    
    #region CategoryButtonsAnimation
    //Category buttons animation 
    //

    /// <summary>
    /// Referens to merchant animation object 
    /// </summary>
    [SerializeField]
    ModelSheme mGermes = null;

    /// <summary>
    /// Referens to merchant head animation object 
    /// </summary>
    [SerializeField]
    ModelSheme mGermesHead = null;

    /// <summary>
    /// Referens to heart button animation object 
    /// </summary>
    [SerializeField]
    ModelSheme mcHeart = null;

    /// <summary>
    /// Referens to helmet button animation object 
    /// </summary>
    [SerializeField]
    ModelSheme mcHelmet = null;

    /// <summary>
    /// Gold category button. Its first named object carries the gold badge, and Awake adds a "gold
    /// button center" child used for hit tests.
    /// </summary>
    [SerializeField]
    ModelSheme mcGold = null;

    /// <summary>
    /// Template passed to MarketGUI_Badge.CreateBadge for the three category badges.
    /// </summary>
    [SerializeField]
    ModelSheme mcBadge = null;

    /// <summary>
    /// Cached in Awake; itemShow places the button's MarketItemAnimation weight 3 units below this
    /// position.
    /// </summary>
    Transform mcHeartTransform = null;
    private float mcHeartCurrentAngle = 0;
    private float mcHeartTargetAngle = 0;
    private float mcHeartAnglularVelocity = 0;

    Transform mcHelmetTransform = null;
    private float mcHelmetCurrentAngle = 0;
    private float mcHelmetTargetAngle = 0;
    private float mcHelmetAnglularVelocity = 0;

    Transform mcGoldTransform = null;
    private float mcGoldCurrentAngle = 0;
    private float mcGoldTargetAngle = 0;
    private float mcGoldAnglularVelocity = 0;
    #endregion


    #region PrefabsItemsOnScrole
    //PrefabsItemsOnScrole
    //

    /// <summary>
    /// Referens to scroll items background  shine object 
    /// </summary>
    [SerializeField]
    ModelSheme mItemShine = null;

    /// <summary>
    /// Referens to scroll items darkbackground object 
    /// </summary>
    [SerializeField]
    ModelSheme mItemBoard = null;

    /// <summary>
    /// Referens to scroll items text red object 
    /// </summary>
    [SerializeField]
    ModelSheme mItemBoardTextRed = null;

    /// <summary>
    /// Referens to scroll items text green object 
    /// </summary>
    [SerializeField]
    ModelSheme mItemBoardTextGreen = null;

    /// <summary>
    /// Referens to scroll items hands equiped icon object 
    /// </summary>
    [SerializeField]
    Transform mItemBoardHandsEquipped = null;

    /// <summary>
    /// Referens to item info panel prefab 
    /// </summary>
    [SerializeField]
    Transform marketUI_info_prefab = null;

    /// <summary>
    /// Referens to gold pack info panel prefab 
    /// </summary>
    [SerializeField]
    MarketGUI_GoldPackInfo marketUI_goldPack_info_prefab = null;

    /// <summary>
    /// Prefab Referens to scroll items SuperHelmee icon object 
    /// </summary>
    [SerializeField]
    Transform super_helmet_prefab = null;

    /// <summary>
    /// Referens to scroll items kred icon object 
    /// </summary>
    [SerializeField]
    Transform kreds_icon_prefab = null;

    /// <summary>
    /// Referens to scroll items HelmetEffect presav prefab object 
    /// </summary>
    [SerializeField]
    EffectItem helmetEffectPrefab = null;

    /// <summary>
    /// Referens to button back object 
    /// </summary>
    [SerializeField]
    ModelSheme mButtonBack = null;

    /// <summary>
    /// Referens to button restore object 
    /// </summary>
    [SerializeField]
    ModelSheme mButtonRestore = null;

    /// <summary>
    /// Referens to button hand object 
    /// </summary>
    [SerializeField]
    ModelSheme mButtonHand = null;
    MarketCell[] itemCells = null;   

    public ModelSheme BadgeModel
    {
        get
        {
            return mcBadge;
        }
    }

    public ModelSheme PrefabBoard
    {
        get
        {
            return mItemBoard;
        }
    }
    public ModelSheme PrefabShine
    {
        get
        {
            return mItemShine;
        }
    }

    public ModelSheme PrefabTextGreen
    {
        get
        {
            return mItemBoardTextGreen;
        }
    }

    public ModelSheme PrefabTextRed
    {
        get
        {
            return mItemBoardTextRed;
        }
    }

    public ModelSheme ButtonHand
    {
        get
        {
            return mButtonHand;
        }
    }


    /// <summary>
    /// The two scroll column anchors created in Awake, passed to the scroll and attached to mGermes
    /// with indices 5 and 6.
    /// </summary>
    public Transform[] Coloumns
    {
        get
        {
            return pntColumns;
        }
    }
    #endregion
    #endregion

    private static MarketVisualModel instance;
    public static MarketVisualModel Instance
    {
        get
        {
            // Lazy lookup that is cached after the first non-null result. FindObjectOfType returns
            // null when no instance exists, so the search repeats on each access until one is
            // found.
            if (instance == null)
            {
                instance = (MarketVisualModel)FindObjectOfType(typeof(MarketVisualModel));
            }
            return instance;
        }
    }

    #region FontHundreling
    //FontHundreling
    //

    /// <summary>
    /// Reference on market main menu font
    /// </summary>
    [SerializeField]
    Font marketFont = null;

    /// <summary>
    /// Reference on Item Info font material
    /// </summary>
    [SerializeField]
    Material marketFontMaterial = null;

    MarketUI_ItemInfo itemInfo;
    /// <summary>
    /// Instantiated from marketUI_goldPack_info_prefab in Initialize and shown only on the gold
    /// page.
    /// </summary>
    MarketGUI_GoldPackInfo goldPackInfo;

    public Font MarketFont
    {
        get
        {
            return marketFont;
        }
    }
    
    public Material MarketFontMaterial
    {
        get
        {
            return marketFontMaterial;
        }
    }

    /// <summary>
    /// Reads the static MarketUI_ItemInfo.Instance rather than the itemInfo field set in
    /// Initialize.
    /// </summary>
    public MarketUI_ItemInfo ItemInfo
    {
        get
        {
            return MarketUI_ItemInfo.Instance;
        }
    }

    public MarketGUI_GoldPackInfo GoldPackInfo
    {
        get
        {
            return goldPackInfo;
        }
    }
#endregion

    public Transform SuperHelmetPrefab
    {
        get
        {
            return super_helmet_prefab;
        }
    }

    public EffectItem HelmetEffectPrefab
    {
        get
        {
            return helmetEffectPrefab;
        }
    }

    public Transform Kreds_icon_prefab
    {
        get
        {
            return kreds_icon_prefab;
        }
    }

    public Transform HandsEquippedPrefab
    {
        get
        {
            return mItemBoardHandsEquipped;
        }
    }

    [SerializeField]
    FM2_IconsController iconsUpgrade;

    [SerializeField]
    FM2_IconsController iconsGold;  

    public FM2_IconsController IconsUpgrade
    {
        get
        {
            return iconsUpgrade;
        }
    }

    public FM2_IconsController IconsGold
    {
        get
        {
            return iconsGold;
        }
    }

    [SerializeField]
    Transform badgeIcon_New;

    [SerializeField]
    Transform badgeIcon_Bonus25;

    [SerializeField]
    Transform badgeIcon_Sale;

    public Transform BadgeIconNewPrefab
    {
        get
        {
            return badgeIcon_New;
        }
    }

    public Transform BadgeIconBonus25Prefab
    {
        get
        {
            return badgeIcon_Bonus25;
        }
    }

    public Transform BadgeIconSalePrefab
    {
        get
        {
            return badgeIcon_Sale;
        }
    }

    #region Pages
    //Pages
    //

    /// <summary>
    /// Type of sell market pages.
    /// </summary>
    public enum PageOpened
    {
        /// <summary>
        /// NONE means no page is shown. In the itemHide handler HEART selects pageUpgrades, HELMET
        /// selects pageHelmets and GOLD selects pageGold.
        /// </summary>
        NONE = 0,
        HEART,
        HELMET,
        GOLD,
    }
    
    /// <summary>
    /// Page requested through the Page setter; itemHide copies it into pageOpened.
    /// </summary>
    PageOpened targetPage = PageOpened.NONE;

    /// <summary>
    /// Starts as GOLD, so the Page = NONE call in Start counts as a close; Start then forces this
    /// to NONE.
    /// </summary>
    PageOpened pageOpened = PageOpened.GOLD;

    ResultScreenState rss;

    public PageOpened Page
    {
        get
        {
            return pageOpened;
        }
        set
        {
            // Re-selecting the current page does nothing, so no animation restarts.
            if (pageOpened == value)
            {
                return;
            }
            // pageOpened stays unchanged here. The swap happens later in the itemHide handler,
            // which reads targetPage.
            targetPage = value;

            // Special case
            bool fromNotOpenedToOpened = pageOpened == PageOpened.NONE && targetPage != PageOpened.NONE;
            // These flags separate opening or closing the whole market from a page-to-page switch.
            // HEART to GOLD gives both false, NONE to HEART sets the first, and HEART to NONE sets
            // the second.
            bool fromOpenedToNotOpened = pageOpened != PageOpened.NONE && targetPage == PageOpened.NONE;
            
            canChangeItemsRotation = false;
            
            if (pageOpened != PageOpened.NONE)
            {
                // A page-to-page switch plays close; its itemHide event swaps pages, and the
                // handler then plays open.
                if (!fromOpenedToNotOpened && !fromNotOpenedToOpened )
                {
                    mGermes.Play(ANIM_NAME_GERMES_CLOSE);
                }
                else
                {
                    // Going to NONE plays the out clip, whose outEnd closes the market; RSMain is
                    // made visible again after 0.1 s if the object is still active.
                    mGermes.Play(ANIM_NAME_GERMES_HIDE);
                    if (gameObject.active) StartCoroutine(ResultScreenVisibilityWithDelay(0.1f, true));
                }
            }
            else
            {
                // With no page open there is no close clip to raise itemHide, so the handler runs
                // now. For NONE to HEART it sets pageOpened to HEART and pageActive to
                // pageUpgrades without playing open.
                AnimEvent(ANIM_EVENT_GERMES_ITEM_HIDE, null);
            }

            // The category buttons switch to the target page at once, before any swap animation
            // ends.
            mcHeart.Play(targetPage == PageOpened.HEART ? ANIM_NAME_CATEGORY_ACTIVE : ANIM_NAME_CATEGORY_DEACTIVE);
            mcHelmet.Play(targetPage == PageOpened.HELMET ? ANIM_NAME_CATEGORY_ACTIVE : ANIM_NAME_CATEGORY_DEACTIVE);
            mcGold.Play(targetPage == PageOpened.GOLD ? ANIM_NAME_CATEGORY_ACTIVE : ANIM_NAME_CATEGORY_DEACTIVE);
        }
    }

    /// <summary>
    /// After the delay, sets RSMain.Active only if this object still exists and is active.
    /// </summary>
    IEnumerator ResultScreenVisibilityWithDelay(float delay, bool visible)
    {
        yield return new WaitForSeconds(delay);
        if ((gameObject != null)&&(gameObject.active))RSMain.Active = visible;
    }

    /// <summary>
    /// Refreshes the price of every cell on the visible page; does nothing before Initialize
    /// creates the pages.
    /// </summary>
    public void UpdateActivePage()
    {
        if (pageActive != null)
        {
            foreach (MarketCell cell in pageActive.Cells)
            {
                cell.UpdatePrice();
            }
        }
    }

    public MarketGUI_Page ActivePage
    {
        get
        {
            return pageActive;
        }
    }

    /// <summary>
    /// Forces every page that exists to recompute its cell states.
    /// </summary>
    public void UpdateAllPagesPrices()
    {
        if (pageGold != null)
        {
            pageGold.ForceUpdateStates();
        }
        if (pageHelmets != null)
        {
            pageHelmets.ForceUpdateStates();
        }
        if (pageUpgrades != null)
        {
            pageUpgrades.ForceUpdateStates();
        }
    }
    #endregion

    /// <summary>
    /// Cleared by each Showed change and set again by inEnd or outEnd. While it is false, Showed
    /// changes are ignored and only the restore button takes taps.
    /// </summary>
    bool canChangeShowed = true;
    public bool CanChangeShowed
    {
        get
        {
            return canChangeShowed;
        }
    }

    bool showed = false;
    public bool Showed
    {
        get
        {
            return showed;
        }
        set
        {
            // Changes requested during a show or hide animation are dropped, not queued.
            if (!canChangeShowed)
            {
                return;
            }
            
            showed = value;
            
            // Special case for game result on market hide
            if ((RSGameResult.Instance != null)&&(RSGameResult.Instance.Showed))
            {
                RSGameResult.Instance.Hide(true);
            }

            // Runs on both show and hide. During Awake's call it returns early because the pages
            // do not exist yet.
            UpdateBadges();

            // In level 0, opening the market closes the leaderboard if it is up.
            if (showed && Application.loadedLevel == 0
                                                            &&  LeaderboardManager.Instance.Showed)
            {
                LeaderboardManager.Instance.Hide();
            }

            if (MainMenuToner.Instane != null)
            {
                // The toner follows the market's visibility, and the box button listener is
                // disabled while the market is shown.
                MainMenuToner.Instane.Enabled = showed;
            }

            if (BoxButtonListener.GetInstance() != null)
            {
                BoxButtonListener.GetInstance().enabled = !showed;
            }

            // Awake's Showed = false call also clears this; it stays false until an inEnd or
            // outEnd event reaches AnimEvent.
            canChangeShowed = false;

            if (showed)
            {
                // Each opening advances the sale badge counter; see IncSaleBadges.
                IncSaleBadges();

                // Without the main discount, every named object of the merchant head is
                // deactivated.
                if (!IsDiscont)
                {
                    foreach (Transform nO in mGermesHead.GetNamedObjects())
                    {
                        nO.gameObject.active = false;
                    }
                }

                // Moves the market back from the parked position Initialize set 20 units higher.
                selfTransform.position = startPosition;
                // Marks a possible rate-me prompt; the next itemShow starts it only if something
                // has been bought.
                needToAskToRateMe = true;
                // A stored value of -2 arms the congratulations popup. LateUpdate writes -100
                // after showing it, so it appears once for each -2 written.
                if(PlayerPrefsWrapper.GetInt("ndshwfc", -1) == -2)
                {
                    needToShowCongratulations = true;
                }
                // Outside a level (no MainThread) the in clip starts at once; in a level it starts
                // after 0.2 s, and only if the object is active.
                if(MainThread.GetInstance() == null)
                    mGermes.Play(ANIM_NAME_GERMES_SHOW);
                else {
                    if (gameObject.active)
                        StartCoroutine(MarketVisibilityWithDelay(0.2f, true));
                }
                // Sends the death-shop analytics event once while FlurryManager.DeathShop is set,
                // when the survival state is Death and the result screen is not the death screen,
                // then clears the flag.
                if ((FlurryManager.DeathShop) && (MainThread.GetInstance() != null) && (MainThread.GetInstance().SurvivalGameState == MainThread.SurvivalGameStates.Death) && (RSManager.CurState != RSState.DeathScreen))
                {
                    Flurry.Send("users_shop_lose", null);
                    FlurryManager.DeathShop = false;
                }
            }
            else
            {
                // The out clip plays only if a page is open; when pageOpened is already NONE, the
                // hide happens without an animation.
                if (pageOpened != PageOpened.NONE)
                {
                    mGermes.Play(ANIM_NAME_GERMES_HIDE);
                }
                // A game result shown before the market is brought back if it is marked
                // afterMarket.
                if ((RSGameResult.Instance != null)&&(RSGameResult.Instance.afterMarket))
                {
                    RSGameResult.Instance.Show();
                }
            }
        }
    }
    /// <summary>
    /// The first itemHide or itemShow after load clears this instead of playing a sound.
    /// </summary>
    bool firstSound = true;

    /// <summary>
    /// After the delay, plays the in or out clip if the model and the active object still exist.
    /// </summary>
    IEnumerator MarketVisibilityWithDelay(float delay, bool visible)
    {
        yield return new WaitForSeconds(delay);
        if ((mGermes != null) && (gameObject != null) && (gameObject.active))
        mGermes.Play(visible ? ANIM_NAME_GERMES_SHOW : ANIM_NAME_GERMES_HIDE);
    }

    /// <summary>
    /// The two Time fields count LateUpdate frames down to a popup; -1 means idle.
    /// </summary>
    bool needToAskToRateMe = false;
    int needToAskToRateMeTime = -1;
    bool needToShowCongratulations = false;
    int needToShowCongratulationsTime = -1;

    #region Discount
    //Discount

    static bool discontLoaded = false;
    /// <summary>
    /// Cache for the persisted main discount flag; discontLoaded tells whether it has been read.
    /// </summary>
    static bool isMainDiscont;

    /// <summary>
    /// Set every frame by Update from whether the pirate helmet is equipped.
    /// </summary>
    static bool isdiscontMultiplierHelmet;
    public static bool DiscontMultiplierHelmet 
    {
        get { return isdiscontMultiplierHelmet; }
        set { isdiscontMultiplierHelmet = value; }
    }

    /// <summary>
    /// General discount : 0.9f -> 10%, main
    /// </summary>
    static float discontMultiplier = 0.9f;
    /// <summary>
    /// 0.9 while the main discount is active, otherwise 1.
    /// </summary>
    static float DiscontMultiplier
    {
        get
        {
            return IsDiscont ? discontMultiplier : 1f;
        }
    }

    /// <summary>
    /// Additional discount : 0.2f -> 20% for sweet tamplier helmet, or 0f -> if helmet not getted or is not equipped
    /// </summary>
    static float discontMultiplierHelmet = 0.2f;
    /// <summary>
    /// 0.2 while the helmet discount flag is set, otherwise 0; it is subtracted from
    /// DiscontMultiplier.
    /// </summary>
    static float DiscontMultiplierHelmetF
    {
		get { return isdiscontMultiplierHelmet ? discontMultiplierHelmet : 0f; }
    }

    /// <summary>
    /// Get General discount flag
    /// </summary>
    public static bool IsDiscont
    {
        get
        {
            // The first read loads the flag from PlayerPrefsWrapper, and later reads use the
            // cache. The setter marks the cache loaded so the stored value is never re-read over
            // it.
            if (!discontLoaded)
            {
                discontLoaded = true;
                isMainDiscont = PlayerPrefsWrapper.GetInt("SH_MarketVisualModel_Discont", 0) == 1;
            }
            return isMainDiscont;
        }
        set
        {
            discontLoaded = true;
            // The assignment inside the expression updates the cache and persists 1 or 0 in one
            // step.
            PlayerPrefsWrapper.SetInt("SH_MarketVisualModel_Discont", (isMainDiscont = value) ? 1 : 0);
        }
    }

    /// <summary>
    /// A complex discount - any that operates
    /// </summary>
    static bool IsDiscontTotal
    {
        // True if either the main or the helmet discount applies; DiscontPrice returns prices
        // unchanged otherwise.
        get { return IsDiscont || isdiscontMultiplierHelmet; }
    }

    /// <summary>
    /// Discount to the final cost of goods - the products of discount and commodity penny
    /// </summary>
    public static int DiscontPersent
    {
        get
        {
            // Both discounts: (0.9 - 0.2) * 100 = 70, giving 30. Main only gives 10, helmet only
            // gives 20 (1 - 0.2), and none gives 0.
            return (100 - Mathf.RoundToInt((DiscontMultiplier - DiscontMultiplierHelmetF) * 100));
        }
    }

    /// <summary>
    /// Activation of general discount
    /// </summary>
    public static void ActivateDiscont()
    {
        // Resetting the counter to 0 turns sale badges on for the following openings; see
        // IncSaleBadges.
        IsDiscont = true;
        ShowSaleBadgesValue = 0;
    }

    /// <summary>
    /// Calculate the final price in store. Product of discount and commodity penny, rounded to the nearest integer
    /// </summary>
    /// <param name="price">price without discount</param>
    /// <returns>price with discount</returns>
    public static int DiscontPrice(int price)
    {
        // Price 150 becomes 105 with both discounts (x0.7), 135 with the main discount only and
        // 120 with the helmet only.
        return IsDiscontTotal ? Mathf.RoundToInt(price * (DiscontMultiplier - DiscontMultiplierHelmetF)) : price;
    }
    #endregion

    #region Discount badges
    //Discount badges

    static bool showSaleBadgesLoaded = false;

    /// <summary>
    /// Current number of views sales icons  particular goods
    /// </summary>
    static int showSaleBadgesValue = -1;
    /// <summary>
    /// -1 means sale badges are off; 0 to 3 counts openings since activation. The value loads
    /// lazily from PlayerPrefsWrapper, and the setter writes the cache and the stored value
    /// together.
    /// </summary>
    static int ShowSaleBadgesValue
    {
        get
        {
            if (!showSaleBadgesLoaded)
            {
                showSaleBadgesLoaded = true;
                showSaleBadgesValue = PlayerPrefsWrapper.GetInt("SH_MarketVisualModel_SaleBadges", -1);
            }
            return showSaleBadgesValue;
        }
        set
        {
            showSaleBadgesLoaded = true;
            PlayerPrefsWrapper.SetInt("SH_MarketVisualModel_SaleBadges", showSaleBadgesValue = value);
        }
    }

    /// <summary>
    /// Flag for cell with certain goods and discount to see whether you need to show the icon on this commodity offer
    /// </summary>
    public static bool NeedShowSaleBadges
    {
        get
        {
            // Sale badges show while the counter is running or the helmet discount is on, even
            // with the counter off.
            return ShowSaleBadgesValue > -1 || DiscontMultiplierHelmet;
        }
    }

    /// <summary>
    /// Increase the counter for the current visit on the shop in sale
    /// </summary>
    static void IncSaleBadges()
    {
        // Only a running counter advances. After ActivateDiscont sets 0, openings take it to 1, 2
        // and 3, and the fourth goes to 4 > 3 and resets it to -1, turning the badges off.
        int count = ShowSaleBadgesValue;
        if (count > -1)
        {
            count++;
            if (count > 3)
            {
                count = -1;
            }
            ShowSaleBadgesValue = count;
        }
    }
    #endregion

    [SerializeField]
    AnimationCurve shineCurve = null;

    [SerializeField]
    AnimationCurve progressBarCurve = null;
    public AnimationCurve ProgressBarCurve
    {
        get
        {
            return progressBarCurve;
        }
    }

    #region MarketPlace
    //MarketPlace

    public interface MarketPlaceBadge
    {
        /// <summary>
        /// UpdateBadges calls UpdateBadge only on badges whose NeedUpdate returns true, passing the
        /// total badge count over all three pages.
        /// </summary>
        bool NeedUpdate();

        void UpdateBadge(int count);
    }

    /// <summary>
    /// Filled by AddMarketPlace. Nothing removes entries, and a badge added twice is updated twice.
    /// </summary>
    List<MarketPlaceBadge> mpBadges = new List<MarketPlaceBadge>();

    public void AddMarketPlace(MarketPlaceBadge mp)
    {
        mpBadges.Add(mp);
    }

    public void UpdateBadges()
    {
        // Returns until the badges and pages exist, which covers the Showed = false call made in
        // Awake before Initialize.
        if ((badgeHelmets == null) || (pageHelmets == null)) return;

        int helmetBadges = pageHelmets.BadgeValue;
        int upgradeBadges = pageUpgrades.BadgeValue;
        int goldBadges = pageGold.BadgeValue;

        badgeHelmets.SetValue(helmetBadges);
        badgeUpgrades.SetValue(upgradeBadges);
        badgeGold.SetValue(goldBadges);

        // Example: 2 helmet, 0 upgrade and 1 gold badge give 3, which goes to every market place
        // badge that needs it and to MarketHandButton.
        int count = helmetBadges + upgradeBadges + goldBadges;

        foreach (MarketPlaceBadge mp in mpBadges)
        {
            if (mp.NeedUpdate())
            {
                mp.UpdateBadge(count);
            }
        }

        MarketHandButton.BadgeChanged(count);

        // The achievement check runs only while the upgrades page is the visible one.
        if (pageActive == pageUpgrades)
        {
            pageUpgrades.CheckForAchievement();
        }
    }
#endregion

    [SerializeField]
    Material shineMaterial = null;

    /// <summary>
    /// Copied from the serialized field in Awake so other code can read it without a reference to
    /// this instance.
    /// </summary>
    static public Material ShineMaterial;

    /// <summary>
    /// Hit-test centers: empty children added in Awake under each category button and the restore
    /// button, so taps follow the buttons as they animate.
    /// </summary>
    Transform selfTransform;
    Transform buttonHeart;
    Transform buttonHelmet;
    Transform buttonGold;
    Transform buttonRestore;

    /// <summary>
    /// Hit radii in the UI camera's world units, compared against the center distance in
    /// UpdateInput.
    /// </summary>
    [SerializeField]
    float buttonCategoryRadius = 0.11f;
    [SerializeField]
    float buttonRestoreRadius = 0.5f;

    #region ButtonBackOn3dScreen
    //Button back on 3d screen
    Bounds buttonBackBounds;
    Transform buttonBackTransform;
    Transform buttonBackArchTransform;
    Bounds buttonBackTransformBounds;
    Bounds buttonBackArchBounds;
    /// <summary>
    /// Stays true until PreInitButtonBack finds the arch; InitButtonBack retries while it is set.
    /// </summary>
    bool needToFindArch = true;

    private void PreInitButtonBack()
    {
        GameObject archGameObject = MarketPlace.ArchGameObject;
        // Without the arch object, no back button data is cached and needToFindArch stays true.
        if (archGameObject == null)
        {
            return;
        }

        // Mesh bounds are local to each mesh; InitButtonBack offsets them by the transforms' x
        // positions.
        buttonBackTransform = mButtonBack.GetNamedObjects()[0];
        buttonBackTransformBounds = buttonBackTransform.GetComponent<MeshFilter>().sharedMesh.bounds;
        buttonBackArchTransform = archGameObject.transform;
        buttonBackArchBounds = buttonBackArchTransform.GetComponent<MeshFilter>().sharedMesh.bounds;
        needToFindArch = false;
    }
    private void InitButtonBack()
    {       
        if (needToFindArch)
        {
            PreInitButtonBack();
        }

        float currentSignSuckX = buttonBackTransform.position.x;
        // The right edge of the back sign and the left edge of the arch set the horizontal span of
        // the back hit box.
        float rightSignSuckX = currentSignSuckX + buttonBackTransformBounds.center.x + buttonBackTransformBounds.size.x * 0.5f;
        float leftArchX = buttonBackArchTransform.position.x + buttonBackArchBounds.center.x - buttonBackArchBounds.size.x * 0.5f;
        
        Vector3 targetSize = new Vector3(rightSignSuckX - leftArchX, buttonBackTransformBounds.size.y, buttonBackTransformBounds.size.z);
        // The center is stored relative to the sign's x, because UpdateInput adds
        // buttonBackTransform.position back.
        Vector3 targetCenter = new Vector3((rightSignSuckX + leftArchX)*0.5f - currentSignSuckX, buttonBackTransformBounds.center.y, buttonBackTransformBounds.center.z);

        // Half the span is stored as the size, and UpdateInput compares center distances against
        // the size. With the sign edge at x = 2 and the arch edge at x = -4, the center is -1 and
        // size.x is 3, so taps between -4 and 2 hit.
        buttonBackBounds = new Bounds(targetCenter, targetSize * 0.5f);
    }
#endregion

    /// <summary>
    /// Recorded in Awake. Initialize parks the market 20 units above it, and showing the market
    /// moves it back.
    /// </summary>
    Vector3 startPosition;

    MarketGUI_Badge badgeHelmets;
    MarketGUI_Badge badgeUpgrades;
    MarketGUI_Badge badgeGold;
    MarketGUI_Badge badgeMarketPlace;

    List<GameObject> items;

    /// <summary>
    /// Scroll that holds the visible page's cells. Initialize sets it to two columns anchored at
    /// pntColumns, and it is enabled only while a page is shown.
    /// </summary>
    [SerializeField]
    MarketGUI_Scroll scroll;

    MarketGUI_Page_Helmets pageHelmets;
    MarketGUI_Page_Upgrade pageUpgrades;
    MarketGUI_Page_Gold pageGold;
    /// <summary>
    /// Points to the page whose cells are visible. Initialize sets it to pageGold, and itemHide
    /// moves it to the page chosen by targetPage; going to NONE leaves it on the previous page.
    /// </summary>
    MarketGUI_Page pageActive;

    /// <summary>
   /// Unity method Awake
   /// </summary>
    void Awake()
    {
        selfTransform = transform;
        startPosition = selfTransform.position;

        // Runs before Initialize, so badge updates are skipped. Because pageOpened starts as GOLD,
        // this also plays the hide clip.
        Showed = false;

        marketOpenTime = 1.0f;

        // Copies the serialized shine material into the static ShineMaterial.
        ShineMaterial = shineMaterial;

        //register animations
        mGermes.AddObjectToParent(mButtonBack.gameObject.transform, 0);
        // Each object is passed to mGermes with an index (back 0, heart 1, helmet 2, gold 3, head
        // 4, columns 5 and 6, restore 7). Named objects 8 and 9 are read later for the info panels
        // and category text.
        mGermes.AddObjectToParent(mButtonRestore.gameObject.transform, 7);

        mGermes.AddObjectToParent(mcHeart.gameObject.transform, 1);
        mGermes.AddObjectToParent(mcHelmet.gameObject.transform, 2);
        mGermes.AddObjectToParent(mcGold.gameObject.transform, 3);

        mGermes.AddObjectToParent(mGermesHead.gameObject.transform, 4);

        // Plain GameObjects that serve as scroll column anchors, shared with the scroll through
        // SetTransforms.
        pntColumns[0] = new GameObject("scrollLeft").transform;
        pntColumns[1] = new GameObject("scrollRight").transform;
        mGermes.AddObjectToParent(pntColumns[0], 5);
        mGermes.AddObjectToParent(pntColumns[1], 6);

        // Helmet badge on the helmet button, upgrade badge on the heart button and gold badge on
        // the gold button, each on the button's first named object.
        badgeHelmets = MarketGUI_Badge.CreateBadge(mcBadge, categoryTextFont, categoryTextMaterial, mcHelmet.GetNamedObjects()[0], Vector3.zero);
        badgeUpgrades = MarketGUI_Badge.CreateBadge(mcBadge, categoryTextFont, categoryTextMaterial, mcHeart.GetNamedObjects()[0], Vector3.zero);
        badgeGold = MarketGUI_Badge.CreateBadge(mcBadge, categoryTextFont, categoryTextMaterial, mcGold.GetNamedObjects()[0], Vector3.zero);

        badgeHelmets.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        badgeUpgrades.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        badgeGold.transform.localScale = new Vector3(0.8f, 0.8f, 1f);

        mcHeartTransform = mcHeart.transform;
        mcHelmetTransform = mcHelmet.transform;
        mcGoldTransform = mcGold.transform;

        // These local offsets place the tap center away from each button's origin; the restore
        // center sits at its origin.
        buttonHeart = new GameObject("heart button center").transform;
        buttonHeart.parent = mcHeart.transform;
        buttonHeart.localPosition = new Vector3(-0.04764117f, -2.929234f, 0);

        buttonHelmet = new GameObject("helmet button center").transform;
        buttonHelmet.parent = mcHelmet.transform;
        buttonHelmet.localPosition = new Vector3(0.2422666f, -2.588912f, 0);

        buttonGold = new GameObject("gold button center").transform;
        buttonGold.parent = mcGold.transform;
        buttonGold.localPosition = new Vector3(0.1687958f, -3.044168f, 0);

        buttonRestore = new GameObject("restore button center").transform;
        buttonRestore.parent = mButtonRestore.transform;
        buttonRestore.localPosition = Vector3.zero;

        // First attempt to cache the back button geometry; InitButtonBack in Start and itemShow
        // retries if the arch was missing.
        PreInitButtonBack();


        // Cycle events on open and close go to AnimCycleEvent, where close sets Showed to false.
        mGermes.AddCycleEvent(ANIM_NAME_GERMES_OPEN, this);
        mGermes.AddCycleEvent(ANIM_NAME_GERMES_CLOSE, this);

        mGermes.AddEvent(ANIM_EVENT_GERMES_ITEM_HIDE, ANIM_NAME_GERMES_CLOSE, this);
        mGermes.AddEvent(ANIM_EVENT_GERMES_ITEM_SHOW, ANIM_NAME_GERMES_OPEN, this);

        // The head's "end" event on its "anim" clip makes AnimEvent mirror the head.
        mGermesHead.AddEvent("end", "anim", this);
        mGermes.AddEvent( "inEnd", ANIM_NAME_GERMES_SHOW, this );
        mGermes.AddEvent( "outEnd", ANIM_NAME_GERMES_HIDE, this );

        mButtonRestore.AddCycleEvent(ANIM_NAME_BUTTON_CLICK, this);

        // Initialize runs before SetLayer so the panels, text and anchors it creates also move to
        // the UI layer.
        Initialize();

        SetLayer();
    }

    #region ProgressBar
    //ProgressBar

    [SerializeField]
    Mesh meshProgressBarChunk = null;
    
    public Mesh ProgressBarChunkMesh
    {
        get
        {
            return meshProgressBarChunk;
        }
    }

    [SerializeField]
    Mesh meshProgressBarChunkDisabled = null;

    public Mesh ProgressBarChunkDisabledMesh
    {
        get
        {
            return meshProgressBarChunkDisabled;
        }
    }

    [SerializeField]
    Mesh meshProgressBarSide = null;

    public Mesh ProgressBarSideMesh
    {
        get
        {
            return meshProgressBarSide;
        }
    }
#endregion

    #region CategoryText
    //CategoryText

    FontDrawer categoryName;

    [SerializeField]
    Font categoryTextFont = null;

    [SerializeField]
    Material categoryTextMaterial = null;

    public Font CategoryTextFont
    {
        get
        {
            return categoryTextFont;
        }
    }
    public Material CategoryTextMaterial
    {
        get
        {
            return categoryTextMaterial;
        }
    }

    void MakeMarketFontText()
    {
        Transform t = new GameObject("Category Text").transform;
        // The category label hangs under mGermes named object 9, 2.5 units in front, in red, and
        // stays empty until itemShow sets it.
        t.parent = mGermes.GetNamedObjects()[9];
        t.localPosition = new Vector3(0, 0, -2.5f);
        categoryName = t.gameObject.AddComponent<FontDrawer>();
        categoryName.Font = categoryTextFont;
        categoryName.Scale = new Vector2(0.008f, 0.008f);
        categoryName.Color = new Color32(255,30,30,255);
        categoryName.renderer.sharedMaterial = categoryTextMaterial;
        categoryName.renderer.castShadows = false;
        categoryName.renderer.receiveShadows = false;
        categoryName.Text = string.Empty;
    }
    #endregion
    
    [SerializeField]
    AnimationCurve openCurve = null;
    float marketOpenTime = 1.0f;

    [SerializeField]
    Camera CameraUI;
    
    /// <summary>
    /// Initialize this instance.
    /// </summary>
    void Initialize()
    {        
        // Starts the in clip, whose inEnd later opens a page.
        mGermes.Play(ANIM_NAME_GERMES_SHOW);

        // The local named transform hides the component's transform property inside this method;
        // below it means the new info panel.
        Transform transform = MonoBehaviour.Instantiate(marketUI_info_prefab) as Transform;
        transform.parent = mGermes.GetNamedObjects()[8];
        transform.localPosition = new Vector3(0.05f, -0.3940237f, -7.091372f);
        transform.localScale = Vector3.one;
        
        infoPanelGO = transform.gameObject;
        itemInfo = transform.GetComponent<MarketUI_ItemInfo>();

        // Placed under the same named object as the item info panel, lower at y -0.799 against
        // -0.394.
        goldPackInfo = MonoBehaviour.Instantiate(marketUI_goldPack_info_prefab) as MarketGUI_GoldPackInfo;
        goldPackInfo.transform.parent = mGermes.GetNamedObjects()[8];
        goldPackInfo.transform.localPosition = new Vector3(0.05f, -0.7991992f, -7.091372f);
        goldPackInfo.transform.localScale = Vector3.one;

        MakeMarketFontText();
                
        scroll.SetCellSize(3.15f, 4.0f, 4.0f, 3.598709f);
        scroll.SetColoumns(2 );
        scroll.SetTransforms(pntColumns);
        pageHelmets = new MarketGUI_Page_Helmets();
        pageUpgrades = new MarketGUI_Page_Upgrade();
        // pageActive starts on the gold page, although Start hides every page.
        pageActive = pageGold = new MarketGUI_Page_Gold();

        // The first cell's world position is measured with the market at its real position. The
        // market is then parked 20 units higher until it is shown.
        selfTransform.position = startPosition;
        scroll.SetFirstCellPosition(pageUpgrades.Items[0].transform.position - new Vector3 (0f, 0.5f, 0f));
        selfTransform.position = new Vector3(startPosition.x, startPosition.y + 20f, startPosition.z);

        // Every page's items share the scroll shader.
        MaterialChanger.SetShader(pageHelmets.Items, scrollItemsShader);
        MaterialChanger.SetShader(pageUpgrades.Items, scrollItemsShader);
        MaterialChanger.SetShader(pageGold.Items, scrollItemsShader);
    }

    void SetLayer()
    {
        // Passing true includes inactive children, so hidden panels also move to UI_Components.
        Transform[] goArray = GetComponentsInChildren<Transform>( true );
            
        for ( int i = 0; i < goArray.Length; i++ )
        {
            goArray[ i ].gameObject.layer = LayerMask.NameToLayer( "UI_Components" );
        }
    }

    void UpdateInput()
    {
        // Taps are ignored while the game is paused (timeScale 0) and while two or more touches
        // are down.
        if (Time.timeScale == 0.0f)
        {
            return;
        }

        if (Input.touchCount >= 2)
        {
            return;
        }

        // Only the press frame counts; holding or releasing does nothing.
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 screenPosition = CameraUI.ScreenToWorldPoint(Input.mousePosition);
            
            // "Restore" button click
            Vector3 pos = buttonRestore.position;
            // The tap takes each button's z so the distance compares only the x and y offsets.
            screenPosition.z = pos.z;
            // Restore is tested before the canChangeShowed check, so it works during show and hide
            // animations.
            if (MathUtil.Distance(screenPosition, pos) <= buttonRestoreRadius)
            {
                InAppPurchase.RestorePurchases();
                mButtonRestore.Play(ANIM_NAME_BUTTON_CLICK);
                return;
            }
            
            // Category buttons (no changes while `open` or `close` animations are running)
            if (canChangeShowed)
            {
                // Buttons are tested in the order gold, heart, helmet, back, and the first hit
                // ends the method.
                pos = buttonGold.position;
                screenPosition.z = pos.z;
                if (MathUtil.Distance(screenPosition, pos) <= buttonCategoryRadius)
                {
                    Page = PageOpened.GOLD;
                    MarketGUI_Sounds.Instance.SelectCategory();
                    return;
                }

                pos = buttonHeart.position;
                screenPosition.z = pos.z;
                if (MathUtil.Distance(screenPosition, pos) <= buttonCategoryRadius)
                {
                    Page = PageOpened.HEART;
                    MarketGUI_Sounds.Instance.SelectCategory();
                    return;
                }

                pos = buttonHelmet.position;
                screenPosition.z = pos.z;
                if (MathUtil.Distance(screenPosition, pos) <= buttonCategoryRadius)
                {
                    Page = PageOpened.HELMET;
                    MarketGUI_Sounds.Instance.SelectCategory();
                    return;
                }

                // "< Back" button click
                if (buttonBackTransform != null)
                {
                    // The rectangle test uses the half-span sizes from InitButtonBack.
                    pos = buttonBackTransform.position + buttonBackBounds.center;
                    if (MathUtil.Abs(screenPosition.x - pos.x) <= buttonBackBounds.size.x)
                    {
                        if (MathUtil.Abs(screenPosition.y - pos.y) <= buttonBackBounds.size.y)
                        {
                            mButtonBack.Play(ANIM_NAME_BUTTON_TAP);
                            // Going to NONE plays the out clip, and its outEnd closes the whole
                            // market.
                            Page = PageOpened.NONE;
                            MarketGUI_Sounds.Instance.SelectItem();
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Filled in Awake with the two column anchors; shared with the scroll and exposed as Coloumns.
    /// </summary>
    private Transform[] pntColumns = new Transform[2];


    [SerializeField]
    Shader scrollItemsShader;

    [SerializeField]
    Shader scrollItemsShaderAdd;

    public Shader ScrollItemsShaderAdd
    {
        get
        {
            return scrollItemsShaderAdd;
        }
    }

    bool isHide;

    void LateUpdate()
    {
        // A pending congratulations popup takes priority and cancels any rate-me countdown.
        if (needToShowCongratulationsTime > -1)
        {
            needToAskToRateMeTime = -1;
            // Counts down LateUpdate frames: from 20, the popup appears on the 21st.
            if (needToShowCongratulationsTime == 0)
            {
                needToShowCongratulationsTime = -1;
                // -100 no longer matches the -2 check in Showed, so the popup does not come back.
                PlayerPrefsWrapper.SetInt("ndshwfc", -100);
                string message;                
                string title;                
                // Level 0 and other levels use different wording.
                if (Application.loadedLevel == 0)
                {
                    title = "Congratulations!";
                    message = "Hermes was beaten by the mystery\n" +
                                "hero. The new location is available\n" +
                                "for you now. This cheater made a\n" +
                                "permanent 10% discount for you!";
                }
                else
                {
                    title = "Good job!";
                    message = "You have beat Hermes!\n" +
                                "The new location is available\n" +
                                "for you now. Now this cheater knows\n" +
                                "who is the hero and made a\n" +
                                "permanent 10% discount for you!";
                }
                PopupPaperSoftSimple.BuildSimpleWithTitle(
                    title,
                    message,
                    PopupButtonTamplate.Sweet,
                    null);
            }
            else
            {
                needToShowCongratulationsTime--;
            }
        }
        else
        if (needToAskToRateMeTime > -1)
        {
            // Runs only when no congratulations countdown is active; after 20 more frames
            // RateMe.TryShow decides whether to prompt.
            if (needToAskToRateMeTime == 0)
            {
                needToAskToRateMeTime = -1;
                RateMe.TryShow();
            }
            else
            {
                needToAskToRateMeTime--;
            }
        }
    }

    void Update()
    {
        // The player is read only while a MainThread exists; otherwise it stays null.
        PlayObject po = MainThread.GetInstance() != null ? GameInfo.GetInstance().Player : null;

        if (MarketGUI_Cell_Helmet.PirateHelmet != null)
        {
            // Tracks the pirate helmet's equipped state. On a change, the flag, the start-market
            // multiplier (0.8 or 1) and the badges are updated once.
            bool newDiscontMultiplierHelmet = OutfitManager.IsEquped(MarketGUI_Cell_Helmet.PirateHelmet);
            if (newDiscontMultiplierHelmet != DiscontMultiplierHelmet)
            {
                DiscontMultiplierHelmet = newDiscontMultiplierHelmet;
                PropertiesResolverStartMarket.ValueDiscountMultiplier = DiscontMultiplierHelmet ? 0.8f : 1f;
                UpdateBadges();
            }
        }
        else
        {
            // With no pirate helmet, the helmet discount is cleared every frame.
            DiscontMultiplierHelmet = false;
            PropertiesResolverStartMarket.ValueDiscountMultiplier = 1f;
        }

        // Page updates and input run only outside play, or while the player is PerseyStart or
        // PlayerFall.
        if (MainThread.GetInstance() == null || !MainThread.GetInstance().IsLevelPlaying || po is PerseyStart || po is PlayerFall)
        {
            if (showed)
            {
                // The visible page updates only while the market is shown, but taps are still read
                // when it is hidden.
                pageActive.Update();
            }            
            UpdateInput();
        }
    }

    #region CloseOpenEffectCarma
    //CloseOpenEffectCarma

    const float ANGULAR_ACCELERATION = 0.01f;
    const float ANGULAR_DAMPING = 0.97f;
    const float ANGULAR_EPSILONT = 0.0001f;
    #endregion
    /// <summary>
    /// Unity method Start
    /// </summary>
    void Start()
    {
        // pageOpened starts as GOLD, so this takes the close path: it plays the out clip and turns
        // all category buttons off.
        Page = PageOpened.NONE;
        // Forced to NONE so the next page request counts as opening from closed.
        pageOpened = PageOpened.NONE;
        // The out clip's outEnd clears the canChangeShowed lock set by Awake's Showed = false.
        mGermes.Play(ANIM_NAME_GERMES_HIDE);
        mButtonRestore.Play(ANIM_NAME_BUTTON_SHOW);
        mButtonBack.Play(ANIM_NAME_BUTTON_SHOW);
        // The head clip's "end" event mirrors the head in AnimEvent.
        mGermesHead.Play();
        HideColumns();

        // Builds the back button hit box, retrying the arch lookup if Awake could not find it.
        InitButtonBack();
    }

    GameObject infoPanelGO;

    /// <summary>
    /// Hides every page and panel, clears the label and stops the scroll, like the itemHide
    /// handler.
    /// </summary>
    private void HideColumns()
    {
        pageHelmets.Show(false);
        pageUpgrades.Show(false);
        pageGold.Show(false);

        infoPanelGO.SetActiveRecursively(false);
        goldPackInfo.gameObject.SetActiveRecursively(false);
        categoryName.Text = string.Empty;
        scroll.enabled = false;
    }

    private void AddRigidBody(GameObject go, float bobYoffset)
    {
        GameObject helper = new GameObject();
        helper.transform.parent = mGermes.transform.parent;
        helper.transform.position = go.transform.position + new Vector3(0, bobYoffset, 0);
        Rigidbody rigidBody = helper.AddComponent<Rigidbody>();
        rigidBody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        rigidBody.mass = 1.0f;
        rigidBody.drag = 0.1f;
        
        FixedJoint joint = helper.AddComponent<FixedJoint>();
        joint.connectedBody = go.rigidbody;
    }

    #region AnimEventHundlers
    //AnimEventHundlers

    bool canChangeItemsRotation = false;

    public void AnimEvent(string eventName, ModelSheme mdScheme)
    {
        if (mdScheme == mGermesHead)
        {
            // Each "end" flips the head horizontally, moving it 0.9 while mirrored so it stays in
            // place. Scale 1 becomes -1 at x 0.9, then 1 again at x 0.
            Transform scal = mGermesHead.transform;
            Vector3 sc = scal.localScale;
            sc.x = -sc.x;
            scal.localScale = sc;
            scal.localPosition = new Vector3(sc.x < 0 ? 0.9f : 0, 0, 0);
            return;
        }

        switch ( eventName )
        {
            case ANIM_EVENT_GERMES_ITEM_HIDE:
                // Hides the page that is being closed before pageActive moves on.
                pageActive.Show(false);
                infoPanelGO.SetActiveRecursively(false);
                goldPackInfo.gameObject.SetActiveRecursively(false);
                categoryName.Text = string.Empty;
                scroll.enabled = false;

                if (firstSound)
                {
                    firstSound = false;
                }
                else if (MainThread.GetInstance() == null || (!MainThread.GetInstance().IsLevelPlaying || (GameInfo.GetInstance() != null && GameInfo.GetInstance().Player is PerseyStart)))
                {
                    MarketGUI_Sounds.Instance.Close();
                }
                
                // Special market closing case
                bool fromNotOpenedToOpened = pageOpened == PageOpened.NONE && targetPage != PageOpened.NONE;
                // Recomputed from the state before the swap, so they match what the Page setter
                // saw.
                bool fromOpenedToNotOpened = pageOpened != PageOpened.NONE && targetPage == PageOpened.NONE;

                pageOpened = targetPage;
                
                // For NONE, pageActive keeps pointing at the last page.
                if (pageOpened != PageOpened.NONE)
                {
                    switch (pageOpened)
                    {
                        case PageOpened.HEART:
                            pageActive = pageUpgrades;
                            break;
                        case PageOpened.HELMET:
                            pageActive = pageHelmets;
                            break;
                        case PageOpened.GOLD:
                            pageActive = pageGold;
                            break;
                    }

                    // Only a page-to-page switch plays open here. Opening from closed relies on
                    // the in clip's inEnd, which triggers itemShow.
                    if (!fromNotOpenedToOpened && !fromOpenedToNotOpened)
                    {
                        mGermes.Play(ANIM_NAME_GERMES_OPEN);
                    }
                }
                break;

            case ANIM_EVENT_GERMES_ITEM_SHOW:
                // The gold pack panel shows only on the gold page; the item info panel shows on
                // every page.
                if (Page == PageOpened.GOLD)
                {
                    goldPackInfo.gameObject.SetActiveRecursively(true);
                }
                infoPanelGO.SetActiveRecursively(true);
                pageActive.Show(true);

                categoryName.Text = (Page == PageOpened.GOLD ? "Coins" :
                                    (Page == PageOpened.HEART ? "Power-ups" : "Helmets"));
                
                // Recomputed on each show because the back sign and arch positions can differ from
                // the last time.
                InitButtonBack();

                if (firstSound)
                {
                    firstSound = false;
                }
                else if (MainThread.GetInstance() == null || (!MainThread.GetInstance().IsLevelPlaying || (GameInfo.GetInstance() != null && GameInfo.GetInstance().Player is PerseyStart)))
                {
                    MarketGUI_Sounds.Instance.Open();
                }
                scroll.enabled = true;

                MarketItemAnimation itemAnim = null;
                
                // Each category button's weight goes 3 units below the button before its animation
                // restarts.
                itemAnim = mcHeart.gameObject.GetComponent<MarketItemAnimation>();
                itemAnim.weight.position = mcHeartTransform.position + new Vector3(0, -3);
                itemAnim.Init();

                itemAnim = mcHelmet.gameObject.GetComponent<MarketItemAnimation>();
                itemAnim.weight.position = mcHelmetTransform.position + new Vector3(0, -3);
                itemAnim.Init();

                itemAnim = mcGold.gameObject.GetComponent<MarketItemAnimation>();
                itemAnim.weight.position = mcGoldTransform.position + new Vector3(0, -3);
                itemAnim.Init();

                // The rate-me countdown starts only if something was bought on any page. The
                // request flag clears either way, so it is checked once per opening.
                if ((needToAskToRateMe) && (CheckToBoughtItems()))
                {
                    needToAskToRateMeTime = 20;
                }
                needToAskToRateMe = false;

                if (needToShowCongratulations)
                {
                    needToShowCongratulationsTime = 20;
                    needToShowCongratulations = false;
                }
                break;

            case "inEnd":
                // Showing the market with no page chosen opens the heart page. The Page setter
                // applies it at once (pageOpened is NONE), then itemShow shows it.
                if (Page == PageOpened.NONE) Page = PageOpened.HEART;
                AnimCycleEvent(ANIM_NAME_GERMES_OPEN, null);
                AnimEvent(ANIM_EVENT_GERMES_ITEM_SHOW, null);
                canChangeShowed = true;
                mButtonBack.Play(ANIM_NAME_BUTTON_SHOW);
                // reset "message" flag
                MarketHandButton.MarketOpened();
                break;

            case "outEnd":
                mButtonBack.Play(ANIM_NAME_BUTTON_CLICK);
                // itemHide applies the NONE target, and the close handler sets Showed to false.
                // After the back button canChangeShowed is still true, so that call runs fully;
                // pageOpened is already NONE, so no clip replays, and the next line clears its
                // lock.
                AnimEvent(ANIM_EVENT_GERMES_ITEM_HIDE, null);
                AnimCycleEvent(ANIM_NAME_GERMES_CLOSE, null);
                canChangeShowed = true;
                break;
        }
    }
    #endregion
    
    private bool CheckToBoughtItems()
    {
        // True if any of the three pages reports something bought; later pages are not checked
        // once one returns true.
        return pageUpgrades.CheckToBoughtAnythingAtPage() || pageHelmets.CheckToBoughtAnythingAtPage() || pageGold.CheckToBoughtAnythingAtPage();
    }

    #region AnimCyclelEventHundlers
    //AnimCyclelEventHundlers

    public void AnimCycleEvent(string animName, ModelSheme mdScheme)
    {
        switch (animName)
        {
            case ANIM_NAME_GERMES_OPEN:
                break;

            case ANIM_NAME_GERMES_CLOSE:
                // Whenever the close name reaches this handler, the market is marked hidden and a
                // PerseyStart player is told the market closed.
                Showed = false;
                PlayObject po = GameInfo.GetInstance().Player;
                if (po is PerseyStart)
                {
                    (po as PerseyStart).CloseMarket();
                }
                // If a revival is in progress, the pause menu sprite is hidden and the revival
                // countdown starts.
                if (RevivalTimer321.Instance && InGamePauseMenu.GetInstance() != null && RevivalTimer321.Instance.IsResurrect())
                {
                    InGamePauseMenu.GetInstance().transform.GetComponent<exSprite>().enabled = false;
                    Debug.Log("MarketVisualModel.AnimCycleEvent() true");
                    RevivalTimer321.Instance.Play();
                }
                break;

            case ANIM_NAME_BUTTON_CLICK:
                // When the restore click clip finishes a cycle, the button goes to its tap clip.
                mButtonRestore.Play(ANIM_NAME_BUTTON_TAP);
                break;
        }
    }
    #endregion

    /// <summary>
    /// These pulse settings are only stored and exposed here; code that reads them decides how the
    /// curve, length and pause are used.
    /// </summary>
    [SerializeField]
    AnimationCurve marketPlacePulseCurve = null;
    public AnimationCurve MarketPlacePulseCurve
    {
        get
        {
            return marketPlacePulseCurve;
        }
    }

    [SerializeField]
    float marketPlacePulseLength = 0.75f;
    public float MarketPlacePulseLength
    {
        get
        {
            return marketPlacePulseLength;
        }
    }

    [SerializeField]
    float marketPlacePulsePause = 3.0f;
    public float MarketPlacePulsePause
    {
        get
        {
            return marketPlacePulsePause;
        }
    }
}
