/*
 * Drives the shop button on the result screen. Awake records the static instance, caches the
 * sprite and interpolator, builds a count badge as a child and starts hidden. Start registers the
 * button with MarketVisualModel as a badge holder, and UpdateBadge passes counts to the badge.
 * Show registers the button with BoxButtonListener, slides it up from 10 units below its resting
 * spot and then asks MarketVisualModel to refresh badges. Down and Out swap between the pushed and
 * normal atlas sprites and scale, and Click forwards to MarketPlace's own button.
 */
using UnityEngine;

public class RSMarketButton : BoxButton, MarketVisualModel.MarketPlaceBadge
{
    //our instance
    protected static RSMarketButton instance;

    //sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME);
    private const string FIRST_SPRITE_NAME = "big_shop_button";

    //sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME);
    private const string SECOND_SPRITE_NAME = "big_shop_button_puhed";

    //get our instance
    public static RSMarketButton GetInstance()
    {
        // Returns whichever instance ran Awake last; it is null until one has.
        return instance;
    }

    //sprite
    private exSprite sprite;

    //plate
    [SerializeField] private exSprite plate;

    //iterpolator
    private Interpolator inter;

    //normal position
    private Vector3 normalPos;

    //badge for botton
    private MarketGUI_Badge badge;

    //set new layer to object and all its children
    private void SetLayerToBadge(Transform root, int layer)
    {
        // Recursive walk that sets the layer on root and then on every descendant, so the whole
        // badge hierarchy ends up on one layer.
        root.gameObject.layer = layer;
        foreach (Transform child in root)
        {
            SetLayerToBadge(child, layer);
        }
    }

    //update badges
    public void UpdateBadge(int count)
    {
        badge.SetValue(count);
    }

    //check do we need update
    public bool NeedUpdate()
    {
        // Visibility is read from the sprite, which Show turns on and Hide turns off, so a hidden
        // button reports false.
        return sprite.enabled;
    }

    //Awake
    void Awake()
    {
        //get instance
        instance = this;

        //get sprite
        sprite = GetComponent<exSprite>();
        
        //get interpolator
        inter = GetComponent<Interpolator>();

        //normal position
        normalPos = transform.localPosition;
        // Only x and y are overridden and z keeps the scene value, so the resting spot is (-7.5,
        // -4.2) wherever the button was placed in the editor.
        normalPos.x = -7.5f;
        normalPos.y = -4.2f;

        Transform parent = transform;
        // The badge is parented to this transform at the origin, then moved to (1, 1, -0.1), which
        // puts it up and to the right and slightly forward along z.
        badge = MarketGUI_Badge.CreateBadge(MarketVisualModel.Instance.BadgeModel, MarketVisualModel.Instance.CategoryTextFont,
            MarketVisualModel.Instance.CategoryTextMaterial, parent, Vector3.zero);
        badge.transform.localScale = Vector3.one;
        badge.transform.localPosition = new Vector3(1, 1, -0.1f);
        SetLayerToBadge(badge.transform, LayerMask.NameToLayer("UI_Components"));
        // Hide uses sprite, plate and badge, so it has to come after all three are assigned.
        Hide();
    }
    void Start()
    {
        // Registers this button with MarketVisualModel so badge counts can be pushed to it through
        // UpdateBadge.
        MarketVisualModel.Instance.AddMarketPlace(this);
    }
    //show
    public void Show(bool shiny = true)
    {
        //add clickable
        BoxButtonListener.GetInstance().AddButton(this, ButtonLayerIDs.LayersIDs.RoundScreen);

        //set activity
        sprite.enabled = true;
        plate.enabled = true;

        //change sprite
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));

        //scale
        sprite.scale = new Vector2(0.01f, 0.01f);

        //normal position
        inter.SetTo(normalPos);

        //start position
        transform.localPosition = normalPos - new Vector3(0, 10, 0);
        // Resets the 1.1 pressed scale that Down may have left on the transform.
        transform.localScale = Vector3.one;

        //set position for interapolator
        inter.SetFrom(transform.localPosition);

        // The interpolator moves from 10 units below to normalPos, for example from (-7.5, -14.2)
        // to (-7.5, -4.2); both SetTo and SetFrom are called before Play.
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
        // The badge is cleared to 0 first and is then refilled by UpdateBadges below, but only
        // when MarketVisualModel exists.
        badge.SetValue(0);

        if (MarketVisualModel.Instance != null)
        {
            MarketVisualModel.Instance.UpdateBadges();
        }


    }

    //hide
    public void Hide()
    {
        //remove clickable
        BoxButtonListener clickable = BoxButtonListener.GetInstance();
        if (clickable != null)
        {
            clickable.RemoveButton(this);
        }

        //disable
        sprite.enabled = false;
        plate.enabled = false;
        
        // Clears the badge count so it shows nothing while the button is hidden.
        badge.SetValue(0);
    }
    
    //pressed
    public override void Down()
    {
        //change sprite
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        // Rebuilds the shared mesh from the new sprite right away instead of waiting for a later
        // update.
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one * 1.1f;
    }

    //clicked
    public override void Click()
    {
        //change to original
        Out();

        // The shop action itself is done by MarketPlace's button; this class only handles the look
        // of its own button.
        MarketPlace.Instance.Button.Click();
    }

    //release
    public override void Out()
    {
        //change to original
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one;
    }

    //iterpolator
    public AnimationCurve Curve
    {
        set { inter.Curve = value; }
        get { return inter.Curve; }
    }
}
