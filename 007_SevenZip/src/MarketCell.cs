/*
 * Base class for one card in the market grid. The constructor instantiates the board, green text,
 * red text and shine prefabs under a fresh container, places the card by column and row, builds
 * the price text, and sets every state to its hidden or not-bought start. Three separate state
 * machines drive the visuals: the item state picks the green text animation, the action state
 * picks the red board animation, and the shine state switches the shine on or off. When the
 * board's redHide animation reports a completed cycle, AnimCycleEvent finishes the hide by moving
 * the board to Hidden. Subclasses supply the purchase, state and info behaviour.
 */
using UnityEngine;

public abstract class MarketCell : IAnimEventListener
{
	public enum MarketCellItemStates {
		NotBought = 0,
        JustBought = 1,
		Bought = 2,
		JustEqupied = 3, 
		Equped = 4,
		JustUpgraded = 5,
		Upgraded = 6,
    };
	/// <summary>
	/// Starts as Equped so the constructor's NotBought request goes through the normal switch and
	/// plays the not-bought text.
	/// </summary>
	private MarketCellItemStates _itemState = MarketCellItemStates.Equped;

	public enum MarketCellItemActionStates {
		Hidden = 0,
        Show = 1,
		Hide = 2,
    };
	/// <summary>
	/// Starts as Show because SetItemActionState drops any request other than Show while Hidden.
	/// Without this, the constructor's Hidden request would be ignored and the hidden animation
	/// would never play.
	/// </summary>
	private MarketCellItemActionStates _itemActionState = MarketCellItemActionStates.Show;

	private MarketCellItemActionStates _shineState = MarketCellItemActionStates.Show;

	public enum MarketCellItemActions {
		Buy = 0,
		Get = 1,
		Equip = 2,
		Upgrade = 3,
		Hidden = 4,
    };
	private MarketCellItemActions _itemAction;

	protected ModelSheme board = null; // доска с ценой и оверлеем
	private ModelSheme shine = null; // модель блика на карточке
	protected MarketGUI_Shine guiShine = null; // модель блика на карточке

	private ModelSheme textGreen = null; // текст самой доски, в состояниях (Куплен, Экипирован, Улучшен и т.д.)
	private ModelSheme textRed = null; // текст над доской, в состояниях (Куплен, Экипирован, Улучшен и т.д.)

	private GameObject item = null; // модель предмета, лежащая на карточке

	/// <summary>
	/// The root created for each card; moving it with SetParent or SetHiddenPosition moves the
	/// whole card.
	/// </summary>
	private GameObject container = null;
	public GameObject Container {
		get {
			return this.container;
		}
	}
	private Transform containerTransform = null;
	public virtual bool HiddenCell {
		get {
			return false;
		}
	}
	private FontDrawer priceFont = null;
	private Transform priceFontTransform = null;
	private Transform priceIconTransform = null;
	private Mesh priceFontMesh = null;
	private Mesh priceIconMesh = null;
	protected bool useSpecialIcon = false;
	/// <summary>
	/// The board and all its children are switched only when the active flag actually differs.
	/// </summary>
	protected void SetVisiblePrice(bool visible)
	{
		if(board.gameObject.active != visible)
			board.gameObject.SetActiveRecursively(visible);
	}
	protected void UseSpecialIcon()
	{
	}
	
	/// <summary>
	/// Order matters here. MakeMarketFontText reads board's named objects, so it must follow the
	/// board's creation, and the state setters play animations on board, textGreen, textRed and
	/// guiShine, so they come last. The shine is created at SHINE_OFFSET while the board is still
	/// at the origin, so after parenting it sits at that offset from the board.
	/// </summary>
	public MarketCell(int coloumn, int row)
	{
		board = (ModelSheme)MonoBehaviour.Instantiate(MarketVisualModel.Instance.PrefabBoard, Vector3.zero, Quaternion.identity);
		textGreen = (ModelSheme)MonoBehaviour.Instantiate(MarketVisualModel.Instance.PrefabTextGreen, Vector3.zero, Quaternion.identity);
		textRed = (ModelSheme)MonoBehaviour.Instantiate(MarketVisualModel.Instance.PrefabTextRed, Vector3.zero, Quaternion.identity);
		shine = (ModelSheme)MonoBehaviour.Instantiate(MarketVisualModel.Instance.PrefabShine, SHINE_OFFSET, Quaternion.identity);

		container = new GameObject("MarketCellContainer");
		containerTransform = container.transform;

		Transform btBoard = board.transform;
		btBoard.parent = containerTransform;

		Transform btShine = shine.transform;
		btShine.parent = btBoard;

		guiShine = btShine.gameObject.AddComponent<MarketGUI_Shine>();
		guiShine.Set(shine,MarketGUI_ShineController.Instance.ScaleCurve, MarketGUI_ShineController.Instance.PulseCurve);
		
		board.AddObjectToParent(textRed.transform, 0);
		board.AddObjectToParent(textGreen.transform, 1);
		// Registers this cell for the board's redHide cycle events, which AnimCycleEvent relies on
		// to finish a hide.
		board.AddCycleEvent( ANIM_NAME_BOARD_RED_HIDE, this);
		
		// Moves the board 0.3 along negative z, further than the item's extra -0.1 in AddItem.
		board.transform.Translate(0, 0, -0.3f);
		
		SetPositionsInGrid(coloumn, row);
		MakeMarketFontText();
		SetItemState(MarketCellItemStates.NotBought);
		SetItemActionState(MarketCellItemActionStates.Hidden);
		SetShineState(MarketCellItemActionStates.Hidden);
		SetItemAction(MarketCellItemActions.Hidden);
	}

