/*
 * A menu button built from a stretched centre sprite, left and right end sprites, and a text
 * label. SetScale gives every child sprite one scale, sizes the label, widens the centre sprite,
 * and then fits the hit box to the centre's scaled size. Show and Hide switch all child planes on
 * or off and register or remove the button at MainMenu priority. A press enlarges the button by
 * 10%, and a click restores it.
 */
using UnityEngine;

public class iCloudButton : BoxButton
{
    [SerializeField]
    protected exSprite left;
    [SerializeField]
    protected exSprite right;
    [SerializeField]
    protected exSpriteFont text;
    protected exSprite center;

    public float SpriteHeigth
    {
        get
        {
            return center.height;
        }
    }

    public virtual void SetScale(float scale)
    {
        Vector2 newScale = new Vector2(scale, scale);
        exSprite[] sprites = GetComponentsInChildren<exSprite>();
        foreach (exSprite sp in sprites)
            sp.scale = newScale;
        text.scale = newScale * 0.4f;
        // For example, scale 0.8 with a right sprite 10 wide gives (124 − 8) / 10 = 11.6 for the
        // centre's x scale, while y stays 0.8.
        newScale.x *= 155f;// my sprite size
        newScale.x = newScale.x - right.scale.x * right.width;
        // Fallback in case SetScale runs before center has been cached.
        if (center == null)
            center = GetComponent<exSprite>();
        newScale.x /= 10; //10, because i have 10 small pieces of borders
        center.scale = newScale;
        text.transform.localPosition = new Vector3(0, center.height * center.scale.y * 0.05f, -1f);

        // The hit box matches the centre sprite's scaled width and height and is centred on the
        // button.
        offset_x = (ph = center.width * center.scale.x) / -2f;
        offset_y = (height = center.height * center.scale.y) / -2f;
    }

    public virtual void Show()
    {
        exPlane[] planes = GetComponentsInChildren<exPlane>();
        foreach (exPlane pl in planes)
            pl.enabled = true;
        BoxButtonListener.GetInstance().AddButton(this, ListenerPriority.MainMenu);
    }
    public virtual void Hide()
    {
        exPlane[] planes = GetComponentsInChildren<exPlane>();
        foreach (exPlane pl in planes)
            pl.enabled = false;
        BoxButtonListener.GetInstance().RemoveButton(this);
    }

    public override void Down()
    {
        transform.localScale = Vector3.one * 1.1f;  
    }

    public override void Click()
    {
        Out();
    }

    public override void Out()
    {
        transform.localScale = Vector3.one;         
    }

    void Awake()
    {
        center = GetComponent<exSprite>();
    }

    protected virtual void OnDestroy()
    {

    }
}
