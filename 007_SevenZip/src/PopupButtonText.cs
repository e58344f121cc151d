/*
 * Button with a text label and an optional shadow copy found in a child named shadow; Awake wires
 * up the shadow and writes TextOnButton to both.
 */
using UnityEngine;

public class PopupButtonText : PopupButton
{
    [SerializeField]
    protected FontDrawer text;
    protected FontDrawer textShadow;

    /// <summary>
    /// The setter updates the shadow only once Awake has found it; the getter returns empty text
    /// when there is no label.
    /// </summary>
    public string Text
    {
        get { return text ? text.Text : string.Empty; }
        set
        {
            if (text) text.Text = value;

            if (textShadow) textShadow.Text = value;
            else Debug.Log("shadow is NULL");
        }
    }

    [SerializeField]
    protected string TextOnButton = "Button";

    protected virtual void Awake()
    {
        if (text)
        {
            // Looks only among the direct children of the label's transform.
            Transform shadow = text.transform.FindChild("shadow");
            if (shadow) textShadow = shadow.GetComponent<FontDrawer>();
            else Debug.Log("shadow is NULL");
        }

        Text = TextOnButton;
    }
}
