/*
 * Initialize does nothing, so this adds no behaviour of its own.
 */
using UnityEngine;

public class Cmp_SleepWhileCreating : ComponentBase
{
    public override void Initialize(bool firstInit)
    {

    }
}
