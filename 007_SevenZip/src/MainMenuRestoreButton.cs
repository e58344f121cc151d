/*
 * Restores in-app purchases from the main menu. It switches between a pressed and a released mesh
 * renderer and grows slightly while held, and SetScale sizes both the visual and the hit box.
 */
using UnityEngine;

/// <summary>
/// Buttons for main menu
/// Button restore purchases
/// </summary>
public class MainMenuRestoreButton : BoxButton, IMainMenuButton
{
    [SerializeField]
    MeshRenderer presed, released;

    Vector3 normScale;

    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);

        presed.enabled = false;
        released.enabled = true;
    }

    public void Hide()
    {
        BoxButtonListener.GetInstance().RemoveButton(this);

        foreach (exSprite sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.enabled = false;
        }
        
        presed.enabled = false;
        released.enabled = false;
    }

    /// <summary>
    /// The scale is first reduced by 0.9. For example, 1 becomes 0.9, which gives a localScale of
    /// about 128.26, ph = 241.2 and height = 154.125. The negative half offsets center the hit box
    /// on the button.
    /// </summary>
    public void SetScale(float scale)
    {
        scale *= 0.9f;

        float tmp = scale * 1.0634921f;
        tmp *= 134f;
        normScale = new Vector3(tmp, tmp, 1);

        transform.localScale = normScale;

        this.ph = 134f * scale * 2f;
        this.height = 137f * scale * 1.25f;

        offset_x = ph / -2f;
        offset_y = height / -2f;
    }

    public void SetBadgeValue(float f)
    {
    }


    public override void Down()
    {
        // Enlarged by 1.21 while held; Out restores normScale.
        this.transform.localScale = normScale * 1.1f * 1.1f;
        released.enabled = false;
        presed.enabled = true;
    }

    public override void Click()
    {
        Out();
        InAppPurchase.RestorePurchases();
    }

    public override void Out()
    {
        this.transform.localScale = normScale; 
        presed.enabled = false;
        released.enabled = true;
    }
}
