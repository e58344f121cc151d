/*
 * Plays the ride sound for a sheep. On first initialization it caches the owning Sheep, the shared
 * SoundsPlayer and a shared ride audio source, and looks up the ride sound folder index, which is
 * kept in a static field for all instances. Every Initialize registers the component as a sheep
 * listener, so Sheep.Ride reaches Ride, which plays that folder through the player. The other
 * listener callbacks do nothing.
 */
using UnityEngine;

public class Cmp_SheepSounds : ComponentBase, ISheep
{
    //=================================================================================
    //            SOUNDS
    //=================================================================================

    private const string SOUNDS_SHEEP_RIDE = "Objects/Sheep/Ride";

    /// <summary>
    /// -2 marks the index as not yet looked up, so the lookup runs at most once and every instance
    /// shares the result.
    /// </summary>
    private static int soundSheepRide = -2;

    //=================================================================================
    //            PRIVATE FIELDS
    //=================================================================================

    private AudioSource audioSource;

    private Sheep sheep;
    private SoundsPlayer player;

    //=================================================================================
    //            CLASS_METHODS
    //=================================================================================

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            sheep = playObject as Sheep;
            player = SoundsPlayer.Instance;

            if (soundSheepRide == -2)
            {
                soundSheepRide = player.GetFoldexIndex(SOUNDS_SHEEP_RIDE);
            }

            audioSource = ObjectsSourcesStorage.Instance.AudioSourceSheepRide;

        }

        // Runs on every initialize, not only the first, because Sheep.Initialize clears its
        // listener list each time the object is reused.
        sheep.AddSheepListener(this);
    }

    public void Run()
    {
    }

    public void Jump()
    {
    }

    public void Die()
    {
    }

    public void LandGround()
    {
    }

    public void Ride()
    {
        player.PlayFolder(audioSource, soundSheepRide, QueueType.NotEnqueueForce);
    }
}
