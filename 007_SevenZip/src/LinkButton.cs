/*
 * Button that opens its serialized url when clicked. It hides itself in Awake, and Show and Hide
 * toggle its exSprite and register or unregister it with the BoxButtonListener singleton. Down
 * enlarges it by 10%, while Out and Click restore normal scale.
 */
using UnityEngine;


public class LinkButton : BoxButton
{
    /// <summary>
    /// Looks up the exSprite on first use and caches it in the private field.
    /// </summary>
    protected exSprite Sprite
    {
        get
        {
            if(sprite == null)
            {
                sprite = GetComponent<exSprite>();
            }

            return sprite;
        }
    }

    public void Show()
    {
        Sprite.enabled = true;
        BoxButtonListener.GetInstance().AddButton(this, 1);
    }
    public void Hide()
    {
        Sprite.enabled = false;
        BoxButtonListener.GetInstance().RemoveButton(this);
    }

    public override void Down()
    {
        transform.localScale = Vector3.one * 1.1f;
    }

    public override void Click()
    {
        Out();

        // With a null or empty url a click only resets the scale.
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
    }

    public override void Out()
    {
        transform.localScale = Vector3.one;
    }

    private void Awake()
    {
        Hide();
    }

    private exSprite sprite;
    [SerializeField]
    protected string url;
}
