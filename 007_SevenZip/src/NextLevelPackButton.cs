/*
 * Page button that steps the level picker to the next or previous pack by adding its serialized
 * count (1 or -1) to the current pack id. Show registers it with the button listener and places it
 * at the top of the view, to the side of centre given by count. Hide unregisters it. SetScale
 * sizes the sprite and hit box.
 */
using UnityEngine;

/// <summary>
/// Кнопка перехода между страницами наборов.
/// </summary>
public class NextLevelPackButton : BoxButton
{
    //Какую сторону перехода обозначает кнопка (1-следующая; -1-предыдущая)
    [SerializeField]
    int count = 1;

    exSprite sprite;

    public void SetScale(float scale)
    {
        // The sprite is fetched lazily because SetScale and Hide may run before Awake has cached
        // it.
        if (sprite == null)
            sprite = transform.GetComponent<exSprite>();

        sprite.scale = new Vector2(scale, scale);
        // Hit box equals the scaled sprite, with offsets at minus half of each size.
        offset_x = (ph = sprite.width * scale) / (-2.0f);
        offset_y = (height = sprite.height * scale) / (-2.0f);
    }

    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);

        // Viewport x is 0.5+count/8, so 0.625 for next and 0.375 for previous, at 0.8 of screen
        // height. z keeps the button's own depth.
        var pos = LevelPickerScreen.Instance.CurrentCamera.ViewportToWorldPoint(new Vector3(0.5f + count / 8.0f, 0.8f, 0));
        pos.z = transform.position.z;
        transform.position = pos;
        sprite.enabled = true;
    }

    public void Hide()
    {
        if (sprite == null)
            sprite = transform.GetComponent<exSprite>();

        BoxButtonListener.GetInstance().RemoveButton(this);
        sprite.enabled = false;
    }

    public override void Down()
    {
		transform.localScale = Vector3.one * 1.1f;
    }

    public override void Click()
    {
		Out();
        // The pack enum is stepped through its integer value; e.g. a count of 1 on pack n asks for
        // pack n+1.
        LevelPickerScreen.Instance.ShowLevels(
            (Constants.LevelPack)((int)LevelPickerScreen.Instance.LevelPack + count));
    }

    public override void Out()
    {
		transform.localScale = Vector3.one;
    }

    void Awake()
    {
        sprite = transform.GetComponent<exSprite>();
    }
}
