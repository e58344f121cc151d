/*
 * Spawns the burst effects for a lifter bag. On first init it registers with the owning
 * PowerLifterBag as a listener. The bag then calls Explode or Bang when it bursts, while Drop and
 * DisableDrop do nothing here.
 */
using UnityEngine;

public class Cmp_PowerLifterBagVisual : Cmp_VisualBase, IPowerLifterBag
{
    public override void Initialize( bool firstInit )
    {
        base.Initialize( firstInit );
        if (firstInit)
        {
            selfTransform = transform;

            PowerLifterBag bag = playObject as PowerLifterBag;
            bag.AddListeneer( this );
        }
    }

    #region IPowerLifterBag implementation

    /// <summary>
    /// The bag calls this when it bursts with no living lifter attached; one explosion effect
    /// appears at the bag's x/y on a fixed depth.
    /// </summary>
    public void Explode()
    {
        Vector3 sheepPos = selfTransform.position;
        sheepPos.z = 2.98f;
        EffectManager.Instance.InstanceOf( "PowerSheepExplosion", sheepPos );
    }

    /// <summary>
    /// The bag calls this when its burst kills a still-living lifter. It places an explosion one
    /// unit above the bag at depth 2.98 and a bang effect 1.6 below it at depth 2.99, so the two
    /// effects sit on different depths.
    /// </summary>
    public void Bang()
    {
        Vector3 spwnPos = selfTransform.position;

        Vector3 modDesert = spwnPos;
        modDesert.y += 1.0f;
        modDesert.z = 2.98f; //hardcoded too...
        EffectManager.Instance.InstanceOf( "PowerSheepExplosion", modDesert );

        spwnPos.y -= 1.6f;
        spwnPos.z = 2.99f;
        EffectManager.Instance.InstanceOf( "EffectSheepBang", spwnPos );
    }

    public void DisableDrop()
    {
        // no-op
    }

    public void Drop()
    {
        // no-op
    }
    #endregion
}
