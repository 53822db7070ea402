// Stand-in for Unity's UnityEngine.Random (not the engine; a small replacement so the game's scripts run outside Unity).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        // Same seed, same sequence of rolls.
        public static void InitState(int seed) { rng = new System.Random(seed); }
        // Max excluded (min when max <= min).
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static Vector2 insideUnitCircle
        {
            get { float a = Range(0f, 2 * Mathf.PI), r = Mathf.Sqrt((float)rng.NextDouble()); return new Vector2(r * (float)System.Math.Cos(a), r * (float)System.Math.Sin(a)); }
        }
        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.magnitude <= 1) return v;
                }
            }
        }
    }
}
