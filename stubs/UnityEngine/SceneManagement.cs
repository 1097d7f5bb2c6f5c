// Stand-in of the engine's scene manager (UnityEngine.SceneManagement). Scenes are not files: the
// host registers a builder per scene name (Engine.RegisterScene) that makes the scene's objects. A
// load runs at the end of the frame that asked for it; a single-mode load first destroys every
// object not kept by DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public struct Scene
	{
		internal Scene(string name)
		{
			this.name = name;
		}

		public string name { get; }
	}

	public static class SceneManager
	{
		class Request
		{
			internal string name;
			internal LoadSceneMode mode;
			internal AsyncOperation operation;
		}

		static List<string> loaded = new List<string>();
		static List<Request> pending = new List<Request>();
		internal static string activeName;

		// After the new scene's objects woke, before they Start.
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static event Action<Scene> sceneUnloaded;

		public static int sceneCount
		{
			get { return loaded.Count; }
		}

		internal static bool LoadPending
		{
			get { return pending.Count > 0; }
		}

		public static void LoadScene(string sceneName)
		{
			LoadSceneAsync(sceneName, LoadSceneMode.Single);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation operation = new AsyncOperation();
			pending.Add(new Request { name = sceneName, mode = mode, operation = operation });
			return operation;
		}

		public static Scene GetSceneByName(string name)
		{
			return new Scene(name);
		}

		// Only a loaded scene can be made active.
		public static void SetActiveScene(Scene scene)
		{
			if (loaded.Contains(scene.name))
				activeName = scene.name;
		}

		// The loads asked for up to now (Engine, at the end of a frame).
		internal static void RunPending()
		{
			Request[] requests = pending.ToArray();
			pending.Clear();
			foreach (Request request in requests)
			{
				Load(request.name, request.mode);
				request.operation.isDone = true;
			}
		}

		internal static void Load(string name, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject g in Engine.roots.ToArray())
				{
					if (!g.kept)
						Engine.DestroyNow(g);
				}
				string[] gone = loaded.ToArray();
				loaded.Clear();
				foreach (string scene in gone)
					Engine.Raise(sceneUnloaded, new Scene(scene));
				activeName = name;
			}
			loaded.Add(name);
			Action build;
			if (Engine.builders.TryGetValue(name, out build))
				build();
			else
				Debug.LogError("Scene '" + name + "' couldn't be loaded: no scene of that name is registered.");
			Engine.Raise(sceneLoaded, new Scene(name), mode);
		}

		internal static void Reset()
		{
			loaded.Clear();
			pending.Clear();
			activeName = null;
			sceneLoaded = null;
			sceneUnloaded = null;
		}
	}
}