	/// <summary>
	/// This is used in the constructor above, which is fine because static initializers run before
	/// any instance is built. BOARD_SHINE_OFFSET is a const, so its value is fixed whatever the
	/// declaration order.
	/// </summary>
	static readonly Vector3 SHINE_OFFSET = new Vector3(0f, BOARD_SHINE_OFFSET, -0.006f);
	
	private void MakeMarketFontText()
	{
		priceFontTransform = new GameObject("Price Text").transform;
		// Attaches the price text to the board's third named object.
		priceFontTransform.parent = board.GetNamedObjects()[2].transform;
		priceFontTransform.localPosition = new Vector3(0, 0.03f, -0.11f);
		
		priceFont = priceFontTransform.gameObject.AddComponent<FontDrawer>();
		priceFont.Font = MarketVisualModel.Instance.MarketFont;
		priceFont.Scale = new Vector2(0.008f, 0.008f);
		priceFont.renderer.sharedMaterial = MarketVisualModel.Instance.MarketFontMaterial;
		priceFont.renderer.castShadows = false;
		priceFont.renderer.receiveShadows = false;
		
		// Ends with an empty price, so a new card shows no price text.
		SetPrice(string.Empty);
	}
	private const float x_offset = 0.025f;
	private const float meshes_offset = 0.1f;
	/// <summary>
	/// Places text and icon side by side, centred as a pair with a meshes_offset gap, then shifts
	/// both right by x_offset. For example, with a text width of 0.5, an icon width of 0.2 and mesh
	/// centres at zero: totalWidth is 0.8, the text x is -0.4+0.25+0.025 = -0.125 and the icon x is
	/// 0.4-0.1+0.025 = 0.325. That leaves a 0.1 gap between the text's right edge at 0.125 and the
	/// icon's left edge at 0.225.
	/// </summary>
	private void AlignTextAndIcon()
	{
		Bounds tb = priceFontMesh.bounds;
		Bounds ib = priceIconMesh.bounds;
		
		Vector3 tp = priceFontTransform.localPosition;
		Vector3 ip = priceIconTransform.localPosition;
		
		float totalWidth = tb.size.x + ib.size.x + meshes_offset;
		float globalCenterX = totalWidth * 0.5f;
		float globalLeftBorder = -globalCenterX;
		
		tp.x = globalLeftBorder + tb.size.x * 0.5f + tb.center.x + x_offset;
		ip.x = globalCenterX - ib.size.x * 0.5f - ib.center.x + x_offset;
		
		priceFontTransform.localPosition = tp;
		priceIconTransform.localPosition = ip;
	}
	protected void SetPrice(string price)
	{
		// An empty string hides both the renderer and the FontDrawer. The text is still assigned,
		// and "..." is passed through without going through MakeSpaces.
		bool active = price != string.Empty;
		priceFont.renderer.enabled = active;
		priceFont.enabled = active;
		
		priceFont.Text = (price != "...")
						?MarketGUI_GoldPackInfo.MakeSpaces(price)
						:"...";
		
		// The icon follows the text's visibility and is realigned only while a price is shown.
		if(useSpecialIcon)
		{
			priceIconTransform.renderer.enabled = active;
			if(active)
				AlignTextAndIcon();
		}
	}
	public virtual void UpdatePrice(){}

