// Stand-in of the engine's Debug: log lines go to stderr, so stdout stays the host's.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("ERROR " + message);
		}

		public static void LogError(object message, Object context)
		{
			LogError(message);
		}
	}
}
