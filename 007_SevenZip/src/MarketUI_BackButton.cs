using UnityEngine;

/// <summary>
/// Class that controls the behaviour of the "\/" back button on the market.
/// </summary>
[ExecuteInEditMode]
public class MarketUI_BackButton : MonoBehaviour
{
	// Rect of button in WorldSpace.
    [SerializeField]
    private Rect rect;
    // Camera that shows the market.
    [SerializeField]
    private Camera CameraUI;
    // Sprite this script controls.
    [SerializeField]
    private exSprite hidableSprite;
    // Market's open/close animation.
	[SerializeField]
	private MarketUI_Opening openAnimation;
	// Sounds' container.
	[SerializeField]
	private MarketUI_Sounds sounds;
		
	/// <summary>
	/// Switches the visibility of the Button sprite and any activity.
	/// </summary>
	/// <param name="visible"> The desired state of visibility and activity </param>
    public void VisibleSprite(bool visible)
    {
        hidableSprite.enabled = visible;
        enabled = visible;
    }

    /// <summary>
    /// The button hides and disables itself before closing, so it cannot fire again while the close
    /// animation plays.
    /// </summary>
    private void Pressed()
    {
		VisibleSprite(false);
		
		sounds.BackButtonPressed();
		openAnimation.Close();
    }
    
    void Awake()
    {
        // Check for manual assigment of the camera.
        if (CameraUI == null)
        {
            CameraUI = Camera.mainCamera;
        }
    }

    void Update ()
	{
		// Moving rect to the transform's position.
        Vector2 transformPosition = transform.position;
        // The serialized rect is relative to the object, so it is moved to the current world
        // position each frame before the hit test.
        Rect rectAtPos = rect;
        rectAtPos.center += transformPosition;
        // Press detection runs in Update, so a disabled component or one hidden by
        // VisibleSprite(false) ignores all input.
        if (InputSwitcher.GetPointerDown(0) && rectAtPos.Contains(CameraUI.ScreenToWorldPoint(InputSwitcher.GetPointerPosition(0))))
        {
            Pressed();
        }
    }
}
