// Stand-in of the GoogleMobileAds plugin (AdMob ads). An ad loads at once; showing one prints a line on
// stdout and the player closes it straight away; a rewarded video pays its reward when shown:
//   AD interstitial <unitId> shown | AD rewarded <unitId> shown | AD banner <unitId> shown|hidden
// AdFailedToLoadEventArgs is the project's own file (src/GoogleMobileAds/Api).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	// What a rewarded video pays; the game reads nothing of it.
	public class Reward : EventArgs
	{
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<EventArgs> OnAdClosed;
		// Never raised: an ad always loads.
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		// Loaded at once. The loaded event comes on the next frame, as the plugin's callbacks do,
		// so the handlers that the caller adds after LoadAd get it.
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			AdCallbacks.Post(() =>
			{
				if (OnAdLoaded != null)
					OnAdLoaded(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			loaded = false;
			Console.WriteLine("AD interstitial " + adUnitId + " shown");
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			loaded = false;
		}
	}

	/// <summary>
	/// The plugin's one shared rewarded video.
	/// </summary>
	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		string adUnitId;
		bool loaded;

		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		// Never raised: a video always loads.
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public static RewardBasedVideoAd Instance
		{
			get
			{
				if (instance == null)
					instance = new RewardBasedVideoAd();
				return instance;
			}
		}

		// Loaded at once; a new load replaces the last one.
		public void LoadAd(AdRequest request, string adUnitId)
		{
			this.adUnitId = adUnitId;
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		// The player watches it to the end: the reward is paid, then the video closes.
		public void Show()
		{
			loaded = false;
			Console.WriteLine("AD rewarded " + adUnitId + " shown");
			if (OnAdRewarded != null)
				OnAdRewarded(this, new Reward());
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		bool shown;

		public BannerView(string adUnitId, AdSize adSize, AdPosition adPosition)
		{
			this.adUnitId = adUnitId;
		}

		// A banner shows as soon as it has loaded.
		public void LoadAd(AdRequest request)
		{
			Show();
		}

		// Prints only when the banner changes, since the game hides it on every GUI pass of some screens.
		public void Hide()
		{
			if (shown)
				Console.WriteLine("AD banner " + adUnitId + " hidden");
			shown = false;
		}

		public void Show()
		{
			if (!shown)
				Console.WriteLine("AD banner " + adUnitId + " shown");
			shown = true;
		}
	}

	/// <summary>
	/// Runs the plugin's callbacks on the next frame, on an object of its own that lives through scene loads.
	/// </summary>
	class AdCallbacks : MonoBehaviour
	{
		static AdCallbacks sInstance;
		static List<Action> pending = new List<Action>();

		public static void Post(Action callback)
		{
			if (sInstance == null)
			{
				// A new runner (the first, or after the engine was reset) drops what an old one left.
				pending.Clear();
				GameObject myGO = new GameObject("AdCallbacks");
				sInstance = myGO.AddComponent<AdCallbacks>();
				DontDestroyOnLoad(myGO);
			}
			pending.Add(callback);
		}

		void Update()
		{
			List<Action> now = pending;
			pending = new List<Action>();
			foreach (Action callback in now)
				callback();
		}
	}
}
