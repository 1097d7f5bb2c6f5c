// Stand-in of the engine's Application: level loading, quitting, opening a URL (printed on stdout)
// and facts about the app. It runs as on an Android phone, never as in the editor.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Application
	{
		internal static string dataFolder;

		public static void LoadLevel(string name)
		{
			SceneManager.LoadScene(name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OPEN URL " + url);
		}

		// The host stops; the scripts get OnApplicationQuit at the end of the frame.
		public static void Quit()
		{
			Engine.QuitRequested = true;
		}

		public static bool isEditor
		{
			get { return false; }
		}

		public static bool isLoadingLevel
		{
			get { return SceneManager.LoadPending; }
		}

		// The active scene.
		public static string loadedLevelName
		{
			get { return SceneManager.activeName; }
		}

		// The setting GAME_DATA_DIR, else "cricket-game" in the local application data folder.
		public static string persistentDataPath
		{
			get
			{
				if (dataFolder == null)
				{
					dataFolder = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
					if (string.IsNullOrEmpty(dataFolder))
						dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "cricket-game");
					Directory.CreateDirectory(dataFolder);
				}
				return dataFolder;
			}
		}

		public static string identifier
		{
			get { return "com.cricket.game"; }
		}

		public static string version
		{
			get { return "1.0"; }
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		public static SystemLanguage systemLanguage
		{
			get { return SystemLanguage.English; }
		}
	}
}
