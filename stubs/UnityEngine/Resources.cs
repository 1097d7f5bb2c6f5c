// Stand-in of the engine's Resources: the assets the code loads by path. A text file under the output
// folder Resources/ (<path>.txt) becomes a TextAsset; art is not shipped, so anything
// else is a blank placeholder of the type the path's first folder names, and a prefab is an inactive
// object outside the scene that the host may fill. An asset is made once per path and named after the
// last segment of its path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		// Prefab path -> the host's filler, run once when the prefab is first loaded (Engine.RegisterPrefab).
		internal static Dictionary<string, Action<GameObject>> PrefabFillers = new Dictionary<string, Action<GameObject>>();

		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			// A cached asset that was destroyed (Engine.Reset) is made again.
			Object asset;
			if (loaded.TryGetValue(path, out asset) && asset)
				return asset;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			asset = LoadText(path) ?? Placeholder(path, name);
			asset.name = name;
			loaded[path] = asset;
			return asset;
		}

		// Placeholders hold no memory, so there is nothing to free.
		public static void UnloadUnusedAssets()
		{
		}

		static TextAsset LoadText(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file))
				return null;
			TextAsset text = new TextAsset();
			text.text = File.ReadAllText(file);
			return text;
		}

		static Object Placeholder(string path, string name)
		{
			string folder = path.IndexOf('/') < 0 ? "" : path.Substring(0, path.IndexOf('/'));
			switch (folder)
			{
			case "TEXTURES":
				return new Texture2D();
			case "Materials":
			case "SkyBox":
				return new Material();
			case "Font":
				return new Font();
			case "AnimationClips":
				return new AnimationClip();
			}
			GameObject prefab = GameObject.CreateAsset(name);
			Action<GameObject> fill;
			if (PrefabFillers.TryGetValue(path, out fill))
				fill(prefab);
			return prefab;
		}
	}
}
