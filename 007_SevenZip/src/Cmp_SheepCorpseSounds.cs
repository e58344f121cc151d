/*
 * Plays the sheep death sound when a SheepCorpse is created, as one of its listeners. The sound
 * folder index is resolved once and shared by all instances, and the AudioSource is reused or
 * added on first init.
 */
using UnityEngine;

public class Cmp_SheepCorpseSounds : ComponentBase, ISheepCorpse
{
    private const string SOUNDS_SHEP_DIE = "Objects/Sheep/Die";

    /// <summary>
    /// -2 marks a folder index not yet looked up. The first instance resolves it and the rest skip
    /// the lookup.
    /// </summary>
    private static int soundSheepDieIndex = -2;

    private AudioSource source;
    private SoundsPlayer player;

    public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
        {
            ((SheepCorpse)playObject).AddListener(this);

            // Reuses an existing AudioSource on the object and only adds one when none is found.
            if ((source = this.GetComponent<AudioSource>()) == null)
            {
                source = this.gameObject.AddComponent<AudioSource>();
            }

            if (soundSheepDieIndex == -2)
            {
                soundSheepDieIndex = SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEP_DIE);
            }

            player = SoundsPlayer.Instance;
        }
    }

    /// <summary>
    /// Reached through SheepCorpse.Play, which calls Created on every listener.
    /// </summary>
    public void Created()
    {
        player.PlayFolder(source, soundSheepDieIndex, QueueType.NotEnqueueForce);
    }

    public void Fall()
    {
    }

    public void Die()
    {
    }

    public void LandGround()
    {
    }

    public void StayOnGround()
    {
    }
}
