// Stand-in for the Unity engine (legacy Animation, AnimationState, AnimationClip): not the engine itself, only what the
// game's scripts call. Nothing is animated: a state keeps its settings and its time runs with game time while it
// plays; a clip that does not loop stops playing after its length (a placeholder clip's length is 0).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }

    public sealed class AnimationClip : Object
    {
        public AnimationClip() { name = ""; }
        public float length { get; set; }
        public float frameRate { get; set; } = 60f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
        public Bounds localBounds { get; set; }
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
        public void ClearCurves() { }
        public void EnsureQuaternionContinuity() { }
        public void AddEvent(AnimationEvent evt) { }
    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; } = "";
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public float time { get; set; }
    }

    public sealed class AnimationState
    {
        private float startedAt, baseTime;
        private bool on;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            animation = owner; this.clip = clip; this.name = name;
        }

        internal readonly Animation animation;
        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float length { get { return clip == null ? 0f : clip.length; } }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float normalizedSpeed { get { return length == 0f ? 0f : speed / length; } set { speed = value * length; } }

        public bool enabled
        {
            get { return on; }
            set { if (value == on) return; if (value) startedAt = Time.time; else baseTime = time; on = value; }
        }
        /// <summary>Game time played, at the state's speed.</summary>
        public float time
        {
            get { return on ? baseTime + (Time.time - startedAt) * speed : baseTime; }
            set { baseTime = value; startedAt = Time.time; }
        }
        public float normalizedTime { get { return length == 0f ? 0f : time / length; } set { time = value * length; } }

        internal WrapMode EffectiveWrap { get { return wrapMode != WrapMode.Default ? wrapMode : clip != null && clip.wrapMode != WrapMode.Default ? clip.wrapMode : animation != null ? animation.wrapMode : WrapMode.Once; } }
        internal bool Playing
        {
            get
            {
                if (!on) return false;
                WrapMode w = EffectiveWrap;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                return speed >= 0f ? time < length : time > 0f;
            }
        }
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
        public void RemoveMixingTransform(Transform mix) { }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> states = new List<AnimationState>();
        private AnimationClip defaultClip;

        public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; if (value != null) State(value.name, value); } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public bool animateOnlyIfVisible { get; set; } = true;
        public Bounds localBounds { get; set; }

        /// <summary>The state of that name; a name not yet known gets a state of an empty clip (placeholders have no clips).</summary>
        public AnimationState this[string name] { get { return name == null ? null : State(name, null); } }
        public int GetClipCount() { return states.Count; }
        public AnimationClip GetClip(string name) { AnimationState s = Find(name); return s == null ? null : s.clip; }
        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        private AnimationState Find(string name) { foreach (AnimationState s in states) if (s.name == name) return s; return null; }
        private AnimationState State(string name, AnimationClip withClip)
        {
            AnimationState s = Find(name);
            if (s != null && (withClip == null || s.clip == withClip)) return s;
            if (s != null) states.Remove(s);
            s = new AnimationState(this, withClip ?? new AnimationClip { name = name }, name);
            states.Add(s);
            return s;
        }

        public bool isPlaying { get { foreach (AnimationState s in states) if (s.Playing) return true; return false; } }
        public bool IsPlaying(string name) { AnimationState s = Find(name); return s != null && s.Playing; }

        public bool Play() { return defaultClip != null && Play(defaultClip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in states)
                if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) { s.enabled = false; s.time = 0f; }
            state.enabled = false;
            state.time = state.speed < 0f ? state.length : 0f;
            state.weight = 1f;
            state.enabled = true;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public void Blend(string animation) { AnimationState s = this[animation]; if (s != null) s.enabled = true; }
        public void Blend(string animation, float targetWeight) { Blend(animation); }
        public void Blend(string animation, float targetWeight, float fadeLength) { Blend(animation); }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode) { Play(animation, mode); return this[animation]; }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }

        public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { AnimationState s = Find(name); if (s != null) { s.enabled = false; s.time = 0f; } }
        public void Rewind() { foreach (AnimationState s in states) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = Find(name); if (s != null) s.time = 0f; }
        public void Sample() { }
        public void SyncLayer(int layer) { }

        public void AddClip(AnimationClip clip, string newName) { if (clip != null) State(newName, clip); }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { AddClip(clip, newName); }
        public void RemoveClip(AnimationClip clip) { states.RemoveAll(s => s.clip == clip); if (defaultClip == clip) defaultClip = null; }
        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }

        internal override void ResetForClone()
        {
            base.ResetForClone();
            List<AnimationState> old = states;
            states = new List<AnimationState>();
            foreach (AnimationState s in old)
                states.Add(new AnimationState(this, s.clip, s.name) { speed = s.speed, weight = s.weight, layer = s.layer, wrapMode = s.wrapMode, blendMode = s.blendMode });
        }

        internal override void OnActiveChanged(bool active)
        {
            bool first = !awoken;
            base.OnActiveChanged(active);
            if (active && first && enabled && playAutomatically && defaultClip != null) Play();
        }
    }
}
