// Stand-in of the Flurry analytics plugin (namespace Analytics). The session start, the events and the
// ended timed events are kept in Flurry.Logged and printed on stdout, one line each:
//   FLURRY session <apiKey> | FLURRY event <name> | FLURRY event <name> <key>=<value>, ... | FLURRY end <name>
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Analytics
{
	public enum LogLevel
	{
		All
	}

	public interface IAnalytics
	{
		void StartSession(string apiKey, string secondApiKey);
		void SetLogLevel(LogLevel level);
		void LogEvent(string eventName);
		void LogEvent(string eventName, Dictionary<string, string> parameters);
		void EndLogEvent(string eventName);
	}

	/// <summary>
	/// One component of type T, made on first use on an object of its own that lives through scene loads.
	/// </summary>
	public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject myGO = new GameObject(typeof(T).Name);
					instance = myGO.AddComponent<T>();
					DontDestroyOnLoad(myGO);
				}
				return instance;
			}
		}
	}

	public class Flurry : MonoSingleton<Flurry>, IAnalytics
	{
		// What was sent, as printed without the FLURRY prefix.
		public readonly List<string> Logged = new List<string>();

		public void StartSession(string apiKey, string secondApiKey)
		{
			Log("session " + apiKey);
		}

		// Sets how much the plugin logs on the phone; nothing to change here.
		public void SetLogLevel(LogLevel level)
		{
		}

		public void LogEvent(string eventName)
		{
			Log("event " + eventName);
		}

		public void LogEvent(string eventName, Dictionary<string, string> parameters)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, string> p in parameters)
				pairs.Add(p.Key + "=" + p.Value);
			Log("event " + eventName + " " + string.Join(", ", pairs));
		}

		public void EndLogEvent(string eventName)
		{
			Log("end " + eventName);
		}

		void Log(string line)
		{
			Logged.Add(line);
			Console.WriteLine("FLURRY " + line);
		}
	}
}
