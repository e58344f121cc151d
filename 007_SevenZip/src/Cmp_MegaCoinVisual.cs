/*
 * Empty subclass, so all visual behavior comes from Cmp_VisualBase.
 */
using UnityEngine;

public class Cmp_MegaCoinVisual : Cmp_VisualBase
{
}
