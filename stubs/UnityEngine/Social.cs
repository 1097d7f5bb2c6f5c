// Stand-in of the engine's Social API (UnityEngine.Social) and of UnityEngine.SocialPlatforms: every call
// goes to the active social platform. Until a plugin activates its own, the engine's local platform answers:
// the player signs in locally, scores and achievements are kept, and all of it is printed on stdout:
//   SOCIAL signed in <userName> | SOCIAL signed out
//   SOCIAL score <board> <score> | SOCIAL progress <achievement> <progress>
//   SOCIAL achievements UI <achievement> <progress>, ... | SOCIAL leaderboards UI <board> <score>, ...
//   SOCIAL leaderboard UI <board> <score>   (an empty list or a board without score: none)
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		// A plugin sets its own platform here (PlayGamesPlatform.Activate).
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	/// <summary>
	/// The engine's own platform. Sign-in always works; a board keeps its best score, an achievement its
	/// last progress; every report answers true.
	/// </summary>
	public class Local : ISocialPlatform
	{
		LocalUser user = new LocalUser();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID] = progress;
			Console.WriteLine("SOCIAL progress " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture));
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.ContainsKey(board) || scores[board] < score)
				scores[board] = score;
			Console.WriteLine("SOCIAL score " + board + " " + score);
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, double> a in achievements)
				lines.Add(a.Key + " " + a.Value.ToString(CultureInfo.InvariantCulture));
			Console.WriteLine("SOCIAL achievements UI " + (lines.Count > 0 ? string.Join(", ", lines) : "none"));
		}

		public void ShowLeaderboardUI()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, long> s in scores)
				lines.Add(s.Key + " " + s.Value);
			Console.WriteLine("SOCIAL leaderboards UI " + (lines.Count > 0 ? string.Join(", ", lines) : "none"));
		}

		// For a plugin's platform: the UI of one board, with its kept score (none: no score).
		protected void ShowOneLeaderboardUI(string board)
		{
			Console.WriteLine("SOCIAL leaderboard UI " + board + " " + (scores.ContainsKey(board) ? "" + scores[board] : "none"));
		}

		// For a plugin's platform: the player signs out; the next Authenticate signs in again.
		protected void SignOutUser()
		{
			user = new LocalUser();
			Console.WriteLine("SOCIAL signed out");
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			// The name is known once signed in.
			public string userName
			{
				get { return authenticated ? "Player" : ""; }
			}

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Console.WriteLine("SOCIAL signed in " + userName);
				callback(true);
			}
		}
	}
}
