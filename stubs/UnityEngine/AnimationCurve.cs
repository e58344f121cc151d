// Stand-in for the Unity engine (UnityEngine.AnimationCurve, UnityEngine.Keyframe): not the engine itself, only what the game's scripts call.
using System;

namespace UnityEngine
{
    public struct Keyframe
    {
        private float m_Time, m_Value, m_InTangent, m_OutTangent;

        public Keyframe(float time, float value) { m_Time = time; m_Value = value; m_InTangent = 0f; m_OutTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time; m_Value = value; m_InTangent = inTangent; m_OutTangent = outTangent;
        }

        public float time { get { return m_Time; } set { m_Time = value; } }
        public float value { get { return m_Value; } set { m_Value = value; } }
        public float inTangent { get { return m_InTangent; } set { m_InTangent = value; } }
        public float outTangent { get { return m_OutTangent; } set { m_OutTangent = value; } }
    }

    /// <summary>
    /// Keys sorted by time; Evaluate runs a cubic Hermite between the two keys around the time, with the left
    /// key's outTangent and the right key's inTangent as slopes (value per unit of time). Before the first key
    /// and after the last one the curve holds that key's value; with no keys it is 0.
    /// </summary>
    public class AnimationCurve
    {
        private Keyframe[] m_Keys;

        public AnimationCurve() { m_Keys = new Keyframe[0]; }
        public AnimationCurve(params Keyframe[] keys)
        {
            // Stable sort by time, so keys given in order stay in order.
            Keyframe[] arr = keys ?? new Keyframe[0];
            float[] times = new float[arr.Length];
            int[] order = new int[arr.Length];
            for (int i = 0; i < arr.Length; i++) { times[i] = arr[i].time; order[i] = i; }
            Array.Sort(order, (p, q) => times[p] != times[q] ? times[p].CompareTo(times[q]) : p.CompareTo(q));
            m_Keys = new Keyframe[arr.Length];
            for (int i = 0; i < arr.Length; i++) m_Keys[i] = arr[order[i]];
        }

        public float Evaluate(float time)
        {
            int n = m_Keys.Length;
            if (n == 0) return 0f;
            if (n == 1 || time <= m_Keys[0].time) return m_Keys[0].value;
            if (time >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
            int i = 1;
            while (i < n - 1 && m_Keys[i].time <= time) i++;
            Keyframe lhs = m_Keys[i - 1], rhs = m_Keys[i];
            float dx = rhs.time - lhs.time;
            if (dx <= 0f) return rhs.value;
            float m0 = lhs.outTangent * dx, m1 = rhs.inTangent * dx;
            // An infinite tangent makes a stepped curve: the left key's value holds until the next key.
            if (float.IsInfinity(m0) || float.IsNaN(m0) || float.IsInfinity(m1) || float.IsNaN(m1)) return lhs.value;
            float t = (time - lhs.time) / dx;
            float t2 = t * t, t3 = t2 * t;
            float a = 2f * t3 - 3f * t2 + 1f;
            float b = t3 - 2f * t2 + t;
            float c = t3 - t2;
            float d = -2f * t3 + 3f * t2;
            return a * lhs.value + b * m0 + c * m1 + d * rhs.value;
        }
    }
}
