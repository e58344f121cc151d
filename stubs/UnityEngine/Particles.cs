// Stand-in for the Unity engine (ParticleSystem): not the engine itself, only what the game's scripts call.
// No particle is simulated: the system keeps its settings, isPlaying follows Play, Pause and Stop (a system that does
// not loop stops after its duration of game time), and Emit counts the particles asked for until Clear.
using System;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1 }

    public sealed class ParticleSystem : Component
    {
        private bool playing, paused;
        private float startedAt, pausedAt;
        private int emitted;

        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float lifetime { get; set; }
            public float startLifetime { get; set; }
            public float size { get; set; }
            public float rotation { get; set; }
            public float angularVelocity { get; set; }
            public Color32 color { get; set; }
            public uint randomSeed { get; set; }
        }

        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startRotation { get; set; }
        public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);
        public float gravityModifier { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public int maxParticles { get; set; } = 1000;
        public uint randomSeed { get; set; }
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public int particleCount { get { return Math.Min(emitted, maxParticles); } }
        public float time
        {
            get { return !playing ? 0f : ((paused ? pausedAt : Time.time) - startedAt) * playbackSpeed; }
            set { startedAt = (paused ? pausedAt : Time.time) - (playbackSpeed == 0f ? 0f : value / playbackSpeed); }
        }

        public bool isPlaying
        {
            get
            {
                if (!playing || paused) return false;
                return loop || ((Time.time - startedAt) * playbackSpeed < startDelay + duration + startLifetime);
            }
        }
        public bool isPaused { get { return playing && paused; } }
        public bool isStopped { get { return !isPlaying && !paused; } }
        public bool IsAlive() { return isPlaying || particleCount > 0 && playing; }
        public bool IsAlive(bool withChildren) { return IsAlive(); }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            if (playing && paused) startedAt += Time.time - pausedAt;
            else if (!isPlaying) startedAt = Time.time;
            playing = true; paused = false;
            if (withChildren) foreach (ParticleSystem child in Children()) child.Play(false);
        }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren)
        {
            playing = false; paused = false;
            if (withChildren) foreach (ParticleSystem child in Children()) child.Stop(false);
        }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren)
        {
            if (playing && !paused) { paused = true; pausedAt = Time.time; }
            if (withChildren) foreach (ParticleSystem child in Children()) child.Pause(false);
        }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren)
        {
            emitted = 0;
            if (withChildren) foreach (ParticleSystem child in Children()) child.Clear(false);
        }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
        public void Simulate(float t, bool withChildren, bool restart) { if (restart) { playing = true; startedAt = Time.time; } paused = true; pausedAt = startedAt + t; }
        public void Emit(int count) { if (count > 0) emitted += count; }
        public void Emit(Vector3 position, Vector3 velocity, float size, float lifetime, Color32 color) { emitted++; }
        public void Emit(Particle particle) { emitted++; }
        public int GetParticles(Particle[] particles) { return 0; }
        public void SetParticles(Particle[] particles, int size) { emitted = size; }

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
        internal override void ResetForClone() { base.ResetForClone(); playing = paused = false; emitted = 0; }
    }
}
