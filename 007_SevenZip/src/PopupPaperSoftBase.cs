/*
 * Holds the shared layout defaults for paper-style popups: a 9.5x6 window, a centred anchor, a
 * text scale of 0.017 and a text colour. It also provides helpers that build a window-sized
 * ContentContainer and button configs whose label is a shadowed text renderer of the template
 * name.
 */
using UnityEngine;

public class PopupPaperSoftBase : Popup
{
	protected const float defTextSize = 0.017f;

	protected static Vector2 windowSize;

	protected static Vector2 defAnchorCenter;

	protected static Vector2 defTextSizeV;

	protected static Color32 defTextColor;

	static PopupPaperSoftBase()
	{
		// The Vector3 is converted to the Vector2 field, and its z is dropped.
		PopupPaperSoftBase.windowSize = new Vector3(9.5f, 6f);
		PopupPaperSoftBase.defAnchorCenter = new Vector2(0.5f, 0.5f);
		PopupPaperSoftBase.defTextSizeV = new Vector2(0.017f, 0.017f);
		PopupPaperSoftBase.defTextColor = new Color32(143, 112, 54, 255);
	}

	public PopupPaperSoftBase()
	{
	}

	protected static ContentContainer ContentContainer()
	{
		return new ContentContainer(PopupPaperSoftBase.windowSize, PopupPaperSoftBase.defAnchorCenter);
	}

	protected static PopupButtonContent.Config BuildButton(PopupButtonTamplate buttonType)
	{
		return PopupPaperSoftBase.BuildButton(buttonType, null);
	}

	/// <summary>
	/// Each button area is 3.25 by 1 and takes its colour from PopupButtonColor. With no go, it
	/// holds a single cell with the label. With a go, the object comes first in a Fixed cell of
	/// quotient 1, followed by the label.
	/// </summary>
	protected static PopupButtonContent.Config BuildButton(PopupButtonTamplate buttonType, GameObject go)
	{
		GameObject gameObject = TextGenerator.GetDefaultTextGenerator().CreateTextRendererWithShadow(buttonType.Name(), Color.white, Color.black, Vector3.zero, new Vector2(0.0333f, -0.0333f), Vector3.zero, PopupPaperSoftBase.defTextSizeV, TextAlignmentEx.Center, TextAnchor.MiddleCenter);
		float single = 3.25f;
		return new PopupButtonContent.Config(buttonType, (Color)PopupButtonColor.GetColor(buttonType), (go == null ? new ContentContainer(new Vector3(single, 1f), PopupPaperSoftBase.defAnchorCenter, new ContentConf[][] { new ContentConf[] { new ContentConf(new ContentGameObject(gameObject, PopupPaperSoftBase.defAnchorCenter)) } }) : new ContentContainer(new Vector3(single, 1f), PopupPaperSoftBase.defAnchorCenter, new ContentConf[][] { new ContentConf[] { new ContentConf(new ContentGameObject(go, PopupPaperSoftBase.defAnchorCenter), 1f, ContentQuotientType.Fixed), new ContentConf(new ContentGameObject(gameObject, PopupPaperSoftBase.defAnchorCenter)) } })));
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
