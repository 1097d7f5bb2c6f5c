using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Analytics;
using CyvoTro.GooglePlayGameServices;
using UnityEngine;
using Xunit;
using static MatchPlay;

/// <summary>
/// The services the game talks to, on their stand-ins: the analytics server and the offline store,
/// Flurry, the ads and the sign-in service; then what a played quick match tells them.
/// </summary>
public class ServiceTests
{
	/// <summary>
	/// The analytics server in this process, on a free loopback port; GAME_WWW_BASE points at it until disposed.
	/// A failing server answers every post with an error.
	/// </summary>
	class Server : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly List<string> posts = new List<string>();
		readonly bool failing;

		public Server(bool failing = false)
		{
			this.failing = failing;
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener.Prefixes.Add(address + "/");
			listener.Start();
			Environment.SetEnvironmentVariable("GAME_WWW_BASE", address);
			new Thread(Serve) { IsBackground = true }.Start();
		}

		// Each post as "<path>?<decoded form>", in the order they came.
		public string[] Posts
		{
			get { lock (posts) return posts.ToArray(); }
		}

		void Serve()
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					string body = new StreamReader(context.Request.InputStream).ReadToEnd();
					lock (posts)
						posts.Add(context.Request.Url.AbsolutePath + "?" + WebUtility.UrlDecode(body));
					context.Response.StatusCode = failing ? 500 : 200;
					context.Response.Close();
				}
			}
			catch (Exception)
			{
				// Close ends the wait for the next request.
			}
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("GAME_WWW_BASE", null);
			listener.Close();
		}
	}

	// Requests come and go on other threads: runs a frame at a time, a little real time apart, until done.
	static void Until(Play play, Func<bool> done)
	{
		for (int i = 0; i < 300 && !done(); i++)
		{
			Thread.Sleep(10);
			play.Do("wait 0.03");
		}
		Assert.True(done());
	}

	// The posts that the offline store keeps (the first of its files).
	static List<AnalyticsCheck.OfflineAnalyticConatainerObject> Stored()
	{
		AnalyticsCheck.OfflineAnalyticConatainerList list = (AnalyticsCheck.OfflineAnalyticConatainerList)SaveData.LoadLocalFile("OfflineData0");
		return list == null ? new List<AnalyticsCheck.OfflineAnalyticConatainerObject>() : list.OfflineAnalyticConatainerObjectlist;
	}

	static int Count(Play play, string line)
	{
		return Regex.Matches(play.Output.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;
	}

	// The events posted, each as "<event_name> <param1>".
	static string[] Events(Server server)
	{
		return server.Posts.Where(p => p.StartsWith("/jet/analyticsapi/1.0/events?")).Select(p => Regex.Match(p, "event_name=([^&]*)&.*param1=([^&]*)&").Groups).Select(g => g[1] + " " + g[2]).ToArray();
	}

	#region Analytics

	[Fact]
	public void TheSessionStartAndTheEventsReachTheAnalyticsServer()
	{
		using (Server server = new Server())
		using (Play play = new Play())
		{
			play.Do("wait 6");
			SpinToWin(play);
			BuyFiveBalls(play);
			SpinOut(play);
			play.Do("click 484 532", "wait 1");
			Until(play, () => server.Posts.Length == 6);

			string[] posts = server.Posts;
			string session = posts.Single(p => p.StartsWith("/jet/analyticsapi/1.0/sessionstart?"));
			Assert.Contains("session_id=" + GameManager.SharedInstance.UniquesessionId + "&", session);
			// Location is not allowed on the phone.
			Assert.Contains("&country=NA&city=NA&", session);
			Assert.Equal(new[] { "GAMEINSTALL GAMEINSTALL", "GAMELAUNCH GAMELAUNCH", "MATCH_END SPIN_TO_WIN", "MATCH_START SPIN_TO_WIN", "MODE_SELECTION SPIN_TO_WIN" }, Events(server).OrderBy(e => e));
			Assert.Empty(Stored());
		}
	}

	[Fact]
	public void PostsThatFailAreStoredAndSentAtTheNextStartWithTheNetUp()
	{
		using (Play play = new Play())
		{
			play.Do("wait 9");
			string firstSession = GameManager.SharedInstance.UniquesessionId;
			// No network: the install, the launch and the session start wait in the store.
			Assert.Equal(3, Stored().Count);

			using (Server server = new Server())
			{
				play.Restart();
				Until(play, () => server.Posts.Length >= 4 && Stored().Count == 0);
				Assert.Equal(3, server.Posts.Count(p => p.Contains("session_id=" + firstSession + "&")));
				Assert.Single(server.Posts, p => p.Contains("event_name=GAMEINSTALL&"));
			}
		}
	}

	[Fact]
	public void AStoredPostThatFailsAgainStaysInTheStore()
	{
		using (Play play = new Play())
		{
			play.Do("wait 1");
			Assert.Equal(2, Stored().Count);

			using (Server server = new Server(true))
			{
				play.Restart();
				// The two stored posts go out again and fail; the new launch event fails and is stored.
				Until(play, () => server.Posts.Length == 3 && Stored().Count == 3);
				Thread.Sleep(200);
				play.Do("wait 0.5");
				Assert.Equal(3, Stored().Count);
			}
		}
	}

	#endregion

	#region Flurry

	[Fact]
	public void FlurryStartsItsSessionWithTheKeyAndHearsTheModeChosen()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			SpinToWin(play);
			List<string> logged = MonoSingleton<Flurry>.Instance.Logged;
			Assert.Equal("session " + Credentials.FLURRY_API_KEY, logged[0]);
			Assert.StartsWith("event AcquisitionAndRetention Game_Start=True", logged[1]);
			Assert.StartsWith("event DeviceInfo", logged[2]);
			Assert.Equal("event SPIN_TO_WIN", logged.Last());
		}
	}

	[Fact]
	public void TheDeviceEventGoesToFlurryOnlyAtTheFirstStart()
	{
		using (Play play = new Play())
		{
			play.Do("wait 1");
			play.Restart();
			play.Do("wait 1");
			Assert.Equal(2, Count(play, "FLURRY session " + Credentials.FLURRY_API_KEY));
			Assert.Equal(1, play.Output.ToString().Split('\n').Count(l => l.StartsWith("FLURRY event DeviceInfo")));
		}
	}

	#endregion

	#region Ads

	[Fact]
	public void EachInterstitialShowsOnceAtItsMomentAndTheFreeCoinsVideoPays100()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			Assert.Equal(1, Count(play, "AD banner YOUR_AD_UNIT_ID_BANNER shown"));
			Assert.Equal(1, Count(play, "AD interstitial YOUR_AD_UNIT_ID_LAUNCH shown"));

			// Each menu button, the ad it brings, and the way back to the main menu.
			string[,] moments = {
				{ "BTN_SETTINGS_NORMAL", "SETTINGS", "BTN_SETTINGS_CANCEL_NORMAL" },
				{ "BTN_HELP_NORMAL", "LEARN", "BTN_HELP_CLOSE_NORMAL" },
				{ "BTN_QUICKCHALLENGE_NORMAL", "QUICK_CHALLENGE", "BTN_BACK_NORMAL" },
				{ "BTN_STORE_NORMAL", "STORE", null },
			};
			for (int i = 0; i < moments.GetLength(0); i++)
			{
				play.Press(moments[i, 0]);
				play.Do("wait 1");
				Assert.Equal(1, Count(play, "AD interstitial YOUR_AD_UNIT_ID_" + moments[i, 1] + " shown"));
				if (moments[i, 2] != null)
					play.Press(moments[i, 2]);
			}

			int coins = PlayerPrefs.GetInt("Initial_coin");
			play.Do("click 688 531", "wait 0.5");
			Assert.Single(play.Output.ToString().Split('\n'), l => l.StartsWith("AD rewarded"));
			Assert.Equal(coins + 100, PlayerPrefs.GetInt("Initial_coin"));
			Assert.Contains("  " + (coins + 100), play.Screen);
			// The video is loaded again after it closed.
			play.Do("click 688 531", "wait 0.5");
			Assert.Equal(2, play.Output.ToString().Split('\n').Count(l => l.StartsWith("AD rewarded")));
			Assert.Equal(coins + 200, PlayerPrefs.GetInt("Initial_coin"));

			play.Press("BTN_BACK_NORMAL");
			HitAndScore(play);
			Leave(play);
			Assert.Equal(1, Count(play, "AD banner YOUR_AD_UNIT_ID_BANNER hidden"));
			Assert.Equal(1, Count(play, "AD interstitial YOUR_AD_UNIT_ID_HIT_AND_SCORE_SUB_MENU shown"));
			Assert.Equal(1, Count(play, "AD interstitial YOUR_AD_UNIT_ID_HIT_AND_SCORE shown"));
			Assert.Equal(1, Count(play, "AD interstitial YOUR_AD_UNIT_ID_PAUSE_MENU shown"));
			Assert.Equal(2, Count(play, "AD banner YOUR_AD_UNIT_ID_BANNER shown"));

			SpinToWin(play);
			Assert.Equal(1, Count(play, "AD interstitial YOUR_AD_UNIT_ID_SPIN_TO_WIN shown"));
			play.Press("BTN_BACK_NORMAL");
			play.Press("BTN_BACK_NORMAL");

			play.Do("back", "wait 0.5");
			Assert.Contains("TEX_QUIT_GAME_BG", play.Screen);
			Assert.Equal(1, Count(play, "AD interstitial YOUR_AD_UNIT_ID_GAME_EXIT shown"));
		}
	}

	[Fact]
	public void AnInterstitialCancelledBeforeItLoadedIsNotShown()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			AdmobAdapter.Instance.ShowInterstitialAtStore();
			AdmobAdapter.Instance.CancelInterstitialAtStore();
			play.Do("wait 1");
			Assert.Equal(0, Count(play, "AD interstitial YOUR_AD_UNIT_ID_STORE shown"));
		}
	}

	#endregion

	#region Sign-in service

	[Fact]
	public void TheSignInServiceGetsTheLoginTheScoresAndTheAchievementsAndShowsThem()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			Assert.Equal(1, Count(play, "SOCIAL signed in Player"));
			// Achievements unlock in a match; the report goes straight to the service.
			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.SERIAL_HITTER);
			Assert.Equal(1, Count(play, "SOCIAL progress " + GPGSIds.achievement_triplet + " 100"));
			HitAndScore(play);
			Leave(play);
			Assert.Contains("SOCIAL score YOUR_LEADERBOARD_ID 0", play.Output.ToString());

			// Signed out, the leaderboard button signs in again and opens the board and the achievements.
			GameSocialAdapter.Instance.Logout();
			play.Press("BTN_LEADERBOARD_NORMAL");
			Assert.Equal(2, Count(play, "SOCIAL signed in Player"));
			Assert.Equal(1, Count(play, "SOCIAL leaderboard UI YOUR_LEADERBOARD_ID 0"));
			Assert.Equal(1, Count(play, "SOCIAL achievements UI " + GPGSIds.achievement_triplet + " 100"));

			play.Press("BTN_LEADERBOARD_NORMAL");
			Assert.Equal(2, Count(play, "SOCIAL leaderboard UI YOUR_LEADERBOARD_ID 0"));
			Assert.Equal(2, Count(play, "SOCIAL signed in Player"));
		}
	}

	[Fact]
	public void SignedOutNoScoreOrAchievementIsReported()
	{
		using (Play play = new Play())
		{
			play.Do("wait 6");
			GameSocialAdapter.Instance.Logout();
			GameSocialAdapter.Instance.SubmitLeaderboardScore("YOUR_LEADERBOARD_ID", 50);
			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.SERIAL_HITTER);
			Assert.DoesNotContain("SOCIAL score", play.Output.ToString());
			Assert.DoesNotContain("SOCIAL progress", play.Output.ToString());
			// The unlock is still saved on the phone.
			Assert.True(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.SERIAL_HITTER));
		}
	}

	#endregion

	#region A played match

	[Fact]
	public void APlayedQuickMatchReachesTheServicesAndItsResultVideoPays()
	{
		using (Server server = new Server())
		using (Play play = new Play())
		{
			// Batting only: 27 to win in 18 balls.
			FirstBall(play, Batting);

			// The interstitial comes at the second wicket, not at the first.
			Bowled(play);
			Next(play);
			Assert.Equal(0, Count(play, "AD interstitial YOUR_AD_UNIT_ID_BATSMEN_EXIT_2_WICKETS shown"));
			Bowled(play);
			Next(play);
			Assert.Equal(1, Count(play, "AD interstitial YOUR_AD_UNIT_ID_BATSMEN_EXIT_2_WICKETS shown"));
			Assert.DoesNotContain("SOCIAL score", play.Output.ToString());

			// Fours to the target: won, with 28 runs, which go on the leaderboard.
			PlayOut(play, "4");
			play.Do("wait 4");
			Assert.Contains("YOU WON !", play.Labels());
			Assert.Equal(1, Count(play, "AD interstitial YOUR_AD_UNIT_ID_BATSMEN_EXIT_2_WICKETS shown"));
			Assert.Contains("SOCIAL score YOUR_LEADERBOARD_ID 28", play.Output.ToString());
			Until(play, () => Events(server).Contains("MATCH_END QUICK_MATCH"));
			Assert.Single(Events(server), "MATCH_START QUICK_MATCH");

			// The result video: 100 coins, and its button is gone.
			int coins = PlayerPrefs.GetInt("Initial_coin");
			play.Press("BTN_QUICKCHALLENGE_VIDEO_NORMAL");
			Assert.Equal(1, Count(play, "AD rewarded YOUR_AD_UNIT_ID_REWARD_DOUBLER shown"));
			Assert.Equal(coins + 100, PlayerPrefs.GetInt("Initial_coin"));
			Assert.False(play.Shows("BTN_QUICKCHALLENGE_VIDEO_NORMAL"));
		}
	}

	#endregion
}
