// Stand-in for the Unity engine (UnityEngine): global random number generator.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rng = new System.Random(Environment.TickCount);

        public static void InitState(int seed)
        {
            rng = new System.Random(seed);
        }

        // A float in 0..1 (inclusive).
        public static float value => (float)rng.NextDouble();

        // A float between min and max, never beyond max.
        public static float Range(float min, float max)
        {
            float result = min + (float)rng.NextDouble() * (max - min);
            if (min <= max)
            {
                return Mathf.Clamp(result, min, max);
            }
            return Mathf.Clamp(result, max, min);
        }

        // An int from min up to but excluding max; min when max <= min.
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return rng.Next(min, max);
        }
    }
}
