using UnityEngine;

/// <summary>
/// A main menu screen; MenuScreenManager hides the current one before showing the next.
/// </summary>
public abstract class MenuScreen : MonoBehaviour
{
	public abstract void OnShow();

	public abstract void OnHide();
}