	/// <summary>
	/// The column selects the parent transform and each row steps 4 units down, so row 2 lands at y
	/// = -8.
	/// </summary>
	public void SetPositionsInGrid(int coloumn, int row)
	{
		SetParent(MarketVisualModel.Instance.Coloumns[coloumn], new Vector3(0, -4*row, 0));
	}
	
	public void SetHiddenPosition()
	{
		// Parks the card far along negative z while keeping its current parent.
		containerTransform.localPosition = new Vector3(0, 0, -10000);
	}

	/// <summary>
	/// The local position is set after reparenting, so the offset is relative to the new parent.
	/// The rotation is reset in world space.
	/// </summary>
	public void SetParent(Transform parent, Vector3 offset)
	{
		containerTransform.parent = parent;
		containerTransform.localPosition = offset;
		containerTransform.rotation = Quaternion.identity;
	}

	/// <summary>
	/// Replaces the stored item reference and places the item 0.1 further along negative z than the
	/// given offset.
	/// </summary>
	public void AddItem(GameObject item, Vector3 offset)
	{
		this.item = item;
		Transform btItem = this.item.transform;
		btItem.parent = container.transform;
		btItem.localPosition = offset + new Vector3(0, 0, -0.1f); 
		btItem.rotation = Quaternion.identity;
	}

	public abstract bool Earn();
	public abstract void SetState(bool show);
	
	public abstract void SetJustState();
	
	public abstract void SetItemInfo();

	public void SetItemState(MarketCellItemStates itemState)
	{
		// Going from equipped straight to bought plays the just-bought text rather than the
		// settled bought text.
		if(_itemState == MarketCellItemStates.Equped && itemState == MarketCellItemStates.Bought)
		{
			textGreen.Play(ANIM_NAME_TEXT_GREEN_JUST_BOUGHT);
			_itemState = itemState;
			return;
		}
		switch (itemState) {
        case MarketCellItemStates.NotBought:
			textGreen.Play(ANIM_NAME_TEXT_GREEN_NOT_BOUGHT);
            break;
        case MarketCellItemStates.JustBought:
            textGreen.Play(ANIM_NAME_TEXT_GREEN_JUST_BOUGHT);
            break;
		case MarketCellItemStates.Bought:
            textGreen.Play(ANIM_NAME_TEXT_GREEN_BOUGHT);
            break;
		case MarketCellItemStates.JustEqupied:
            textGreen.Play(ANIM_NAME_TEXT_GREEN_JUST_EQUIPED);
            break;
		case MarketCellItemStates.Equped:
            textGreen.Play(ANIM_NAME_TEXT_GREEN_EQUIPED);
            break;
		case MarketCellItemStates.JustUpgraded:
			// A repeated JustUpgraded request does not restart its animation.
			if(_itemState != MarketCellItemStates.JustUpgraded)
				textGreen.Play(ANIM_NAME_TEXT_GREEN_JUST_UPGRADED);
            break;
		case MarketCellItemStates.Upgraded:
			// While JustUpgraded is running, an Upgraded request is ignored and the state is not
			// changed. AnimCycleEvent clears this once the animation cycle completes.
			if(_itemState == MarketCellItemStates.JustUpgraded)
				return;
            textGreen.Play(ANIM_NAME_TEXT_GREEN_UPGRADED);
            break;
        }
		 _itemState = itemState;
	}
	
	/// <summary>
	/// Hidden has no case here; it only records the action, and the red text is hidden through
	/// SetItemActionState instead.
	/// </summary>
	public void SetItemAction(MarketCellItemActions itemAction)
	{
		_itemAction = itemAction;
		switch (itemAction) {
        case MarketCellItemActions.Buy:
            textRed.Play(ANIM_NAME_TEXT_RED_BUY);
            break;
        case MarketCellItemActions.Get:
            textRed.Play(ANIM_NAME_TEXT_RED_GET);
            break;
		case MarketCellItemActions.Equip:
            textRed.Play(ANIM_NAME_TEXT_RED_EQUIP);
            break;
        case MarketCellItemActions.Upgrade:
            textRed.Play(ANIM_NAME_TEXT_RED_UPGRADE);
            break;
        }
	}

	/// <summary>
	/// This is false during the Hide animation as well as when Hidden.
	/// </summary>
	protected bool isRedBoardShowed {
		get {
			return _itemActionState == MarketCellItemActionStates.Show;
		}
	}
	
