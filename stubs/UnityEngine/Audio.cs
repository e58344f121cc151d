// Stand-in for the Unity engine (AudioSource, AudioClip, AudioListener): not the engine itself, only what the game's
// scripts call. No sound is made: a source keeps its settings, and isPlaying follows Play and Stop (a clip's length is
// unknown, 0, so a source plays until it is stopped).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        /// <summary>A placeholder clip (as Resources.Load gives): its length is unknown, 0.</summary>
        internal AudioClip() { name = ""; }

        public float length { get { return 0f; } }
    }

    public sealed class AudioSource : Behaviour
    {
        private float vol = 1f;
        private bool playing;
        private float startedAt;

        public AudioClip clip { get; set; }
        public float volume { get { return vol; } set { vol = value < 0f ? 0f : value > 1f ? 1f : value; } }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;

        /// <summary>Game time played since Play.</summary>
        public float time { get { return !playing ? 0f : Time.time - startedAt; } }

        public bool isPlaying { get { return playing; } }

        public void Play() { startedAt = Time.time; playing = true; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }

        internal override void OnActiveChanged(bool active)
        {
            base.OnActiveChanged(active);
            if (active && enabled && playOnAwake && clip != null) Play();
            if (!active) Stop();
        }
        internal override void OnEnabledChanged(bool value)
        {
            if (!value) Stop();
            else if (playOnAwake && clip != null) Play();
        }
        internal override void ResetForClone() { base.ResetForClone(); playing = false; }
    }

    public sealed class AudioListener : Behaviour
    {
        private static float vol = 1f;
        public static float volume { get { return vol; } set { vol = value; } }
        internal static void Reset() { vol = 1f; }
    }
}
