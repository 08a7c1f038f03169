// Stands in for UnityEngine.Random: Range and InitState, over a System.Random that InitState seeds.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // The upper end is left out.
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        // Both ends can come out.
        public static float Range(float min, float max)
        {
            const int steps = 1 << 24;
            return min + (max - min) * (generator.Next(0, steps + 1) / (float)steps);
        }

        internal static void Forget()
        {
            generator = new System.Random();
        }
    }
}
