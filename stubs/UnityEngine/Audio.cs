// Stand-in for the Unity engine (AudioSource, AudioClip, AudioListener): not the engine itself, only what the game's
// scripts call. No sound is made: a source keeps its settings, and isPlaying follows Play, Pause and Stop (a clip of
// known length that does not loop ends after that length of game time).
using System;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum AudioVelocityUpdateMode { Auto = 0, Fixed = 1, Dynamic = 2 }

    public sealed class AudioClip : Object
    {
        private float[] data;

        /// <summary>A placeholder clip (as Resources.Load gives): its length is unknown, 0.</summary>
        internal AudioClip() { name = ""; }

        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; }
        public bool isReadyToPlay { get { return true; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
        }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return Create(name, lengthSamples, channels, frequency, false, stream);
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            if (this.data != null) Array.Copy(this.data, offsetSamples * channels, data, 0, Math.Max(0, Math.Min(data.Length, this.data.Length - offsetSamples * channels)));
            else Array.Clear(data, 0, data.Length);
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            if (this.data == null) this.data = new float[samples * channels];
            Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Max(0, Math.Min(data.Length, this.data.Length - offsetSamples * channels)));
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        private float vol = 1f;
        private bool playing, paused;
        private float startedAt, pausedAt;

        public AudioClip clip { get; set; }
        public float volume { get { return vol; } set { vol = value < 0f ? 0f : value > 1f ? 1f : value; } }
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float panLevel { get; set; } = 1f;
        public float pan { get; set; }
        public float spread { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool bypassEffects { get; set; }
        public bool bypassListenerEffects { get; set; }
        public bool bypassReverbZones { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }

        /// <summary>Game time played since Play, at the pitch's speed.</summary>
        public float time
        {
            get { return !playing ? 0f : (paused ? pausedAt : Time.time) - startedAt; }
            set { startedAt = (paused ? pausedAt : Time.time) - value; }
        }
        public int timeSamples
        {
            get { return clip == null ? 0 : (int)(time * clip.frequency); }
            set { if (clip != null && clip.frequency > 0) time = (float)value / clip.frequency; }
        }

        public bool isPlaying
        {
            get
            {
                if (!playing || paused) return false;
                if (loop || clip == null || clip.length <= 0f) return true;
                float speed = Math.Abs(pitch);
                return speed == 0f || (Time.time - startedAt) * speed < clip.length;
            }
        }

        /// <summary>Plays from the start, or resumes a paused source where it was.</summary>
        public void Play()
        {
            if (playing && paused) startedAt += Time.time - pausedAt;
            else startedAt = Time.time;
            playing = true; paused = false;
        }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); startedAt += delay; }
        public void PlayScheduled(double time) { Play(); }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { if (playing && !paused) { paused = true; pausedAt = Time.time; } }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
        public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }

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
        internal override void ResetForClone() { base.ResetForClone(); playing = paused = false; }
    }

    public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }

    public sealed class AudioListener : Behaviour
    {
        private static float vol = 1f;
        public static float volume { get { return vol; } set { vol = value; } }
        public static bool pause { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
        public static void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        internal static void Reset() { vol = 1f; pause = false; }
    }
}
