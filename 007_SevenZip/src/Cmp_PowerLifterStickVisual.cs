/*
 * Visual for the lifter's stick whose Initialize skips all setup, including the base call.
 */
using UnityEngine;

public class Cmp_PowerLifterStickVisual : Cmp_VisualBase
{
    public override void Initialize( bool firstInit )
    {
    }
}
