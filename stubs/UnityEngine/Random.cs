// Stand-in for the Unity engine (UnityEngine.Random): not the engine itself, only what the game's scripts call.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rng = new System.Random();

        /// <summary>A number in [0, 1], both ends included.</summary>
        public static float value { get { return (float)(rng.Next() / (double)(int.MaxValue - 1)); } }

        /// <summary>A float in [min, max], both ends included.</summary>
        public static float Range(float min, float max) { return min + (max - min) * value; }

        /// <summary>An int in [min, max), max excluded; min when both are equal; in (max, min] when max is below min.</summary>
        public static int Range(int min, int max)
        {
            if (min < max) return (int)(min + (long)(rng.NextDouble() * ((long)max - min)));
            if (min > max) return (int)(min - (long)(rng.NextDouble() * ((long)min - max)));
            return min;
        }
    }
}
