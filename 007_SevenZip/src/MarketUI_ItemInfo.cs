/*
 * Drives the market's item detail panel: a shared instance takes a title and description, wraps or
 * copies them onto fixed sets of font lines, colors them, and moves the description block to make
 * room for a manikin model when one is shown. Awake must run first, because it creates the manikin
 * copy and records the default color and height that the setters reuse. Helmet and animation calls
 * are passed to that manikin and do nothing when it is null.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class MarketUI_ItemInfo : MonoBehaviour
{
    [SerializeField]
    private PerseyManikin manikin;

    [SerializeField]
    private Shader manikinHelmetShader;

    private Color defaultColor;

    private float defaultOffset;

    [SerializeField]
    private FontDrawer[] titleLines;

    [SerializeField]
    private FontDrawer[] descriptionLines;

    [SerializeField]
    private float[] widthTitle;

    [SerializeField]
    private float[] widthLines;

    private readonly Color redColor = new Color32(0xFF, 0x1E, 0x1E, 0xFF);

    private readonly Color blueColor = new Color32(0x28, 0x7F, 0x8A, 0xFF);

    private readonly Color brownColor = new Color32(0x92, 0x6C, 0x44, 0xFF);

    private static MarketUI_ItemInfo instance;

    private void Awake()
    {
        // The description lines are raised 0.5 units before their resting height is read below, so
        // defaultOffset already includes this shift.
        foreach (FontDrawer d in descriptionLines)
        {
            d.transform.Translate(0.0f, 0.5f, 0.0f);
        }
        instance = this;
        defaultColor = descriptionLines[0].Color;
        defaultOffset = descriptionLines[0].transform.localPosition.y;
        // Replaces the serialized reference with a new copy, parented under this panel at a fixed
        // local position, so all later calls act on the copy.
        manikin = Instantiate(manikin) as PerseyManikin;
        manikin.transform.parent = transform;
        manikin.transform.localPosition = new Vector3(0.0f, -3.29f, -0.8f);
        manikin.SetShader(manikinHelmetShader);
    }

    public static MarketUI_ItemInfo Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MarketUI_ItemInfo)) as MarketUI_ItemInfo;
            }
            return instance;
        }
    }

    private void SetTextToLines(string text, float[] width, FontDrawer[] lines, Color defaultColor, Color titleColor, bool fullText = false)
    {
        List<string> list;
        // The wrapper fills list with pieces that fit the given widths at the first line's font
        // scale; each piece goes to the line with the same index, and lines with no piece are
        // cleared.
        MarketUI_WrapText.Wrap(text, width, lines[0].Scale.x, lines[0].Font, out list);
        for (int i = 0; i < lines.Length; i++)
        {
            string text2 = i < list.Count ? list[i] : string.Empty;
            // With fullText, overflow pieces are appended to the last line instead of being
            // dropped: for 3 lines and 5 pieces, the last line becomes pieces 2, 3 and 4 joined by
            // spaces.
            if (fullText && i == lines.Length - 1 && list.Count > lines.Length)
            {
                for (int j = lines.Length; j < list.Count; j++)
                {
                    text2 = text2 + ' ' + list[j];
                }
            }
            if (text2 != string.Empty && text2[text2.Length - 1] == ' ')
            {
                text2 = text2.Remove(text2.Length - 1, 1);
            }
            // Only a line that is exactly one of these headings gets titleColor, so a heading is
            // highlighted only when it wraps onto a line of its own.
            if ((text2 == "Now:") || (text2 == "Next Upgrade:"))
            {
                lines[i].Color = titleColor;
            }
            else
            {
                lines[i].Color = defaultColor;
            }
            lines[i].Text = text2;
        }
    }

    public void SetInfo(string title, string description, int num = 0, int max = 1, bool fullText = false, bool hideManikin = true)
    {
        if (manikin != null)
        {
            if (hideManikin)
            {
                manikin.gameObject.SetActiveRecursively(false);
            }
            else
            {
                GameObject gameObject = manikin.gameObject;
                if (!gameObject.active)
                {
                    gameObject.SetActiveRecursively(true);
                }
            }
        }
        SetTextToLines(title.ToUpper(), widthTitle, titleLines, redColor, redColor, fullText);
        SetTextToLines(description, widthLines, descriptionLines, brownColor, blueColor, fullText);
        // Moves every description line by the same delta so their spacing is kept: the target y is
        // 1.5 when the manikin is shown, otherwise the saved default; with the first line at 2.0
        // and the manikin shown, each line moves by -0.5.
        float num2 = !hideManikin ? 1.5f : defaultOffset;
        float num3 = num2 - descriptionLines[0].transform.localPosition.y;
        foreach (FontDrawer fontDrawer in descriptionLines)
        {
            fontDrawer.transform.Translate(0.0f, num3, 0.0f);
        }
    }

    /// <summary>
    /// Same layout as SetInfo, but each description string is placed as given, one per line, with
    /// no wrapping; extra strings are ignored, lines without a string are cleared, and all lines
    /// share one color.
    /// </summary>
    public void SetInfoLines(string title, string[] description, bool hideManikin = true, bool blueColor = false)
    {
        if (manikin != null)
        {
            if (hideManikin)
            {
                manikin.gameObject.SetActiveRecursively(false);
            }
            else
            {
                GameObject gameObject = manikin.gameObject;
                if (!gameObject.active)
                {
                    gameObject.SetActiveRecursively(true);
                }
            }
        }
        SetTextToLines(title.ToUpper(), widthTitle, titleLines, redColor, redColor);
        int num = (description != null) ? description.Length : 0;
        for (int i = 0; i < descriptionLines.Length; i++)
        {
            descriptionLines[i].Color = (blueColor ? this.blueColor : brownColor);
            descriptionLines[i].Text = ((i < num) ? description[i] : string.Empty);
        }
        float num2 = !hideManikin ? 1.5f : defaultOffset;
        float num3 = num2 - descriptionLines[0].transform.localPosition.y;
        foreach (FontDrawer fontDrawer in descriptionLines)
        {
            fontDrawer.transform.Translate(0.0f, num3, 0.0f);
        }
    }

    public void SetHelmetToManikin(OutfitItem helmet)
    {
        if (manikin == null)
        {
            return;
        }
        OutfitItem outfitItem = helmet.BuildIcon();
        outfitItem.SetShader(manikinHelmetShader);
        manikin.SetHelmet(outfitItem);
    }

    public void PlayManikenAnimation(string animationName)
    {
        if (manikin == null)
        {
            return;
        }
        manikin.PlayAnimation(animationName);
    }
}
