// Stand-in for the Unity engine type UnityEngine.Random: Range (float: both ends inclusive;
// int: maximum exclusive), value and InitState, over a System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random rng = new System.Random();

        /// <summary>Restarts the sequence from seed, so runs can be repeated.</summary>
        public static void InitState(int seed)
        {
            rng = new System.Random(seed);
        }

        /// <summary>A random float in [0, 1], both ends included.</summary>
        public static float value
        {
            get { return (float)(rng.Next(0, (1 << 24) + 1) / (double)(1 << 24)); }
        }

        /// <summary>A random float between min and max, both included.</summary>
        public static float Range(float min, float max)
        {
            float t = value;
            return min + (max - min) * t;
        }

        /// <summary>
        /// A random int in [min, max), or min when they are equal; when max &lt; min the result
        /// lies in (max, min].
        /// </summary>
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return (int)(min + rng.NextInt64((long)max - min));
            }
            if (min > max)
            {
                return (int)(min - rng.NextInt64((long)min - max));
            }
            return min;
        }
    }
}
