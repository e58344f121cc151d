/*
 * Plays sounds for a flying sheep. Landing and fall sounds use this object's own AudioSource at
 * full volume. After Free, Update waits DELAY seconds and then plays the flight start sound on one
 * AudioSource shared through ObjectsSourcesStorage, skipping it if that source is already playing.
 * The component then disables itself. Folder indices are resolved once per class using a -2
 * sentinel.
 */
using UnityEngine;

public class Cmp_SheepFlySounds : ComponentBase, ISheepFly
{
    private const float DELAY = 0.1F;
    
    private const string SOUNDS_SHEEP_FLY_LAND = "Objects/Sheep/Fall";
    private const string SOUNDS_SHEEP_FLY_FALL = "Objects/Sheep/Fly/Fall";
    private const string SOUNDS_SHEEP_FLY_START = "Objects/Sheep/Fly/Start";
    private const string SOUNDS_SHEEP_FLY_RISE = "Objects/Sheep/Fly/Rise";

    private static int soundSheepFlyLand = -2;
    private static int soundSheepFlyFall = -2;
    private static int soundsSheepFlyStart = -2;

    private AudioSource source;

    private SheepFly sheepFly;

    private SoundsPlayer soundsPlayer;
    private AudioSource audioSourceSheepFly;

    /// <summary>
    /// Starting at float.MinValue keeps the Update check from passing. Adding frame times to such a
    /// huge negative value leaves it far below DELAY until Free resets it to 0.
    /// </summary>
    float time = float.MinValue;

    public override void Initialize(bool firstInit = false)
    {
        if (firstInit == true)
        {
            this.sheepFly = playObject as SheepFly;
            GameObject gameObject = this.gameObject;

            if ((source = gameObject.GetComponent<AudioSource>()) == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }

            if (soundSheepFlyLand == -2)
            {
                soundSheepFlyLand = SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEP_FLY_LAND);
            }

            if (soundSheepFlyFall == -2)
            {
                soundSheepFlyFall = SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEP_FLY_FALL);
            }

            if (soundsSheepFlyStart == -2)
            {
                soundsSheepFlyStart = SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_SHEEP_FLY_START);
            }
            soundsPlayer = SoundsPlayer.Instance;

            // Every flying sheep shares this source, so the isPlaying check in Update keeps start
            // sounds from overlapping.
            audioSourceSheepFly = ObjectsSourcesStorage.Instance.AudioSourceSheepFall;
        }
        // Registers on every Initialize, not only the first.
        this.sheepFly.AddListener(this);

        // Re-enables Update, which switches itself off after the start sound fires.
        enabled = true;
    }

    /// <summary>
    /// Arms the start-sound timer. With 16 ms frames, about 7 frames pass before it exceeds 0.1.
    /// </summary>
    public void Free()
    {
        time = 0.0f;
    }

    public void LandGround()
    {
        SoundsPlayer.Instance.PlayFolder(source, soundSheepFlyLand, QueueType.NotEnqueueForce);
        source.volume = 1.0f;
    }

    public void StartFall()
    {
        SoundsPlayer.Instance.PlayFolder(source, soundSheepFlyFall, QueueType.NotEnqueueForce);
        source.volume = 1.0f;
    }

    void Update()
    {
        if ((time += Time.deltaTime) > DELAY)
        {
            // Disarms the timer so nothing fires again until the next Free.
            time = float.MinValue;
            if (audioSourceSheepFly.isPlaying == false)
            {
                soundsPlayer.PlayFolder(audioSourceSheepFly, soundsSheepFlyStart, QueueType.NotEnqueueForce);
            }
            enabled = false;
        }
    }
}
