/*
 * Holds the inspector-set scale and pulse curves behind a lazily found, cached singleton, so other
 * code can read them.
 */
using UnityEngine;

public class MarketGUI_ShineController : MonoBehaviour {

    private static MarketGUI_ShineController instance = null;

    public static MarketGUI_ShineController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(MarketGUI_ShineController)) as MarketGUI_ShineController;
            }
            return instance;
        }
    }

    /// <summary>
    /// Both curves can only be changed in the inspector; the properties expose them read-only.
    /// </summary>
    [SerializeField]
    private AnimationCurve scaleCurve;

    [SerializeField]
    private AnimationCurve pulseCurve;
    public AnimationCurve ScaleCurve
    {
        get { return scaleCurve; }
    }
    public AnimationCurve PulseCurve
    {
        get { return pulseCurve; }
    }
}
