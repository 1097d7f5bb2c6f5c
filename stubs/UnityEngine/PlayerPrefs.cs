// Stand-in of the engine's PlayerPrefs: the saved key/value store, kept in
// Application.persistentDataPath/PlayerPrefs.txt so a second start sees what the first saved.
// One line per key: type (i, f, s), key and value separated by tabs; \ tab CR and LF are escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Values are int, float or string, as they were set.
		static Dictionary<string, object> values;
		static bool changed;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		// Loads the file on first use.
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null)
					return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(FilePath))
					return values;
				foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
				{
					string[] parts = line.Split('\t');
					if (parts.Length != 3)
						continue;
					string key = Unescape(parts[1]);
					string value = Unescape(parts[2]);
					if (parts[0] == "i")
						values[key] = int.Parse(value, CultureInfo.InvariantCulture);
					else if (parts[0] == "f")
						values[key] = float.Parse(value, CultureInfo.InvariantCulture);
					else
						values[key] = value;
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		// A missing key, or one set as another type, gives the default.
		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static float GetFloat(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is float ? (float)value : 0f;
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			Set(key, value ?? "");
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
				changed = true;
		}

		public static void DeleteAll()
		{
			Values.Clear();
			changed = true;
		}

		public static void Save()
		{
			Write();
		}

		// Writes the file if anything changed (the engine calls it at the end of every frame and on quit).
		internal static void Flush()
		{
			if (changed)
				Write();
		}

		// Drops the cache; the next use reads the file again (Engine.Reset).
		internal static void Reload()
		{
			values = null;
			changed = false;
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			changed = true;
		}

		static void Write()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(FilePath, text.ToString(), Encoding.UTF8);
			changed = false;
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char next = s[++i];
					c = next == 't' ? '\t' : next == 'r' ? '\r' : next == 'n' ? '\n' : next;
				}
				result.Append(c);
			}
			return result.ToString();
		}
	}
}
