/*
 * One selectable market slot that shows either a store item or an outfit, displays its price state
 * and animates when it becomes the selected slot. Update tests each pointer press against a fixed
 * world rectangle and calls Pressed. Pressed fills the item info panel and buy button, then asks
 * MarketUI_Slots to make this slot active. That call comes back through SetActive on every slot,
 * which sets a target scale that UpdateScale eases toward each frame while driving the shine
 * overlay.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class MarketUI_Slot : MonoBehaviour
{
	[SerializeField]
	private MarketUI_PriceBar priceBar;

	[SerializeField]
	private MarketUI_ItemInfo itemInfo;

	[SerializeField]
	private MarketUI_BuyButton buyButton;

	[SerializeField]
	private Transform shineTransform;

	[SerializeField]
	private exSprite shineSprite;

	[SerializeField]
	private Camera CameraUI;

	[SerializeField]
	private MarketUI_Slots slots;

	[SerializeField]
	private MarketUI_Sounds sounds;

	private const float sizeW = 1.35f;

	private const float sizeH = 1.17f;

	private const float scaleMax = 1.05f;

	private const float scaleMin = 0.7f;

	/// <summary>
	/// Equals 1.05 minus 0.7. The next constant is its reciprocal and maps scale 0.7..1.05 onto
	/// 0..1.
	/// </summary>
	private const float scaleDelta = 0.34999996f;

	private const float divScaleDelta = 2.8571432f;

	private const float tenDivNine = 1.1111112f;

	private FM_Item fm_item;

	private OutfitItem of_item;

	private MarketUI_Item ui_item;

	private float time;

	private Vector3 startScale = Vector3.one;

	private Vector3 targetScale = Vector3.one;

	private double scaleTime;

	private double scaleCoef;

	public void SetFM_Item(MarketUI_Item ui_item, FM_Item item)
	{
		this.ui_item = ui_item;
		this.fm_item = item;
		this.of_item = null;
		int num = item.PurchasedCount();
		// Shows BOUGHT when a constant item has any purchase, or when any other item has reached
		// its limit. For example, with maximumPurchase 3, three purchases show BOUGHT and two show
		// the price.
		if (item.constant && num > 0 || (!item.constant && num >= item.maximumPurchase))
		{
			this.priceBar.SetDisplayInfo(MarketUI_PriceBar.PriceDisplayMode.BOUGHT, item.Price, item.priceType == FM_Item.PriceType.REAL_MONEY, num);
		}
		else
		{
			this.priceBar.SetDisplayInfo(MarketUI_PriceBar.PriceDisplayMode.TEXT, item.Price, item.priceType == FM_Item.PriceType.REAL_MONEY, num);
		}
	}

	public void SetOutfitItem(MarketUI_Item ui_item, OutfitItem item)
	{
		this.ui_item = ui_item;
		this.fm_item = null;
		this.of_item = item;
		item.PlayAnimIdle();
		if (OutfitManager.IsBought(item))
		{
			if (OutfitManager.IsEquped(item))
			{
				this.priceBar.SetDisplayInfo(MarketUI_PriceBar.PriceDisplayMode.EQUIPPED, string.Empty, false, 0);
			}
			else
			{
				this.priceBar.SetDisplayInfo(MarketUI_PriceBar.PriceDisplayMode.BOUGHT, string.Empty, false, 0);
			}
		}
		else
		{
			float num;
			item.GetAchiveTypeData(OutfitItemAchieveType.GOLD, out num);
			// The gold requirement is truncated, so 149.9 displays as 149.
			this.priceBar.SetDisplayInfo(MarketUI_PriceBar.PriceDisplayMode.TEXT, ((int)num).ToString(), false, 0);
		}
	}

	public void UpdateInfo()
	{
		if (this.fm_item != null)
		{
			this.SetFM_Item(this.ui_item, this.fm_item);
			// Refreshes the buy button only if it holds this exact item, so a selection made from
			// another slot is left alone.
			if (this.buyButton.GetFuckingItem() == this.fm_item)
			{
				this.buyButton.SetFM_Item(this.fm_item);
			}
		}
		else if (this.of_item != null)
		{
			this.SetOutfitItem(this.ui_item, this.of_item);
			if (this.buyButton.GetOutfitItem() == this.of_item)
			{
				this.buyButton.SetOutfitItem(this.of_item);
			}
		}
	}

	public void Pressed(bool soundEnabled = false)
	{
		if (this.fm_item != null)
		{
			// The count shows maximumPurchase only for multi-buy items priced in game gold; every
			// other item shows 1.
			this.itemInfo.SetInfo(this.fm_item.Title, this.fm_item.Description, this.fm_item.PurchasedCount(), (this.fm_item.canBuyMoreThanOne && this.fm_item.priceType == FM_Item.PriceType.GAME_GOLD) ? this.fm_item.maximumPurchase : 1, false, true);
			this.buyButton.SetFM_Item(this.fm_item);
			if (soundEnabled)
			{
				this.sounds.SelectFuckingItem(this.fm_item);
			}
		}
		if (this.of_item != null)
		{
			this.itemInfo.SetInfo(this.of_item.outfitName, this.of_item.outfitDesc, 0, 1, false, true);
			this.buyButton.SetOutfitItem(this.of_item);
			if (soundEnabled)
			{
				this.sounds.SelectOutfitItem(this.of_item);
			}
		}
		this.slots.SetActiveSlot(this);
	}

	public void SetActive(bool active)
	{
		Vector3 vector = Vector3.one * ((!active) ? 0.7f : 1.05f);
		// Returning on an unchanged target stops repeated calls from restarting the animation.
		if (vector == this.targetScale)
		{
			return;
		}
		this.startScale = this.ui_item.transform.localScale;
		this.targetScale = vector;
		this.time = 0f;
		// Activating restarts the shine pulse from phase zero; deactivating freezes it by zeroing
		// the coefficient.
		if (active)
		{
			this.scaleTime = 0.0;
			this.scaleCoef = 1.0;
		}
		else
		{
			this.scaleCoef = 0.0;
		}
	}

	public void ResetScale()
	{
		// Zero never equals either target, so the next SetActive always restarts the animation.
		this.targetScale = Vector3.zero;
	}

	private void UpdateScale()
	{
		if (this.time <= 1f && this.ui_item != null)
		{
			// Ease over time 0..1: it starts at 0 and peaks near 1.11 around time 0.69, where 1 -
			// cos reaches pi/2. At time 1 it gives sin(2) times 10/9, about 1.01, a slight
			// overshoot.
			float num = Mathf.Sin(1f - Mathf.Cos(this.time * 3.14159274f)) * 1.1111112f;
			Vector3 vector = this.startScale + (this.targetScale - this.startScale) * num;
			this.ui_item.transform.localScale = vector;
			base.transform.localScale = vector;
			// Gives 0 at scale 0.7 and 1 at 1.05; at scale 0.9 it is about 0.57. This value sets
			// the shine size and alpha and a z offset of -1.4 times itself.
			float num2 = MathUtil.Max(0f, (vector.x - 0.7f) * 2.8571432f);
			Vector3 localPosition = base.transform.localPosition;
			localPosition.z = num2 * -1.4f;
			base.transform.localPosition = localPosition;
			this.shineTransform.localScale = new Vector3(num2, num2, 1f);
			this.shineSprite.color = new Color(1f, 1f, 1f, MathUtil.Min(1f, num2));
			// After time is clamped to 1, the final frame is applied and time jumps to 2, which
			// stops the easing. At three units per second the ease lasts about a third of a
			// second.
			if (this.time == 1f)
			{
				this.time = 2f;
			}
			else
			{
				this.time = MathUtil.Min(1f, this.time + Time.deltaTime * 3f);
			}
		}
		this.scaleTime += (double)Time.deltaTime * this.scaleCoef;
		float num3 = 0.018f + 0.0015f * Mathf.Sin((float)this.scaleTime * 10f);
		this.shineSprite.scale = new Vector2(num3, num3);
	}

	private void Awake()
	{
		if (this.CameraUI == null)
		{
			this.CameraUI = Camera.mainCamera;
		}
	}

	private void Update()
	{
		Vector3 vector;
		vector = new Vector3(-1.35f, 0f, 0f);
		Vector3 vector2;
		vector2 = new Vector3(1.35f, 0f, 0f);
		Vector3 vector3;
		vector3 = new Vector3(0f, 1.17f, 0f);
		Vector3 vector4;
		vector4 = new Vector3(0f, -1.17f, 0f);
		Vector3 position = base.transform.position;
		Rect rect;
		// A 2.7 by 2.34 world-unit rectangle centred on the slot position.
		rect = new Rect(position.x + vector.x, position.y + vector4.y, 2.7f, 2.34f);
		if (InputSwitcher.GetPointerDown(0) && rect.Contains(this.CameraUI.ScreenToWorldPoint(InputSwitcher.GetPointerPosition(0))))
		{
			this.Pressed(true);
		}
		this.UpdateScale();
	}
}
