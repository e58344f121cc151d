using UnityEngine;

/// <summary>
/// Class to control behaviour of any button filtering the products by categories.
/// </summary>
public class MarketUI_CategoryButton : MonoBehaviour
{
    // Flags of categories positions that are stored in the Points container.
    [SerializeField]
    private Transform positionFolded;
    [SerializeField]
    private Transform positionUnFolded;

	// Pages' container.
	[SerializeField]
	private MarketUI_Pages pages;
	// The pages' category the button filters.
	[SerializeField]
	private MarketUI_Pages.PagesCategoryType type;
	// Folding animation controller.
	[SerializeField]
	private MarketUI_Folding foldingAnimation;
	// Default fold position.
	[SerializeField]
	private bool folded;
	// This category's sprite.
	[SerializeField]
	private exSprite frontSprite;
	// The other categories buttons related to this.
	[SerializeField]
	private MarketUI_CategoryButton[] otherCategoryButtons;
	// This category is opened by default.
	[SerializeField]
    private bool isDefaultCategory;
    // How many items can be bought in this category.
    [SerializeField]
    private Transform itemsToBuyTransform;
    [SerializeField]
    private exSprite itemsToBuySprite;
    [SerializeField]
    private exSpriteFont itemsToBuyFont;
    // Sounds' container.
	[SerializeField]
	private MarketUI_Sounds sounds;

	// Number of the items that can be bought in this category.
    public void UpdateItemsToBuy()
    {
        if (itemsToBuyTransform == null) { return; }
        int newCount = pages.GetItemsToBuy(type);
        itemsToBuySprite.enabled = (newCount > 0);
        itemsToBuyFont.enabled = (newCount > 0);
        itemsToBuyFont.text = newCount.ToString();
    }

	private const string tex_heart_active 		= "heart_active_button_head_rope";
	private const string tex_helmet_active 		= "helmit_active_button_head_rope";
	private const string tex_purse_active 		= "_0039_purse_active_button";
	
	private const string tex_heart_inactive 	= "heart_inactive_button_head_rope";
	private const string tex_helmet_inactive 	= "helmit_inactive_button_head_rope";
	private const string tex_purse_inactive 	= "_0040_purse_inactive_button";
	
	private int GetActiveIndex()
	{
		return frontSprite.atlas.GetIndexByName((type ==MarketUI_Pages.PagesCategoryType.HEART) 	? tex_heart_active :
												(type ==MarketUI_Pages.PagesCategoryType.HELMET) 	? tex_helmet_active : tex_purse_active);
	}
	
	private int GetNotActiveIndex()
	{
		return frontSprite.atlas.GetIndexByName((type ==MarketUI_Pages.PagesCategoryType.HEART) 	? tex_heart_inactive :
												(type ==MarketUI_Pages.PagesCategoryType.HELMET) 	? tex_helmet_inactive : tex_purse_inactive);
	}
	
    // Button Texture control.
    public void SetSprite(bool isActive)
    {
        frontSprite.SetSprite(frontSprite.atlas, isActive ? GetActiveIndex() : GetNotActiveIndex());	
	}

    public void Set(bool soundsEnabled = false)
    {
        // Check for repeated pressing.
        if (enabled == true && frontSprite.index == GetActiveIndex()) {return;}
        // Setting the category.
        pages.SetCategory(type);
        // Set folding position.
        foldingAnimation.StartAnimation(0.0f);
        
        // Other categories buttons control.
		// Main sprite: Set ON.
        SetSprite(true);
        // Secondary sprites: Set OFF.
        if (otherCategoryButtons != null && otherCategoryButtons.Length > 0)
        {
            foreach (MarketUI_CategoryButton b in otherCategoryButtons)
            {
                b.SetSprite(false);
            }
        }
        // Sound.
        if (soundsEnabled) { sounds.SelectCategory(type); }

		// Re-enables the component, since Awake disables it for the default category before the
		// first Set.
		enabled = true;
	}

	// Opens the default category on awake.
    void Awake()
    {
        if (isDefaultCategory)
        {
			enabled = false;
            Set();
        }
	}

	// Folding/Unfolding handler.
    void LateUpdate()
    {
        // The position is applied in LateUpdate each frame, after the animated anchor transforms
        // move, so the button follows them.
        transform.position = folded ? positionFolded.position : positionUnFolded.position;
	}
}
