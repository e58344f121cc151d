// Stand-in for the ex2D sprite plug-in's animation clip: the frames of a sprite animation, which the editor
// would have saved and the host fills instead. The game names no clip type; it imports the namespace ex2D,
// which is where this one lives.
using System.Collections.Generic;

namespace ex2D
{
    /// <summary>A sprite animation: frames shown one after another, each for its own length in seconds.
    /// Its name (Object.name) is the name exSpriteAnimation.Play takes.</summary>
    public class exSpriteAnimClip : UnityEngine.Object
    {
        /// <summary>One frame: an atlas element shown for a number of seconds.</summary>
        public class FrameInfo
        {
            public exAtlas atlas;
            public int index;
            public float length;
        }

        public List<FrameInfo> frameInfos = new List<FrameInfo>();
        /// <summary>A looping clip starts over at its end; another stops on its last frame.</summary>
        public bool loop;
        /// <summary>The playback rate a state of this clip starts with.</summary>
        public float speed = 1f;

        /// <summary>The sum of the frames' lengths, in seconds.</summary>
        public float length
        {
            get
            {
                float sum = 0f;
                foreach (FrameInfo f in frameInfos) if (f != null) sum += f.length;
                return sum;
            }
        }

        /// <summary>The frame shown at this time of the clip (times past the end show the last frame).</summary>
        internal int FrameAt(float time)
        {
            float start = 0f;
            for (int i = 0; i < frameInfos.Count; i++)
            {
                if (frameInfos[i] == null) continue;
                start += frameInfos[i].length;
                if (time < start) return i;
            }
            return frameInfos.Count - 1;
        }

        /// <summary>The time at which this frame starts.</summary>
        internal float FrameStart(int frame)
        {
            float start = 0f;
            for (int i = 0; i < frame && i < frameInfos.Count; i++) if (frameInfos[i] != null) start += frameInfos[i].length;
            return start;
        }
    }
}
