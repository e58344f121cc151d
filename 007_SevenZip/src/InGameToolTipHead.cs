/*
 * Shows or hides a tooltip header's text and all of its sprites, and sets its text. The
 * exSpriteFont is fetched again whenever it is missing, so Show, Hide and the Text setter also
 * work if they run before Awake. Awake starts the header hidden.
 */
using UnityEngine;

public class InGameToolTipHead : MonoBehaviour
{
	private exSpriteFont exText;

	public void Show(){
		if (exText == null)
			exText = GetComponentInChildren<exSpriteFont>();
		exText.enabled = true;
		foreach (var child in GetComponentsInChildren<exSprite>()){
			child.enabled = true;
		}
	}
	public void Hide (){
		if (exText == null)
			exText = GetComponentInChildren<exSpriteFont>();
		exText.enabled = false;
		foreach (var child in GetComponentsInChildren<exSprite>()){
			child.enabled = false;
		}
	}

	public string Text {
		get {
			// Unlike the setter, this getter does not fetch the font if it is missing.
			return exText.text;
		}
		set {
			if (exText == null)
				exText = GetComponentInChildren<exSpriteFont>();
			exText.text = value;
        }
	}
	
	private void Awake()
	{
		exText = GetComponentInChildren<exSpriteFont>();
		Hide();
	}
}
