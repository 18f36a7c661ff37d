// Stand-in for UnityEngine.Random (Unity engine): a pseudo-random source.
namespace UnityEngine
{
	public static class Random
	{
		private static readonly System.Random rng = new System.Random();

		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }

		/// max is exclusive, as in Unity; when min >= max, min is returned.
		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }
	}
}
