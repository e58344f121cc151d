// Stand-in for the Unity engine (legacy Animation, AnimationState, AnimationClip): not the engine itself, only what the
// game's scripts call. Nothing is animated: a state keeps its settings and its time runs with game time while it plays.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4 }
    public enum AnimationCullingType { AlwaysAnimate = 0 }

    public sealed class AnimationClip : Object
    {
        public AnimationClip() { name = ""; }
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        private float startedAt, baseTime;
        private bool on;

        internal AnimationState(AnimationClip clip, string name)
        {
            this.clip = clip; this.name = name;
        }

        public AnimationClip clip { get; }
        public string name { get; set; }
        public float length { get { return clip == null ? 0f : clip.length; } }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }

        public bool enabled
        {
            get { return on; }
            set { if (value == on) return; if (value) startedAt = Time.time; else baseTime = time; on = value; }
        }
        /// <summary>Game time played, at the state's speed.</summary>
        public float time
        {
            // The time keeps running past the clip's end whatever the wrap mode, where Unity stops
            // a state with WrapMode.Once at the end of its clip.
            get { return on ? baseTime + (Time.time - startedAt) * speed : baseTime; }
            set { baseTime = value; startedAt = Time.time; }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> states = new List<AnimationState>();
        private AnimationClip defaultClip;

        public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; if (value != null) State(value.name, value); } }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }

        /// <summary>The state of that name; a name not yet known gets a state of an empty clip (placeholders have no clips).</summary>
        public AnimationState this[string name] { get { return name == null ? null : State(name, null); } }
        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        private AnimationState Find(string name) { foreach (AnimationState s in states) if (s.name == name) return s; return null; }
        private AnimationState State(string name, AnimationClip withClip)
        {
            AnimationState s = Find(name);
            if (s != null && (withClip == null || s.clip == withClip)) return s;
            if (s != null) states.Remove(s);
            s = new AnimationState(withClip ?? new AnimationClip { name = name }, name);
            states.Add(s);
            return s;
        }

        public bool Play() { return defaultClip != null && Play(defaultClip.name); }
        public bool Play(string animation)
        {
            // The indexer makes a state for any name it has not seen, so Play returns true for any
            // non-null name, where Unity returns false for an animation it does not have.
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in states)
                if (s != state) { s.enabled = false; s.time = 0f; }
            state.enabled = false;
            state.time = state.speed < 0f ? state.length : 0f;
            state.enabled = true;
            return true;
        }

        public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; } }

        public void AddClip(AnimationClip clip, string newName) { if (clip != null) State(newName, clip); }

        internal override void ResetForClone()
        {
            base.ResetForClone();
            List<AnimationState> old = states;
            states = new List<AnimationState>();
            foreach (AnimationState s in old)
                states.Add(new AnimationState(s.clip, s.name) { speed = s.speed, wrapMode = s.wrapMode });
        }

        internal override void OnActiveChanged(bool active)
        {
            bool first = !awoken;
            base.OnActiveChanged(active);
            if (active && first && enabled && playAutomatically && defaultClip != null) Play();
        }
    }
}
