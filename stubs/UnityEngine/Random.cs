// Stand-in of the engine's Random: numbers from System.Random.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		// Engine.Reset starts every test run on the same numbers.
		internal static void Reset()
		{
			rng = new System.Random(0);
		}

		// max is excluded; Range(n, n) gives n.
		public static int Range(int min, int max)
		{
			return min <= max ? rng.Next(min, max) : rng.Next(max + 1, min + 1);
		}

		// Both ends included.
		public static float Range(float min, float max)
		{
			double t = rng.Next(0, int.MaxValue) / (double)(int.MaxValue - 1);
			return (float)(min + (max - min) * t);
		}
	}
}
