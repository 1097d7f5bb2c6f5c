// Stand-in of the engine's Screen: a 960x640 landscape screen, the size the game's screens are laid
// out for. The orientation and sleep settings are kept and have no effect.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width
		{
			get { return 960; }
		}

		public static int height
		{
			get { return 640; }
		}

		public static ScreenOrientation orientation { get; set; }

		public static bool autorotateToLandscapeLeft { get; set; }

		public static bool autorotateToLandscapeRight { get; set; }

		public static int sleepTimeout { get; set; }
	}
}