	public void SetItemActionState(MarketCellItemActionStates itemActionState)
	{
		// From Hidden, only a Show request is accepted. Show on an already shown board plays the
		// jump animation, while Hide plays redHide and stays in Hide until the cycle event
		// arrives.
		if(_itemActionState == MarketCellItemActionStates.Hidden && itemActionState != MarketCellItemActionStates.Show) return;
		switch (itemActionState) {
        case MarketCellItemActionStates.Hidden:
            board.Play(ANIM_NAME_BOARD_RED_HIDDEN);
			textRed.Play("hidden");
            break;
        case MarketCellItemActionStates.Show:
			if(_itemActionState != MarketCellItemActionStates.Show)
            	board.Play(ANIM_NAME_BOARD_RED_SHOW);
			else
            	board.Play(ANIM_NAME_BOARD_RED_JUMP);
            break;
        case MarketCellItemActionStates.Hide:
			if(_itemActionState == MarketCellItemActionStates.Hidden) return;
            board.Play(ANIM_NAME_BOARD_RED_HIDE);
            break;
        }
		 _itemActionState = itemActionState;
	}

	/// <summary>
	/// Hide and Hidden both simply deactivate the shine, so neither has a fade of its own.
	/// </summary>
	public void SetShineState(MarketCellItemActionStates shineState)
	{
		_shineState = shineState;
		switch (shineState) {
        case MarketCellItemActionStates.Hidden:
			guiShine.Deactivate();
            break;
        case MarketCellItemActionStates.Show:
			guiShine.Activate();
            break;
        case MarketCellItemActionStates.Hide:
			guiShine.Deactivate();
            break;
        }
	}

	public virtual void AnimEvent (string eventName, ModelSheme mdScheme)
	{
	}
	
	public virtual void AnimCycleEvent (string animName, ModelSheme mdScheme)
	{
		switch(animName)
		{
		// The state is set to Show first so that the guard in SetItemActionState cannot swallow
		// this Hidden request. The request then plays the hidden board and red text, and the
		// action is cleared.
		case ANIM_NAME_BOARD_RED_HIDE:
			_itemActionState = MarketCellItemActionStates.Show;
			SetItemActionState(MarketCellItemActionStates.Hidden);
			SetItemAction(MarketCellItemActions.Hidden);
			break;
        // Resetting to NotBought lets the following Upgraded request pass the JustUpgraded guard
        // and play the settled upgraded text.
        case ANIM_NAME_TEXT_GREEN_JUST_UPGRADED:
			_itemState = MarketCellItemStates.NotBought;
			SetItemState(MarketCellItemStates.Upgraded);
			break;
		}
	}

	public virtual void Update()
	{
	}

	public virtual bool CanBuy {
		get {
			return false;
		}
	}
	
	/** имена анимаций доски (красной в панели действий) */
	private const string ANIM_NAME_BOARD_RED_HIDDEN = "redHidden";
	private const string ANIM_NAME_BOARD_RED_SHOW = "redShow";
	private const string ANIM_NAME_BOARD_RED_HIDE = "redHide";
	private const string ANIM_NAME_BOARD_RED_JUMP = "redJump";
	
	/** имена анимаций текста (зеленой надписи о состоянии) */
	private const string ANIM_NAME_TEXT_GREEN_NOT_BOUGHT = "notBought";
	private const string ANIM_NAME_TEXT_GREEN_JUST_BOUGHT = "justBought";
	private const string ANIM_NAME_TEXT_GREEN_BOUGHT = "bought";
	private const string ANIM_NAME_TEXT_GREEN_JUST_EQUIPED = "justEquiped";
	private const string ANIM_NAME_TEXT_GREEN_EQUIPED = "equiped";
	private const string ANIM_NAME_TEXT_GREEN_JUST_UPGRADED = "justUpgraded";
	private const string ANIM_NAME_TEXT_GREEN_UPGRADED = "upgraded";
	
	/** имена анимаций текста (красного текста с действиями) */
	private const string ANIM_NAME_TEXT_RED_BUY = "buy";
	private const string ANIM_NAME_TEXT_RED_GET = "get";
	private const string ANIM_NAME_TEXT_RED_EQUIP = "equip";
	private const string ANIM_NAME_TEXT_RED_UPGRADE = "upgrade";
	private const string ANIM_NAME_TEXT_RED_HIDDEN = "hidden";
	
	/** имена анимаций бликов на карточках */
	private const string ANIM_NAME_SHINE_HIDDEN = "hidden";
	private const string ANIM_NAME_SHINE_SHOW = "show";
	private const string ANIM_NAME_SHINE_HIDE = "hide";
	/// <summary>
	/// This is the shine's height above the board origin, used in SHINE_OFFSET.
	/// </summary>
	private const float BOARD_SHINE_OFFSET = 2.0f;
}
