/*
 * Coin drawing-layer handling, using Cmp_VisualBase's live/dead layer switching unchanged.
 */
using UnityEngine;

public class Cmp_CoinVisual : Cmp_VisualBase
{
}
