/*
 * Draws the in-game store with immediate-mode GUI, on a 1024-unit-wide virtual canvas that is
 * scaled to the real screen width. It stays disabled until the main thread signals the end of a
 * level, and it draws only while the player is a PlayerFall. Each OnGUI call first moves the panel
 * offset, then applies the matrix, and then draws categories, items, item details and two rotated
 * side buttons. The Market button toggles BoxButtonListener, sets the slide target to 0 or 924,
 * and requests item info when the panel opens. currentCategory and currentItem hold the selection
 * between frames.
 */
using UnityEngine;

public class FM_StoreUI : MonoBehaviour , IMainThread {
	[SerializeField]
	FM_Store store;
	
	GUIStyle styleCategory;
	GUIStyle styleCategorySelected;
	GUIStyle styleItem;
	GUIStyle styleItemSelected;
	GUIStyle styleDesc;
	GUIStyle styleBuy;
	GUIStyle styleBuyCant;

	FM_Category currentCategory;
	FM_Item currentItem;

	/// <summary>
	/// marketX is the slide target in virtual units, and realMarketX is the drawn position that is
	/// eased toward it.
	/// </summary>
	float marketX;
	float realMarketX;
	bool marketActive;

	private void DrawBackground(Rect rect) {
		GUI.Box(rect, string.Empty);
	}
	
	private bool DrawButton(Rect rect, int line, string text, GUIStyle style){
		float marginHorizontal = 10;
		float marginVertical = 10;
		float height = 40;
		
		float width = rect.width - marginHorizontal * 2;
		float y = rect.y + marginVertical * line + height * (line - 1);		
		return GUI.Button(new Rect(rect.x + marginHorizontal, y, width, height), text, style);
	}
	
	private void DrawCategories() {
		// For a 2048x1536 screen the scale is 2, so the virtual height is 768 and the panel is 568
		// tall.
		float scalingFactor = Screen.width/1024.0f ; 				
		var y = Screen.height / scalingFactor;			
		var rect = new Rect(100, 100, 362, y - 200);
		DrawBackground(rect);
		
		if(DrawButton(rect, 1, store.GoldCategory.categoryName, store.GoldCategory != currentCategory ? styleCategory : styleCategorySelected )){
			// Changing the category clears the item selection, so the detail panel never shows an
			// item from the other category.
			if(currentCategory != store.GoldCategory)
				currentItem = null;
			currentCategory = store.GoldCategory;
		}
		
		if(DrawButton(rect, 2, store.PowerUpsCategory.categoryName, store.PowerUpsCategory != currentCategory ? styleCategory : styleCategorySelected )){
												 			
			if(currentCategory != store.PowerUpsCategory)
				currentItem = null;
			currentCategory = store.PowerUpsCategory;
		}		
	}
	
	private void DrawItems(FM_Category category) {
		float scalingFactor = Screen.width/1024.0f ; 				
		var y = Screen.height / scalingFactor;			
		var rect = new Rect(562, 100, 362, y - 200);		
		DrawBackground(rect);
		
		for(int i = 0 ;i < category.items.Length; ++i) {		
			if(DrawButton(rect, 1 + i, category.items[i].itemName, category.items[i] != currentItem ? styleItem: styleItemSelected )){
				currentItem = category.items[i];
			}
		}
	}
		
	Matrix4x4 oldMatrix;
	private void DrawMarketPage(){		
		float scalingFactor = Screen.width/1024.0f; 				
		float height = Screen.height / scalingFactor;
					
		float buttonHeight = height - 200;
		float buttonWidth = 50;
		// The matrix is saved before the rotation so that DrawRestorePage can build its own
		// transform from it, instead of stacking on this -90° turn.
		oldMatrix = GUI.matrix;
		GUI.matrix *= Matrix4x4.TRS(new Vector3( 200 - buttonWidth , height * 0.5f, 0 ) , Quaternion2DHelper.RotationWithDegrees( -90 ) , Vector3.one );	
		if(GUI.Button(new Rect( - buttonHeight/2 , - 100, buttonHeight , buttonWidth ), "Market" , styleBuy)){
			// Opening the panel (listener enabled → target 0) disables the listener and fetches
			// item info. Closing it slides the panel back to 924 and enables the listener again.
			marketX = BoxButtonListener.GetInstance().enabled ? 0 : 924;	
			BoxButtonListener.GetInstance().enabled = !BoxButtonListener.GetInstance().enabled;							
			if(!BoxButtonListener.GetInstance().enabled){
				store.ReceiveItemsInfoFromAppStore();
			}
		}
	}
	
