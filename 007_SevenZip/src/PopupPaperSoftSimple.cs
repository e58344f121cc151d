/*
 * Static builders for plain popups: text, titled text, an icon with a caption, or caller-supplied
 * content. Each builds a ContentContainer, adds one or more rows of ContentConf built from text
 * renderers, turns each button template into a button config in the same order, and passes
 * everything with the callback to PopupPaperSoft.Build. An empty button array gives no buttons,
 * and a null one throws at buttons.Length.
 */
using UnityEngine;

public class PopupPaperSoftSimple : PopupPaperSoftBase
{
    /// <summary>
    /// Three rows: the title, then the texture with an orange caption beside it, then the body
    /// text.
    /// </summary>
    public static PopupPaperSoft BuildIconText(string title, Texture2D texture, string textureDesc, string text, PopupButtonTamplate[] buttons, Popup.OnClick callback)
    {
        // Fraction of the window height used for the title and icon rows, and for the icon's
        // height.
        float iconWidth = 0.25f;

        var container = ContentContainer();
        var goTitle = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(title, defTextColor, defTextSizeV);
        var titleContent = new ContentConf[][]{
            new ContentConf[]{
                new ContentConf(new ContentGameObject(goTitle, defAnchorCenter))
            }
        };

        var goTextureDesc = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(textureDesc, new Color32(200, 125, 50, 255), defTextSizeV, TextAnchor.MiddleCenter);
        // The caption's row width is its mesh width plus 0.5 padding.
        float texDescWidth = goTextureDesc.GetComponent<MeshFilter>().sharedMesh.bounds.size.x + 0.5f;
        float heightIcon = windowSize.y * iconWidth;
        // The icon keeps the texture's aspect ratio. For a 256 by 128 texture in a window 4 high,
        // the height is 4 × 0.25 = 1 and the width is 2.
        float weightIcon = (float)texture.width / texture.height * heightIcon;

        var textureContent = new ContentConf[][]{
            new ContentConf[]{
                new ContentConf(new ContentTexture(texture, heightIcon, new Vector2(0.5f, 0.5f), Shader.Find("Custom/PopupColored")), weightIcon, ContentQuotientType.Fixed),
                new ContentConf(new ContentGameObject(goTextureDesc, new Vector3(0.5f, 0.5f)))
            }
        };

        var goText = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(text, defTextColor, defTextSizeV);
        var textContent = new ContentConf[][]{
            new ContentConf[]{
                new ContentConf(new ContentGameObject(goText, defAnchorCenter))
            }
        };
        container.AddContent(titleContent, new Vector3(1f, iconWidth), 0.5f);
        // The icon row's width, as a fraction of the window width, fits the icon plus the caption
        // exactly, so that row is centered as a unit.
        float systemWidth = (weightIcon + texDescWidth) / windowSize.x;
        container.AddContent(textureContent, new Vector3(systemWidth, iconWidth), 0.5f);
        // The body row gets 1 - 2 × 0.25 = 0.5 as its third argument.
        container.AddContent(textContent, new Vector3(0.9f, 0.5f), 1f - iconWidth * 2);
        PopupButtonContent.Config[] buttonsConfig = new PopupButtonContent.Config[buttons.Length];
        for (int i = 0, count = buttonsConfig.Length; i < count; ++i)
        {
            buttonsConfig[i] = BuildButton(buttons[i]);
        }
        return PopupPaperSoft.Build(container, buttonsConfig, callback);
    }

    public static PopupPaperSoft BuildSimpleWithTitle(string title, string text, PopupButtonTamplate buttonType, Popup.OnClick callback)
    {
        return BuildSimpleWithTitle(title, text, new PopupButtonTamplate[] { buttonType }, callback);
    }

    /// <summary>
    /// Two rows: a reddish title at 1.1 × the default text size over 0.2 of the height, and the
    /// body text at 0.9 × size over 0.8.
    /// </summary>
    public static PopupPaperSoft BuildSimpleWithTitle(string title, string text, PopupButtonTamplate[] buttons, Popup.OnClick callback)
    {
        var container = ContentContainer();
        var goTitle = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(title,
                                new Color32(186, 43, 6, 255),
                                defTextSizeV * 1.1f);
        var goText = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(text, defTextColor, defTextSizeV * 0.9f);
        var titleContent = new ContentConf[][]{
            new ContentConf[]{
                new ContentConf(new ContentGameObject(goTitle, defAnchorCenter))
            }
        };
        container.AddContent(titleContent, new Vector3(1f, 0.2f), 0.5f);
        var contentContent = new ContentConf[][]{
            new ContentConf[]{
                new ContentConf(new ContentGameObject(goText, defAnchorCenter))
            }
        };
        container.AddContent(contentContent, new Vector3(1f, 0.8f), 0.5f);
        PopupButtonContent.Config[] buttonsConfig = new PopupButtonContent.Config[buttons.Length];
        for (int i = 0, count = buttonsConfig.Length; i < count; ++i)
        {
            buttonsConfig[i] = BuildButton(buttons[i]);
        }
        return PopupPaperSoft.Build(container, buttonsConfig, callback);
    }

    public static PopupPaperSoft BuildSimple(string text, PopupButtonTamplate buttonType, Popup.OnClick callback)
    {
        return BuildSimple(text, new PopupButtonTamplate[] { buttonType }, callback);
    }

    /// <summary>
    /// A single text row with the container's default AddContent placement.
    /// </summary>
    public static PopupPaperSoft BuildSimple(string text, PopupButtonTamplate[] buttons, Popup.OnClick callback)
    {
        var container = ContentContainer();
        var goText = TextGenerator.GetDefaultTextGenerator().CreateTextRenderer(text, defTextColor, defTextSizeV);
        var textContent = new ContentConf[][]{
            new ContentConf[]{
                new ContentConf(new ContentGameObject(goText, defAnchorCenter))
            }
        };
        container.AddContent(textContent);
        PopupButtonContent.Config[] buttonsConfig = new PopupButtonContent.Config[buttons.Length];
        for (int i = 0, count = buttonsConfig.Length; i < count; ++i)
        {
            buttonsConfig[i] = BuildButton(buttons[i]);
        }
        return PopupPaperSoft.Build(container, buttonsConfig, callback);
    }

    /// <summary>
    /// The given object is placed centered as the only row. The caller keeps building its contents.
    /// </summary>
    public static PopupPaperSoft BuildWithCustomContent(GameObject customContent, PopupButtonTamplate[] buttons, Popup.OnClick callback)
    {
        var container = ContentContainer();
        var content = new ContentConf[][]{
            new ContentConf[]{
                new ContentConf(new ContentGameObject(customContent, defAnchorCenter))
            }
        };
        container.AddContent(content);
        PopupButtonContent.Config[] buttonsConfig = new PopupButtonContent.Config[buttons.Length];
        for (int i = 0, count = buttonsConfig.Length; i < count; ++i)
        {
            buttonsConfig[i] = BuildButton(buttons[i]);
        }
        return PopupPaperSoft.Build(container, buttonsConfig, callback);
    }
}
