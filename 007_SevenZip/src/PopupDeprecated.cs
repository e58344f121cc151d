/*
 * Popup with one message: SetText creates the text renderer from prefabTextGen under textParent on
 * first use, only changes its text later, and each time scales it to fit textBoundSize, capped at
 * maxTextScale.
 */
using UnityEngine;

public class PopupDeprecated : Popup {

    [SerializeField]
    protected TextGenerator prefabTextGen;

    [SerializeField]
    protected Transform textParent;
    [SerializeField]
    protected Vector2 textCenter;
    [SerializeField]
    protected Vector2 textBoundSize;
    [SerializeField]
    protected Color textColor = Color.gray;
    [SerializeField]
    protected float maxTextScale = 0.02f;

	public virtual void SetText( string text )
	{
		if ( textParent == null )
		{
			Debug.LogWarning( "Popup: no text parent. Cancel SetText()" );
			return;
		}
		
		if ( textMessage == null )
		{
            textMessage = null;

            TextRenderer textRenderer = prefabTextGen.CreateTextRenderer(text, textColor, Vector3.zero, Vector3.zero, Vector3.one, TextAlignmentEx.Center, TextAnchor.MiddleCenter).GetComponent<TextRenderer>();
		    textRenderer.gameObject.layer = gameObject.layer;
			textRenderer.transform.parent = textParent;
            // Centred at textCenter, 0.1 toward negative z inside textParent.
            textRenderer.transform.localPosition = new Vector3(textCenter.x, textCenter.y, -0.1f);

            textMessage = textRenderer;
		}
		else
		{
			textMessage.Text = text;
		}

        Bounds textBounds = textMessage.renderer.bounds;

        // Fits the tighter axis: bounds of 100 by 20 in a 4 by 1 box give min(1/20, 4/100) = 0.04,
        // which the default maxTextScale caps to 0.02.
        float scale = MathUtil.Min( textBoundSize.y / textBounds.size.y, textBoundSize.x / textBounds.size.x );

		if ( scale > maxTextScale )
			scale = maxTextScale;

        textMessage.transform.localScale = new Vector3( scale, scale, 1 );
	}

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
