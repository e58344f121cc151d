/*
 * Shows a figure and its laser as two separately switched sprites; Hide turns off every child
 * sprite at once.
 */
using UnityEngine;

public class Terminator : MonoBehaviour 
{
    [SerializeField]
    private exSprite termSprite;
    [SerializeField]
    private exSprite laser;
            
    public static Terminator Instance { get; private set; }

	public void Show()
    {
        termSprite.enabled = true;
	}

    public void ShowLaser()
    {
        // The laser can be shown independently of the figure itself.
        laser.enabled = true;
    }

    public void Hide()
    {
        foreach (var spr in GetComponentsInChildren<exSprite>())
            spr.enabled = false;
    }

    private void Awake()
    {
        Instance = this;
    }
}
