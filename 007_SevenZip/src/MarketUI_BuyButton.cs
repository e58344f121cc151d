/*
 * Drives one buy button for either an FM_Item or an OutfitItem. A setter picks a state from the
 * item's purchase or equip status, and SetState swaps the atlas sprite and restarts a pulse
 * animation. Each frame, Update hit-tests the pointer and calls Pressed, which buys or equips the
 * item, updates the coin display and the button, and refreshes the slots.
 */
using UnityEngine;

/// <summary>
/// Class that controls the behaviour of the BuyButton.
/// </summary>
[ExecuteInEditMode]
public class MarketUI_BuyButton : MonoBehaviour
{
	// Flags that describe six types of BuyButton's state.
	public enum BUTTON_STATE
    {
		/// <summary>
		/// NA also covers a real-money item shown while in-app payments are unavailable.
		/// </summary>
		BUY, BOUGHT, MAX, EQUIP, EQUIPED, NA
    };

	// Textures' names for each button state.
    private const string TEX_NAME_BUY = "_0021_buy";
    private const string TEX_NAME_MAX = "full";
    private const string TEX_NAME_BOUGHT = "bought_left";
    private const string TEX_NAME_EQUIP = "equip_left";
    private const string TEX_NAME_EQUIPED = "equiped_left";
    private const string TEX_NAME_NA = "can_not_buy";

	// Button's sprite.
    [SerializeField]
	private exSprite buttonSprite;
	// WorldSpace Rect of button.
    [SerializeField]
    private Rect rect;
    [SerializeField]
    private Camera CameraUI;
	// Link to coins' category button.
    [SerializeField]
    private MarketUI_CategoryButton coinsCategoryButton;
	// Link to slots' container.
    [SerializeField]
    private MarketUI_Slots ui_slots;
	// Sounds' container.
    [SerializeField]
    private MarketUI_Sounds sounds;
		
	/// <summary>
	/// Only one of these is non-null at a time, because each setter clears the other, so Pressed
	/// and UpdateState act on the item set last.
	/// </summary>
	private FM_Item fm_item;
	private OutfitItem of_item;

	public FM_Item GetFuckingItem() { return fm_item; }
	public OutfitItem GetOutfitItem() { return of_item; }

	/// <summary>
	/// These are resolved once in Awake, which must run before any SetState call. Pressed compares
	/// the sprite's index with them to tell which state is showing.
	/// </summary>
	private int tex_id_buy;
	private int tex_id_equip;
	private int tex_id_equipped;
	private int tex_id_max;
	private int tex_id_bought;
	private int tex_id_NA;
	
    void Awake()
    {
		tex_id_buy = buttonSprite.atlas.GetIndexByName(TEX_NAME_BUY);
		tex_id_equip = buttonSprite.atlas.GetIndexByName(TEX_NAME_EQUIP);
		tex_id_equipped = buttonSprite.atlas.GetIndexByName(TEX_NAME_EQUIPED);
		tex_id_max = buttonSprite.atlas.GetIndexByName(TEX_NAME_MAX);
		tex_id_NA = buttonSprite.atlas.GetIndexByName(TEX_NAME_NA);
		tex_id_bought = buttonSprite.atlas.GetIndexByName(TEX_NAME_BOUGHT);

        // Check for manual assigment of the camera.
        if (CameraUI == null)
        {
            CameraUI = Camera.mainCamera;
        }
    }
	
	#region Texture Manage

	// Changes the texture to a desired state.
	private void SetState(BUTTON_STATE state)
    {
		switch (state)
        {
			case BUTTON_STATE.BUY:
				buttonSprite.SetSprite(buttonSprite.atlas, tex_id_buy);
				break;
			case BUTTON_STATE.BOUGHT:
				buttonSprite.SetSprite(buttonSprite.atlas, tex_id_bought);
				break;
			case BUTTON_STATE.MAX:
				buttonSprite.SetSprite(buttonSprite.atlas, tex_id_max);
				break;
			case BUTTON_STATE.EQUIP:
				buttonSprite.SetSprite(buttonSprite.atlas, tex_id_equip);
				break;
			case BUTTON_STATE.EQUIPED:
				buttonSprite.SetSprite(buttonSprite.atlas, tex_id_equipped);
				break;
			case BUTTON_STATE.NA:
				buttonSprite.SetSprite(buttonSprite.atlas, tex_id_NA);
				break;			
        }
		SetActive();
    }

	#endregion Texture Manage

	#region Set Item Manage
	
	public void SetFM_Item(FM_Item item)
	{
		fm_item = item;
		of_item = null;
		// If the item is priced in gold or payments are possible: CanBuy gives BUY; otherwise, if
		// the purchased count has reached maximumPurchase, the result is MAX when
		// canBuyMoreThanOne is set and BOUGHT when not; any other case gives NA. For example, a
		// gold item bought 3 of 3 times with canBuyMoreThanOne set shows MAX.
		SetState(((item.priceType == FM_Item.PriceType.GAME_GOLD) || 
                    (InAppPurchase.CanMakePayments)) ? item.CanBuy() ? BUTTON_STATE.BUY
																		: (item.PurchasedCount() >= item.maximumPurchase) ? item.canBuyMoreThanOne
																		? BUTTON_STATE.MAX : BUTTON_STATE.BOUGHT
																		: BUTTON_STATE.NA
													: BUTTON_STATE.NA);
    }

