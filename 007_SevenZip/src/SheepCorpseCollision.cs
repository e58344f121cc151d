/*
 * Tracks ground contact for a sheep corpse. The first contact frame with a Ground-tagged object
 * reports a landing, leaving any Ground collider clears the flag, and Update calls StayOnGround on
 * the corpse every frame while grounded.
 */
using UnityEngine;

public class SheepCorpseCollision : ComponentBase 
{
    private SheepCorpse sheepCorpse;

    private bool onGround;

    public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
            sheepCorpse = playObject as SheepCorpse;

        onGround = false;
    }

    /// <summary>
    /// OnCollisionStay is used, so landing is seen on any frame the contact persists. The onGround
    /// flag limits LandGround to once per contact.
    /// </summary>
    void OnCollisionStay(Collision other)
    {
        if (onGround == false && other.gameObject.CompareTag("Ground") == true)
        {
            onGround = true;
            sheepCorpse.LandGround();
        }
    }

    /// <summary>
    /// Exiting any Ground collider clears the flag, even if another Ground collider is still
    /// touching.
    /// </summary>
    void OnCollisionExit(Collision other)
    {
        if (onGround == true && other.gameObject.CompareTag("Ground") == true)
        {
            onGround = false;
        }
    }

    void Update()
    {
        if (onGround == true)
        {
            // This per-frame call is what builds up dust opacity and smoke in the corpse visual.
            sheepCorpse.StayOnGround();
        }
    }
}
