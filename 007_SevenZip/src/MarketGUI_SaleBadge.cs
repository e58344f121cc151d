/*
 * Shows a sale badge whose label follows MarketVisualModel.DiscontPersent, checked every
 * LateUpdate and acted on only when it changes. A positive discount moves the badge to depth -0.3
 * and puts the same label, for example "Sale 25% off", on both text layers. Any other value pushes
 * the badge to z 100500 to hide it.
 */
using UnityEngine;

public class MarketGUI_SaleBadge : MonoBehaviour
{
    #region PRIVATE
    [SerializeField] FontDrawer textWhite;
    [SerializeField] FontDrawer textBlack;

    Transform self		 = null;
    float z 			 = 0;
    /// <summary>
    /// Starting at -10 makes the first LateUpdate apply a state for any discount other than -10.
    /// </summary>
    int oldDiscontPersent = -10;

    void Awake()
    {
        self = transform;
        z 	 = -0.3f;
    }

    void LateUpdate()
    {
        int newDiscontPersent = MarketVisualModel.DiscontPersent;
        if (newDiscontPersent != oldDiscontPersent)
        {
            if (newDiscontPersent > 0)
            {
                // Depth is restored only when coming from a hidden state, since a change between
                // two positive discounts only needs new text.
                if (oldDiscontPersent <= 0)
                {
                    Vector3 v = self.localPosition;
                    v.z = z;
                    self.localPosition = v;
                }
                string s = "Sale " + (oldDiscontPersent = newDiscontPersent) + "% off";

                textWhite.Text = s;
                textBlack.Text = s;
            }
            else
            {
                oldDiscontPersent = newDiscontPersent;
                Vector3 v = self.localPosition;
                v.z = 100500;
                self.localPosition = v;
            }
        }
    }
    #endregion
}
