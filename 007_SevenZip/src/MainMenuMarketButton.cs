/*
 * Drives the main-menu market button: a click opens the marketplace, and a badge shows a count
 * that MarketVisualModel passes in after this button registers in Awake. Awake also builds the
 * badge on the UI_Components layer and creates a pointing-hand model as a child. While the hand
 * animates, the button moves 1 unit lower in z, and Update reapplies that z every frame until
 * OnHandAnimationEnd restores the stored value. Update also hides the marketplace once the visual
 * model no longer marks it shown.
 */
using UnityEngine;

public class MainMenuMarketButton : BoxButton, MarketVisualModel.MarketPlaceBadge, IMainMenuButton
{
	private const string PUSHED = "matket_pushed";
	private const string NORMAL = "market";
	
	[SerializeField]
	private MarketUI_Opening opening;
	
	[SerializeField]
	private ModelSheme mdButtonHand;
	
	private MarketHandButton buttonHand;
	
	private exSprite sprite;
	private Transform selfTransform;
	
	private bool antiInterpolatorForMarketHand;
	
	private exSprite child0;
	
	MarketGUI_Badge badge;
	
	public void Show()
	{
		BoxButtonListener.GetInstance().AddButton(this, 0);
		
		// Starts the hand only if the show-more panel is open.
		if (MainMenuShowMoreButton.OpenedStatic)
		{
			MarketHandButton.PlayActiveHand(false, 4);
		}
		
		// Stops Update from forcing the hand-animation z.
		antiInterpolatorForMarketHand = false;
		
		MarketVisualModel.Instance.UpdateBadges();
	}
	
	public void Hide()
	{
		BoxButtonListener.GetInstance().RemoveButton(this);
	}
	
	public void SetScale(float scale)
	{
		// Fetched here if still null, e.g. when SetScale is called before Awake.
		if (child0 == null)
		{
			child0 = transform.GetChild(0).GetComponent<exSprite>();
		}
		
		scale *= 0.9f;
		Vector2 scale2 = new Vector2(scale, scale);
		
		GetComponent<exSprite>().scale = scale2;
		child0.scale = scale2 * 1.25f;
		
		foreach(exSprite item in GetComponentsInChildren<exSprite>())
		{
			item.ForceUpdateMesh(item.transform.GetComponent<MeshFilter>().sharedMesh);
		}
		
		offset_x = (ph = child0.width * scale * 2.0f) / -2.0f;
		offset_y = (height = child0.height * scale * 1.25f) / -2.0f;
	}
    
    [SerializeField]
	private Material badgeMaterial;
    
    [SerializeField]
	private Material badgeFontMaterial;

	public void SetBadgeValue(float f)
	{
		// The factor is inverted, so f 1 gives the 0.6 badge at its starting position, f 0 the 0.8
		// badge at the far position, and f 0.5 a 0.7 badge.
		f = 1.0f - f;
		
		Transform tr = badge.transform;
		tr.localScale = MathUtil.Lerp(new Vector3(0.6f, 0.6f, 1.0f), new Vector3(0.8f, 0.8f, 1.0f), f);
		tr.localPosition = MathUtil.Lerp(new Vector3(0.5028896f, 0.5188549f, -0.6334499f), new Vector3(0.5904436f, 0.6122465f, -0.6334499f), f);
    }
	
    public override void Down()
    {
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(PUSHED), false);
        sprite.ForceUpdateMesh(this.GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one * 1.1f * 1.1f;
    }

    public override void Click()
    {
		Out();
		
		// The marketplace is activated with its children before Show, then marked shown in the
		// visual model so that Update does not hide it again.
		MarketPlace.Instance.gameObject.SetActiveRecursively(true);
		MarketPlace.Instance.Show(-1);

		MarketVisualModel.Instance.Showed = true;
		
		FlurryManager.SendShop();
    }

	void Update()
	{
		// Hides the marketplace if the visual model has been marked not shown while the
		// marketplace is still up.
		if (!MarketVisualModel.Instance.Showed && MarketPlace.Instance.IsShowed)
		{
			MarketPlace.Instance.Hide();
		}
		
		if (antiInterpolatorForMarketHand)
		{
			// Keeps the button one unit below the z stored when the hand animation began.
			selfTransform.localPosition = new Vector3(selfTransform.localPosition.x, selfTransform.localPosition.y, stokeZsprite - 1.0f);
		}
	}
	
    public override void Out()
    {
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL), false);
        sprite.ForceUpdateMesh(this.GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one;
    }

	/// <summary>
	/// Recursively puts the badge and every child on the given layer and gives each renderer the
	/// badge material, except renderers already using the badge font material.
	/// </summary>
	private void SetLayerToBadge(Transform root, int layer)
	{
		root.gameObject.layer = layer;
		
		Renderer renderer = root.renderer;
		if (renderer != null && renderer.sharedMaterial != badgeFontMaterial)
		{
			renderer.sharedMaterial = badgeMaterial;
		}
	    
		foreach(Transform child in root)
		{
			SetLayerToBadge(child, layer);
		}
	}
	
	/// <summary>
	/// Always reports that an update is wanted.
	/// </summary>
	public bool NeedUpdate()
	{
		return true;
	}
	
	public void UpdateBadge(int count)
	{
		badge.SetValue(count);
	}
	
    void Awake()
    {
        sprite = transform.GetComponent<exSprite>();
		child0 = transform.GetChild(0).GetComponent<exSprite>();
		
		// Starts at the same position and 0.6 scale that SetBadgeValue gives for f 1.
		badge = MarketGUI_Badge.CreateBadge(
			MarketVisualModel.Instance.BadgeModel,
			MarketVisualModel.Instance.CategoryTextFont,
			badgeFontMaterial,
			child0.transform,
			new Vector3(0.5028896f, 0.5188549f, -0.6334499f));
		badge.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
		
		SetLayerToBadge(badge.transform, LayerMask.NameToLayer("UI_Components"));
		
		MarketVisualModel.Instance.AddMarketPlace(this);
		
		// The hand is cloned from the serialized model, initialized, placed as a child at a small
		// offset and stopped until it is played.
		ModelSheme buttonHandScheme = (ModelSheme)ModelSheme.Instantiate(mdButtonHand);
		
		buttonHand = buttonHandScheme.GetComponent<MarketHandButton>();
		buttonHand.Initialize();
		buttonHand.transform.parent = transform;
		buttonHand.transform.localPosition = new Vector3(-0.05f, 0.0f, 0.5f);
		buttonHand.StopHand();
		
		// These handlers shift the button's z while the hand animates and restore it afterwards.
		buttonHand.OnAnimationStart += OnHandAnimationStart;
		buttonHand.OnAnimationEnd += OnHandAnimationEnd;
		selfTransform = transform;
		// Stored now, so the z is valid before any hand animation has run.
		stokeZsprite = selfTransform.localPosition.z;
    }
	
	private float stokeZsprite;
	private void OnHandAnimationStart()
	{
		// Records the current z before moving, so the end handler can restore it.
		stokeZsprite = transform.localPosition.z;
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, stokeZsprite - 1.0f);
		antiInterpolatorForMarketHand = true;
	}

	private void OnHandAnimationEnd()
	{
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, stokeZsprite);
		antiInterpolatorForMarketHand = false;
	}
}
