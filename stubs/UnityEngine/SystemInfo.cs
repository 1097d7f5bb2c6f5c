// Stand-in of the engine's SystemInfo: plain values describing a phone; the id is stable per machine.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Phone"; } }

		// The same 32 hex digits on every run on this machine.
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))); }
		}

		// As a phone reports it; AnalyticsCheck strips the "(...)" part and the last character.
		public static string operatingSystem { get { return "Android OS 8.0.0 / API-26 (stand-in)"; } }
		public static string processorType { get { return "stand-in"; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		// In megabytes.
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int graphicsMemorySize { get { return 512; } }
	}
}
