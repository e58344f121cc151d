using UnityEngine;

/// <summary>
/// General class that controls any activation button.
/// </summary>
[ExecuteInEditMode]
public class MarketUI_Button : MonoBehaviour
{
	// Rect of the button in WorldSpace.
	[SerializeField]
	private Rect rect;
	// Pressed action for a Category Specific Button.
	[SerializeField]
	private MarketUI_CategoryButton categoryButton;
	// Pressed action for Pages Navigation Button.
	[SerializeField]
	private MarketUI_Pages pages;
	/// <summary>
	/// Chooses the direction for a page-navigation button: true moves forward, false moves back.
	/// </summary>
	[SerializeField]
	private bool nextPage;
	// Check for disabled buttons on the last and first pages.
	[SerializeField]
	private bool forceDisable;
	// Target Camera.
	[SerializeField]
	private Camera CameraUI;

	private void CategorySelect()
	{
        // Returns true if it's a CategoryButton.
		if (categoryButton != null)
        {
            categoryButton.Set(true);
		}
        else
        if (pages != null)
		{
            if (nextPage)
            {
                pages.NextPage();
            }
            else
            {
                pages.PrevPage();
            }
		}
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
        // Check for forceDisable.
        if (forceDisable) { return; }
        // Moving rect to the transform's position.
        Vector2 transformPosition = transform.position;
        Rect rectAtPos = rect;
        // The rect is moved to the current world position, so the button can move while its hit
        // area stays in place relative to it.
        rectAtPos.center += transformPosition;
        if (InputSwitcher.GetPointerDown(0) && rectAtPos.Contains(CameraUI.ScreenToWorldPoint(InputSwitcher.GetPointerPosition(0))))
        {
            CategorySelect();
        }
    }
}
