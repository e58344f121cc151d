/*
 * A sheep rider variant with a fixed key name that resets its sheep type on every Initialize and
 * finds its visual only on the first one. When it dies it spawns a corpse object that carries on
 * at 90% of its velocity. Sheepocabra additions are sent to the head controller for display on the
 * visual's body model.
 */
using UnityEngine;

public class PlayerSheepRiderEx : PlayerSheepRider
{
    protected Cmp_PlayerSheepRiderExVisual playerVisual;

    public override string GetKeyName()
    {
        return "_persey/PlayerSheepRider";
    }

    public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);
        if (firstInit)
        {
            playerVisual = GetComponentInChildren<Cmp_PlayerSheepRiderExVisual>();
        }
        sheepType = SheepTypeEnum.SHEEP;
    }

    public override void CreateDeadSheep()
    {
        base.CreateDeadSheep();
        var deadSheep = PlayObjectStorage.GetInstance().CreatePlayObjectByName("_other/SheepCorpse"
            , selfTransform.position, Quaternion.identity);

        // A body velocity of (10, 5, 0) gives the corpse (9, 4.5, 0).
        deadSheep.rigidbody.velocity = 0.9f * body.velocity;
    }

    public override void AddSheepocabra(bool fromPlayer = false)
    {
        base.AddSheepocabra(fromPlayer);
        // If no child visual was found on the first Initialize, only the base bookkeeping happens.
        if(playerVisual != null)
        {
            SheepocabraOnHeadController.Instance.AddSheepocabra(playerVisual.ModelBody, fromPlayer);
        }
    }
}
