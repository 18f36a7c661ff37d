// Stand-in for UnityEngine.Random (Unity engine): a seeded pseudo-random source.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random rng = new System.Random();

		public static void InitState(int seed) { rng = new System.Random(seed); }

		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

		/// max is exclusive, as in Unity; when min >= max, min is returned.
		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }

		public static float value { get { return (float)rng.NextDouble(); } }

		public static Vector2 insideUnitCircle { get { float a = Range(0f, Mathf.PI * 2f); float r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); } }

		public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
	}
}
