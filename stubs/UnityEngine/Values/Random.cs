// Stand-in for the Unity engine's Random (UnityEngine): random numbers from one seedable System.Random.
using System;

namespace UnityEngine
{
    public static partial class Random
    {
        static System.Random _rng = new System.Random();

        public static void InitState(int seed) { _rng = new System.Random(seed); }

        // Float range includes both ends.
        public static float Range(float min, float max) => min + (float)_rng.NextDouble() * (max - min);

        // Int range excludes max; when max <= min the min comes back.
        public static int Range(int min, int max) => max <= min ? min : _rng.Next(min, max);

        public static float value => (float)_rng.NextDouble();

        public static Vector2 insideUnitCircle
        {
            get
            {
                double a = _rng.NextDouble() * Math.PI * 2, r = Math.Sqrt(_rng.NextDouble());
                return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r));
            }
        }

        // A uniformly distributed rotation (three uniform numbers mapped onto the unit quaternion sphere).
        public static Quaternion rotationUniform
        {
            get
            {
                double u1 = _rng.NextDouble(), u2 = _rng.NextDouble() * Math.PI * 2, u3 = _rng.NextDouble() * Math.PI * 2;
                double s1 = Math.Sqrt(1 - u1), s2 = Math.Sqrt(u1);
                return new Quaternion((float)(s1 * Math.Sin(u2)), (float)(s1 * Math.Cos(u2)), (float)(s2 * Math.Sin(u3)), (float)(s2 * Math.Cos(u3)));
            }
        }
    }
}
