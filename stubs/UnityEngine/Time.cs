// Stand-in of the engine's Time. Each frame is Engine.FrameSeconds long: time and deltaTime follow
// timeScale; unscaledDeltaTime and realtimeSinceStartup do not (they count frames, not the wall
// clock, so runs repeat).
namespace UnityEngine
{
	public static class Time
	{
		static double gameTime;
		static double realTime;

		public static float time
		{
			get { return (float)gameTime; }
		}

		public static float deltaTime { get; private set; }

		public static float unscaledDeltaTime { get; private set; }

		public static float timeScale { get; set; } = 1f;

		public static float realtimeSinceStartup
		{
			get { return (float)realTime; }
		}

		internal static int frameCount;

		internal static void Advance(float frameSeconds)
		{
			deltaTime = frameSeconds * timeScale;
			unscaledDeltaTime = frameSeconds;
			gameTime += deltaTime;
			realTime += frameSeconds;
			frameCount++;
		}

		internal static void Reset()
		{
			gameTime = 0;
			realTime = 0;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
