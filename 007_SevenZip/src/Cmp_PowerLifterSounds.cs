/*
 * Plays a fall sound when the attached power lifter reports Die, while Stay does nothing. The
 * first Initialize subscribes to the lifter, reuses or adds an AudioSource, and looks up the sound
 * folder index.
 */
using UnityEngine;

public class Cmp_PowerLifterSounds : ComponentBase, IPowerLifter
{
    /// <summary>
    /// -2 marks an index not yet looked up, and being static the lookup is shared by all instances.
    /// </summary>
    private static int soundLifterFall = -2;
    private const string SOUNDS_LIFTER_FALL = "Objects/PowerLifter/Fall";

    private AudioSource source;
    private SoundsPlayer player;

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            ((playObject) as PowerLifter).AddListener(this);
            var go = gameObject;
            if ((source = go.GetComponent<AudioSource>()) == null)
            {
                source = go.AddComponent<AudioSource>();
            }
            player = SoundsPlayer.Instance;
            if (soundLifterFall == -2)
            {
                soundLifterFall = player.GetFoldexIndex(SOUNDS_LIFTER_FALL);
            }
        }
    }

    public void Die()
    {
        // Volume is set to full before every play.
        source.volume = 1;
        player.PlayFolder(source, soundLifterFall, QueueType.NotEnqueueForce);
    }

    public void Stay()
    {
    }
}
