// Stand-in for the Unity engine (ParticleSystem): not the engine itself, only what the game's scripts call.
// No particle is simulated: the system keeps its settings, and isPlaying follows Play and Stop (a system that does not
// loop stops after its duration of game time).
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        private bool playing;
        private float startedAt;

        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);
        public float playbackSpeed { get; set; } = 1f;
        public bool enableEmission { get; set; } = true;

        public bool isPlaying
        {
            get
            {
                if (!playing) return false;
                return loop || ((Time.time - startedAt) * playbackSpeed < startDelay + duration + startLifetime);
            }
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            if (!isPlaying) startedAt = Time.time;
            playing = true;
            if (withChildren) foreach (ParticleSystem child in Children()) child.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            playing = false;
            if (withChildren) foreach (ParticleSystem child in Children()) child.Stop(false);
        }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Emit(int count) { }

        private ParticleSystem[] Children()
        {
            ParticleSystem[] all = gameObject.GetComponentsInChildren<ParticleSystem>(true);
            return Array.FindAll(all, p => p != this);
        }

        internal override void OnActiveChanged(bool active)
        {
            bool first = !awoken;
            base.OnActiveChanged(active);
            if (active && playOnAwake) Play(false);
            if (!active && !first) Stop(false);
        }
        internal override void ResetForClone() { base.ResetForClone(); playing = false; }
    }
}