	private void DrawRestorePage(){		
		float scalingFactor = Screen.width/1024.0f; 		
		float height = Screen.height / scalingFactor;
							
		float buttonHeight = height - 200;
		float buttonWidth = 50;				
		GUI.matrix = oldMatrix * Matrix4x4.TRS( new Vector3( 924 - buttonWidth , height * 0.5f, 0 ) , Quaternion2DHelper.RotationWithDegrees( 90 ) , Vector3.one );		
		if(GUI.Button(new Rect( - buttonHeight/2 , - 100, buttonHeight , buttonWidth ), "Restore" , styleBuy)){
		}
	}
	
	private GUIStyle GenerateStyleButton(Color color) {
		var style = new GUIStyle("TextField")	
			{ 
				normal = {textColor = color},
				alignment = TextAnchor.MiddleCenter,
				fontStyle = FontStyle.Bold,
				hover = { textColor = Color.cyan },
				active = { textColor = Color.cyan },
			};
		return style;
	}
	
	private GUIStyle GenerateStyleInfo(Color color) {
		var style = new GUIStyle("Box")	
			{ 
				normal = {textColor = color},
				alignment = TextAnchor.MiddleCenter,
				fontStyle = FontStyle.Bold,
			};
		return style;
	}
	
	private void GenerateStyles() {
		styleCategory =GenerateStyleButton(Color.yellow);       
		styleCategorySelected = GenerateStyleButton(Color.red);
		styleItem = GenerateStyleButton(Color.yellow);
		styleItemSelected = GenerateStyleButton(Color.red);
		styleBuy  = GenerateStyleButton(Color.red);
        styleBuyCant  = GenerateStyleInfo(Color.red);		
		styleDesc = GenerateStyleInfo(Color.green);
	}

	private void SetGUI() {	
		float scalingFactor = Screen.width/1024.0f; 
		// The translation is multiplied by the scale because it is applied in screen pixels,
		// before the scale part of the transform takes effect.
		GUI.matrix *= Matrix4x4.TRS(new Vector3( realMarketX * scalingFactor, 0, 0 ) , Quaternion.identity, new Vector3( scalingFactor , scalingFactor , scalingFactor ));		
	}
	
	private void AnimateGUI() {
		// Eases realMarketX toward marketX with MathUtil.Lerp, at a rate of Time.fixedDeltaTime*2
		// per OnGUI call.
		realMarketX = MathUtil.Lerp(realMarketX , marketX , Time.fixedDeltaTime * 2);		 		
	}
	#region init logic	
	private void Init(){												
		// The store starts on power-ups with no item selected, and the panel is parked at 924.
		currentCategory = store.PowerUpsCategory;		
		marketX = realMarketX = 924;		
	}
	
	private bool MarketIsAvailable() {
		PlayObject playObject = GameInfo.GetInstance().Player;
		return playObject is PlayerFall;
	}
	
	#endregion
	
	/// <summary>
	/// OnGUI stays off until LevelEnd turns the component on.
	/// </summary>
	void Awake(){
		Init();
		MainThread.GetInstance().AddListener(this);
		enabled = false;
	}

	void OnGUI() {	
		
		// The calls must run in this order: the offset is eased and the matrix set before anything
		// is drawn, and DrawRestorePage relies on oldMatrix, which DrawMarketPage saves.
		if ( MarketIsAvailable() ) {		
			AnimateGUI();
			SetGUI();
			GenerateStyles();
			DrawCategories();
			DrawItems(currentCategory);
			DrawItemInfo(currentItem);
			DrawMarketPage();
			DrawRestorePage();
		} 
		
	}
	
	private void DrawItemInfo(FM_Item item){		
		// With no item selected, no detail panel is drawn.
		if(item == null)
			return;

		float scalingFactor = Screen.width/1024.0f ; 				
		var y = Screen.height / scalingFactor;
		// Buttons serve as labels here, and their click results are ignored. The four lines end
		// 200 units below the top of this 260-high box.
		var rect = new Rect(110, y - 370, 342, 260);
		DrawBackground(rect);
		
		DrawButton(rect, 1, "Name: " + item.Title, styleDesc);				
		DrawButton(rect, 2, "Desc: " + item.Description, styleDesc);
		DrawButton(rect, 3, "Cost: " + item.Price, styleDesc);
		DrawButton(rect, 4, "You Have: " + item.PurchasedCount(), styleDesc);					
		var can = item.CanBuy();
	}

	#region IMainThread implementation
	public void LevelStart ()
	{
		enabled = false;
	}

	public void LevelEnd ()
	{
		enabled = true;
		// Starting at 1024, past the 924 target, makes the panel slide in when the level ends.
		realMarketX = 1024;
	}

	public void PlayerDeath ()
	{
	}

	public void PlayerFinish ()
	{
	}

	public void PlayerDeathStart ()
	{
	}
	#endregion
}
