/*
 * Declares a barrier visual component that adds no members to its base class.
 */
using UnityEngine;

public class Cmp_BarrierVisual : Cmp_VisualBase {
}
