/*
 * Moves the player on to the next location from the game-over screen. Awake computes a resting
 * spot from the camera width and the rightmost child renderer, sets the sprite scale and starts
 * hidden. Show registers the button, dims the plate and icon when the next location is not
 * unlocked, and slides the button in from 10 units to the right at a scale of 1.2. Click asks
 * LocationManager whether the press may go ahead and loads the next location only then. Down and
 * Out switch between the pushed and normal sprites while keeping 1.2 as the base scale.
 */
using UnityEngine;

public class RSNextButton : BoxButton
{
    //our instance
    protected static RSNextButton instance;

    //sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME);
    private const string FIRST_SPRITE_NAME = "gameover_next_lvl";

    //sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME);
    private const string SECOND_SPRITE_NAME = "gameover_next_lvl_pushed";

    //sprite
    private exSprite sprite;

    //plate
    [SerializeField] private exSprite plate;

    //iterpolator
    private Interpolator inter;

    //normal position
    private Vector3 normalPos;

    //get our instance
    public static RSNextButton GetInstance()
    {
        return instance;
    }

    //Awake
    void Awake()
    {
        //gets instance
        instance = this;

        //get sprite
        sprite = GetComponent<exSprite>();

        //get interpolator
        inter = GetComponent<Interpolator>();

        //normal position
        normalPos = transform.localPosition;

        // Starts at 0, so child renderers whose bounds centre is left of x = 0 cannot lower the
        // result.
        float maxOffset = 0;

        Renderer[] renderers = GetComponentsInChildren<Renderer>();

        foreach (Renderer r in renderers)
        {
            // r.bounds is in world space, so this takes the largest world-space centre x among
            // this object and its children.
            maxOffset = MathUtil.Max(maxOffset, r.bounds.center.x);
        }

        // The resting x is halfway between cameraWidth and the largest centre x; a cameraWidth of
        // 10 and a largest centre of 2 give x = 6.
        normalPos.x = (UIComponentCamera.cameraWidth + maxOffset) * 0.5f;
        normalPos.y = -2.75f;

        //scale
        sprite.scale = new Vector2(0.013f, 0.013f);

        //hide
        Hide();
    }

    //show
    public void Show()
    {
        //add clickable
        BoxButtonListener.GetInstance().AddButton(this, ButtonLayerIDs.LayersIDs.RoundScreen);

        //set activity
        sprite.enabled = true;
        plate.enabled = true;

        // Locked means any state other than Unlocked for the location after the last chosen one.
        bool locked = LocationManager.GetState(LocationManager.NextLocation(LocationManager.GetLastChoosedLocation())) != LocationManager.State.Unlocked; 
        // When locked, the plate drops to 0.55 alpha and the icon to 0.35; otherwise both get full
        // alpha, because Show rewrites the colors each time.
        plate.color = locked ? new Color(1, 1, 1, 0.55f) : new Color(1, 1, 1, 1);
        sprite.color = locked ? new Color(1, 1, 1, 0.35f) : new Color(1, 1, 1, 1);

        //normal position
        inter.SetTo(normalPos);

        //start position
        transform.localPosition = normalPos + new Vector3(10, 0, 0);
        // 1.2 is the base scale for this button, and Down and Out work from it.
        transform.localScale = Vector3.one * 1.2f;

        //set position for interapolator
        inter.SetFrom(transform.localPosition);

        inter.SetState(InterpolationState.ShowUp);
        inter.Play();

        //change sprite
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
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
    }

    //pressed
    public override void Down()
    {
        //change sprite
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        // The pressed scale is 1.1 times the base, which is 1.32.
        transform.localScale = Vector3.one * 1.1f * 1.2f;
    }

    //clicked
    public override void Click()
    {
        //change to original
        Out();

        // The click always registers, even when the location is locked; NextButtonPress decides
        // whether loading happens.
        if (LocationManager.NextButtonPress())
        {
            LocationManager.LoadNextLocation();
        }
    }

    //release
    public override void Out()
    {
        //change to original
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one * 1.2f;
    }

    //iterpolator
    public AnimationCurve Curve
    {
        set { inter.Curve = value; }
        get { return inter.Curve; }
    }
}
