/*
 * Visual component for the fall object with nothing added to Cmp_VisualBase.
 */
using UnityEngine;

public class Cmp_PlayerFallVisual : Cmp_VisualBase
{
}
