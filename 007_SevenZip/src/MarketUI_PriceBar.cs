/*
 * Shows an item's price either as text or as a bought/equipped sprite, with an optional dollar
 * sign and an item count; when the count changes on an enlarged bar, LateUpdate plays a
 * quarter-second pop-in of the count.
 */
using System;
using UnityEngine;

public class MarketUI_PriceBar : MonoBehaviour
{
    private const string TEX_NAME_BOUGHT = "bought_right";

    private const string TEX_NAME_EQUIPPED = "equiped_right";

    [SerializeField]
    private exSprite priceBarSprite;

    [SerializeField]
    private exSprite priceSprite;

    [SerializeField]
    private exSprite dollarSprite;

    [SerializeField]
    private exSpriteFont priceText;

    [SerializeField]
    private Transform quantityTransform;

    [SerializeField]
    private exSprite quantitySprite;

    [SerializeField]
    private exSpriteFont quantityFont;

    [SerializeField]
    private AnimationCurve animationCurve;

    private int tex_id_bought;

    private int tex_id_equipped;

    private float fromScale;

    private float time = 2f;

    private float toScale = 1f;

    private void Awake()
    {
        FindTexturesIDs();
    }

    private void FindTexturesIDs()
    {
        tex_id_bought = priceSprite.atlas.GetIndexByName(TEX_NAME_BOUGHT);
        tex_id_equipped = priceSprite.atlas.GetIndexByName(TEX_NAME_EQUIPPED);
    }

    public void SetDisplayInfo(PriceDisplayMode mode, string cost = "", bool realMoney = false, int count = 0)
    {
        // TEXT mode shows the text and hides the icon sprite, other modes do the reverse, and the
        // bar color follows whichever is visible.
        exSprite exSprite = this.priceSprite;
        bool flag = mode == PriceDisplayMode.TEXT;
        this.priceText.enabled = flag;
        exSprite.enabled = !flag;
        this.priceText.text = cost.Replace(',', '.').Replace(' ', 'a');
        this.priceBarSprite.color = this.priceSprite.enabled ? new Color((float)0.3647059, (float)0.4, (float)0.1058823) : new Color((float)0.9294118, (float)0.1098039, (float)0.1411765);
        this.dollarSprite.enabled = realMoney;
        if (count > 0 && !realMoney)
        {
            this.quantitySprite.enabled = true;
            this.quantityFont.enabled = true;
            // The shown count is read back by dropping the first character of text such as "x3",
            // so the font must already hold text in that form.
            int num = int.Parse(this.quantityFont.text.Remove(0, 1));
            // An increase of exactly one pops in from half size and any other change from zero:
            // going from x3 to 4 starts at 0.5, from x3 to 6 at 0.
            bool flag2 = (num == count - 1);
            if (num != count)
            {
                this.quantityFont.text = "x" + count;
                // Only animates when the parent is scaled above 1; otherwise the text changes and
                // the scale is left alone.
                if (this.transform.parent.localScale.x > 1f)
                {
                    this.quantityTransform.localScale = (flag2 ? (Vector3.one * 0.5f) : Vector3.zero);
                    this.fromScale = flag2 ? 0.5f : 0f;
                    this.toScale = 1f;
                    this.time = 0f;
                }
            }
        }
        else
        {
            this.quantitySprite.enabled = false;
            this.quantityFont.enabled = false;
        }
        if (mode != PriceDisplayMode.TEXT)
        {
            this.priceSprite.SetSprite(this.priceSprite.atlas, (mode == PriceDisplayMode.BOUGHT) ? this.tex_id_bought : this.tex_id_equipped, false);
        }
    }

    private void LateUpdate()
    {
        if (time <= 1f)
        {
            // Time advances by 4 per second, so the pop lasts 0.25 s; once time reaches exactly 1,
            // the final scale is applied and time is set to 2 to stop.
            quantityTransform.localScale = Vector3.one * (fromScale + animationCurve.Evaluate(time) * (toScale - fromScale));
            if (time == 1f)
            {
                time = 2f;
            }
            else
            {
                time = MathUtil.Min(1f, time + Time.deltaTime * 4f);
            }
        }
    }

    public enum PriceDisplayMode
    {
        TEXT,
        BOUGHT,
        EQUIPPED
    }
}