	public void SetOutfitItem(OutfitItem item)
	{
		fm_item = null;
		of_item = item;

		// A bought outfit shows EQUIPED or EQUIP, and any other outfit shows BUY with no price
		// check.
		if (OutfitManager.IsBought(item))
          SetState((OutfitManager.IsEquped(item)) ? BUTTON_STATE.EQUIPED : BUTTON_STATE.EQUIP);
      else
          SetState(BUTTON_STATE.BUY);
	}
    
    public void UpdateState()
    {
        // Re-runs the matching setter so the state reflects later changes; it does nothing if no
        // item was set.
        if (fm_item != null) SetFM_Item(fm_item);
        else if (of_item != null) SetOutfitItem(of_item);
    }

	#endregion Set Item Manage

	#region Action Manage

	private void Pressed()
	{
		if (fm_item != null)
		{
			bool isGoldItem = fm_item.priceType == FM_Item.PriceType.GAME_GOLD;
			int gold = GameInfo.GetTotalCoin();
			
			// When gold is short, the button opens the coins category without its sound, plays the
			// warning and returns before the slots refresh.
			if (isGoldItem && fm_item.price > gold)
			{
				coinsCategoryButton.Set(false);
				sounds.BuyButtonPressed(MarketUI_Sounds.BuyButtonAction.NotEnoughCoins);
				return;
			}

			// Only gold purchases refresh the coins and the state here.
			if (fm_item.Buy() == true)
			{
				if (isGoldItem)
				{
					MarketPlace.Instance.SetCoin(GameInfo.GetTotalCoin(), true, false, 1.0f);
					SetFM_Item(fm_item);
				}
            }
            else
            {
				// After a failed purchase, the sound follows the state last shown; BUY and EQUIP
				// give no sound.
				if (buttonSprite.index == tex_id_bought)
				{ sounds.BuyButtonPressed(MarketUI_Sounds.BuyButtonAction.Bought); }
				else
				if (buttonSprite.index == tex_id_max)
				{ sounds.BuyButtonPressed(MarketUI_Sounds.BuyButtonAction.Full); }
                else
				if (buttonSprite.index == tex_id_NA)
				{ sounds.BuyButtonPressed(MarketUI_Sounds.BuyButtonAction.CanNotBuy); }
            }
        }

		if (of_item != null)
		{
			if (OutfitManager.IsBought(of_item))
            {
				if (OutfitManager.IsEquped(of_item) == false)
				{
					OutfitManager.SetOutfit(of_item);
					sounds.BuyButtonPressed(MarketUI_Sounds.BuyButtonAction.Equip);
				}
				else
				{ sounds.BuyButtonPressed(MarketUI_Sounds.BuyButtonAction.Equipped); }
            }
            else
            {
				int gold = GameInfo.GetTotalCoin();
				float priceInGold = 0f;
				of_item.GetAchiveTypeData(OutfitItemAchieveType.GOLD, out priceInGold);
				// Short gold returns silently here, unlike in the FM_Item branch.
				if (priceInGold > gold)
				{
					coinsCategoryButton.Set(false);
					return;
				}
				
				if (OutfitManager.EarnOutfit(of_item, OutfitItemAchieveType.GOLD))
				{
					MarketPlace.Instance.SetCoin(GameInfo.GetTotalCoin(), true, false, 1.0f);
					sounds.BuyButtonPressed(MarketUI_Sounds.BuyButtonAction.Buy);
				}
			}

			SetOutfitItem(of_item);
        }

		// The slots refresh after every press that reaches this point.
		ui_slots.UpdateSlots();
    }

	#endregion ActionManage

	// Scale up/down animation time and scales.
	private float time;
	Vector3 startScale = Vector3.one;
	Vector3 targetScale = Vector3.one;
	
	private void SetActive()
	{
		startScale = Vector3.one;
		targetScale = Vector3.one * 1.15f;
		time = 0.0f;
	}

	private void SetDisable()
    {
		time = 2.0f;
		transform.localScale = Vector3.one;
    }

	// Do animations using maths
	private void UpdateScale()
    {
		// The scale is 1 + 0.15·sin(π·time), which gives 1.15 at time 0.5 and 1 again at time 1.
		// Time grows by 3 per second, so one pulse takes about a third of a second. The Min clamp
		// lands time exactly on 1, and that frame sets it to 2, which stops the pulse.
		if (time <= 1.0f)
    	{
			float coof = Mathf.Sin(time * Mathf.PI);
            transform.localScale = startScale + (targetScale - startScale) * coof;
    	
           	if (time == 1.0f)
              	time = 2.0f;
           	else
				time = MathUtil.Min(1.0f, time + Time.deltaTime * 3.0f);
		}
    }

    void Update()
    {
		// Moving rect to the transform's position.
        Vector2 transformPosition = transform.position;
        // The rect is offset by the transform's x and y so the hit area follows the button. The
        // pointer is mapped to world space through CameraUI before the test.
        Rect rectAtPos = rect;
        rectAtPos.center += transformPosition;
        if (InputSwitcher.GetPointerDown(0) && rectAtPos.Contains(CameraUI.ScreenToWorldPoint(InputSwitcher.GetPointerPosition(0))))
        {
            Pressed();
        }

        // The pulse advances every frame, including right after a press that restarted it.
        UpdateScale();
	}
}
