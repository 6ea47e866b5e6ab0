// Stand-in for UnityEngine.Random: a seeded generator (the host sets the seed), so runs repeat.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Rng = new System.Random(0);
        public static void InitState(int seed) { s_Rng = new System.Random(seed); }
        public static float value { get { return (float)s_Rng.NextDouble(); } }
        // Floats: min to max, both included; ints: min included, max excluded (min when max <= min).
        public static float Range(float min, float max) { return min + (max - min) * value; }
        public static int Range(int min, int max) { return max <= min ? min : s_Rng.Next(min, max); }
    }
}
