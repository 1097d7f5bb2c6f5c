// Stand-in of the Google Play Games plugin: PlayGamesPlatform is the social platform that the game
// activates. It answers as the engine's local platform does (see stubs/UnityEngine/Social.cs): the
// player signs in locally, scores and achievements are kept and printed on stdout.
// GooglePlayGames.BasicApi and .Multiplayer appear only in using lines.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		// Makes a new Play Games platform the active one (Social.Active); its player is not signed in yet.
		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
		}

		public void SignOut()
		{
			SignOutUser();
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			ShowOneLeaderboardUI(leaderboardId);
		}

		// The board that the plugin's own leaderboard UI opens on; here the plain UI lists every board.
		public void SetDefaultLeaderboardForUI(string leaderboardId)
		{
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
}
