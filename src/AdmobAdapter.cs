/*
 * A scene-persistent singleton that wraps the Google Mobile Ads API for banners, one interstitial
 * per game placement, and two rewarded-video slots. Each public ShowInterstitialAt method only
 * starts a load through RequestInterstitial, and the matching OnAdLoaded handler shows the ad once
 * loading finishes; the OnAdClosed handler then destroys it. Rewarded videos are loaded in Start
 * and reloaded after every close. A reward event sets a flag, and Update later turns that flag
 * into 100 coins saved to PlayerPrefs. Other code reaches the adapter through Instance and reads
 * and writes coin state through GameManager.SharedInstance.
 */
using UnityEngine;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using System;

public class AdmobAdapter : MonoBehaviour {

	#region Private Field Declaration

	/// <summary>
	/// One field per placement; RequestInterstitial replaces the field each time that placement is
	/// requested, so at most one ad per placement is tracked at a time.
	/// </summary>
	InterstitialAd interstitialSettings;
	InterstitialAd interstitialStore;
	InterstitialAd interstitialQuickChallenge;
	InterstitialAd interstitialHitAndScore;
	InterstitialAd interstitialHitAndScoreRestart;
    InterstitialAd interstitialPlayAndEarnExit;
    InterstitialAd interstitialPauseMenu;
	InterstitialAd interstitialLearn;
	InterstitialAd interstitialBatsmenExit2Wickets;
    InterstitialAd interstitialGameDecision;
    InterstitialAd interstitialGameExit;
	InterstitialAd interstitialHitAndScoreSubMenu;
	InterstitialAd interstitialSpinToWin;
	InterstitialAd interstitialLaunch;
	/// <summary>
	/// Both reward fields are filled from RewardBasedVideoAd.Instance, the library's shared
	/// rewarded-video object, so the handlers attached in Start through rewardBasedVideo also fire
	/// for ads loaded through rewardRewardDouble.
	/// </summary>
	RewardBasedVideoAd rewardBasedVideo;
	RewardBasedVideoAd rewardRewardDouble;
	BannerView bannerView;
	BannerView bannerViewIngame;
	/// <summary>
	/// Guards Start so the reward handlers are attached to the shared video object only once.
	/// </summary>
	bool rewardBasedEventHandlersSet;
	/// <summary>
	/// These ad unit ids also serve as the case labels in RequestInterstitial, so each placement's
	/// constant must hold a distinct value or the switch will not compile.
	/// </summary>
	const string adUnitIdSettings = "YOUR_AD_UNIT_ID_SETTINGS";
	const string adUnitIdStore = "YOUR_AD_UNIT_ID_STORE";
	const string adUnitIdQuickChallenge = "YOUR_AD_UNIT_ID_QUICK_CHALLENGE";
	const string adUnitIdHitAndScore = "YOUR_AD_UNIT_ID_HIT_AND_SCORE";
	const string adUnitIdHitAndScoreRestart = "YOUR_AD_UNIT_ID_HIT_AND_SCORE_RESTART";
    const string adUnitIdPauseMenu = "YOUR_AD_UNIT_ID_PAUSE_MENU";
	const string adUnitIdLearn = "YOUR_AD_UNIT_ID_LEARN";
	const string adUnitIdBatsmenExit2Wickets = "YOUR_AD_UNIT_ID_BATSMEN_EXIT_2_WICKETS";
	const string adUnitIdGameDecision = "YOUR_AD_UNIT_ID_GAME_DECISION";
    const string adUnitIdGameExit = "YOUR_AD_UNIT_ID_GAME_EXIT";
    const string adUnitIdHitAndScoreSubMenu = "YOUR_AD_UNIT_ID_HIT_AND_SCORE_SUB_MENU";
	const string adUnitIdSpinToWin = "YOUR_AD_UNIT_ID_SPIN_TO_WIN";
	const string adUnitIdFreeCoins = "YOUR_AD_UNIT_ID_FREE_COINS";
	const string adUnitIdRewardDoubler = "YOUR_AD_UNIT_ID_REWARD_DOUBLER";
	const string adUnitIdBanner = "YOUR_AD_UNIT_ID_BANNER";
	const string adUnitIdLaunch = "YOUR_AD_UNIT_ID_LAUNCH";

	#endregion

	#region Static Field Declaration

	private static AdmobAdapter sInstance;

	#endregion

	#region Public Field Declaration
	/// <summary>
	/// Set just before the matching rewarded video is shown, so that HandleRewardBasedVideoRewarded
	/// can tell which of the two ads earned the reward.
	/// </summary>
	public bool isFreeCoinsAdSHown;
	public bool isDoubleAdSHown;
    /// <summary>
    /// Set from the reward callback and consumed in Update, which does the coin update and the
    /// PlayerPrefs write on the next frame.
    /// </summary>
    bool misUpadteCoins;
	bool misDoubleCoins;
	static Dictionary<string, int> afb;

	#endregion

	#region Get Instance

	public static AdmobAdapter Instance {
		get {
			if (sInstance == null) {
				// Lazy lookup: if no adapter was registered by Awake, the scene is searched; when
				// none exists, Instance returns null and callers must handle that.
				sInstance = FindObjectOfType (typeof(AdmobAdapter)) as AdmobAdapter;
				if (sInstance != null)
					DontDestroyOnLoad (sInstance.gameObject);
			}

			return sInstance;
		}
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Destroys the instance of the ad adapter.
	/// </summary>
	public static void DestroyInstance ()
	{
		// Requires an existing instance; with sInstance null, reading its gameObject throws.
		Destroy (sInstance.gameObject);
		sInstance = null;
	}

	#endregion

	#region Unity Methods

	/// <summary>
	/// Awake is used to initialize any variables or game state before the game starts.
	/// Awake is called only once during the lifetime of the script instance
	/// </summary>
	void Awake ()
	{
		// Keeps only the first adapter: a later copy, for example one in a scene that is loaded
		// again, destroys its own GameObject, so the ad state above stays on the original.
		if (sInstance != null) {
			if (this != sInstance) {
				Destroy (gameObject);
				return;
			}
		} else {
			sInstance = this;
			DontDestroyOnLoad (this);
		}
	}

	#endregion

	public void RequestBanner ()
	{
		// Each call builds a new top banner and replaces the previous reference; DestroyMainMenu
		// and ShowMainMenu act on whichever banner was created last and need this to have run
		// first.
		bannerView = new BannerView (adUnitIdBanner, AdSize.Banner, AdPosition.Top);
		AdRequest requestBanner = new AdRequest.Builder ().Build ();
		bannerView.LoadAd (requestBanner);
	}

	/// <summary>
	/// Only hides the banner; the view stays alive and ShowMainMenu can show it again.
	/// </summary>
	public void DestroyMainMenu ()
	{		
		bannerView.Hide ();
	}

	public void ShowMainMenu ()
	{	
		bannerView.Show ();
	}

	void requestRewardingAds ()
	{
		// Loads the free-coins unit; Start and HandleRewardBasedVideoClosed both call this before
		// the next free-coins Show.
		rewardBasedVideo = RewardBasedVideoAd.Instance;	
		AdRequest requestRewardingAd = new AdRequest.Builder ().Build ();
		rewardBasedVideo.LoadAd (requestRewardingAd, adUnitIdFreeCoins);
	}
	void requestRewardingAdsDouble ()
	{
		rewardRewardDouble = RewardBasedVideoAd.Instance;
		AdRequest requestRewardingAd = new AdRequest.Builder ().Build ();
		rewardRewardDouble.LoadAd (requestRewardingAd, adUnitIdRewardDoubler);
	}

	//------------Interstistial-----------
	public void CancelInterstitialAtSettings ()
	{
		if (interstitialSettings != null) {
			// Only the settings placement has a failure handler attached in RequestInterstitial,
			// so only this Cancel method removes one.
			interstitialSettings.OnAdFailedToLoad -= HandleAdFailedToLoad;
			interstitialSettings.OnAdClosed -= HandleOnAdClosedAtSettings;
			interstitialSettings.OnAdLoaded -= HandleOnAdLoadedSettings;
		}
		interstitialSettings = null;
	}

	public void CancelInterstitialAtStore ()
	{
		if (interstitialStore != null) {
			interstitialStore.OnAdClosed -= HandleOnAdClosedAtStore;
			interstitialStore.OnAdLoaded -= HandleOnAdLoadedStore;
		}
		interstitialStore = null;
	}

	public void CancelInterstitialAtQuickChallenge ()
	{
		if (interstitialQuickChallenge != null) {
			interstitialQuickChallenge.OnAdClosed -= HandleOnAdClosedAtQuickChallenge;
			interstitialQuickChallenge.OnAdLoaded -= HandleOnAdLoadedQuickChallenge;
		}
		interstitialQuickChallenge = null;
	}


    public void CancelInterstitialAtPauseMenu()
    {
        if (interstitialPauseMenu != null)
        {
            interstitialPauseMenu.OnAdClosed -= HandleOnAdClosedAtPauseMenu;
            interstitialPauseMenu.OnAdLoaded -= HandleOnAdLoadedPauseMenu;
        }
        interstitialPauseMenu = null;
    }

    public void CancelInterstitialAtLearn ()
	{
		if (interstitialLearn != null) {
			interstitialLearn.OnAdClosed -= HandleOnAdClosedAtLearn;
			interstitialLearn.OnAdLoaded -= HandleOnAdLoadedLearn;
		}
		interstitialLearn = null;
	}

	public void CancelInterstitialAtHitAndScoreSubMenu ()
	{
		if (interstitialHitAndScoreSubMenu != null) {
			interstitialHitAndScoreSubMenu.OnAdClosed -= HandleOnAdClosedAtHitAndScoreSubMenu;
			interstitialHitAndScoreSubMenu.OnAdLoaded -= HandleOnAdLoadedHitAndScoreSubMenu;
		}
		interstitialHitAndScoreSubMenu = null;
	}

	/// <summary>
	/// Builds one AdRequest and, by matching the id against the constants, replaces the placement's
	/// field with a new InterstitialAd, starts loading it and attaches its handlers. An id that
	/// matches no constant does nothing. Calling twice for one placement drops the first ad's
	/// reference, but its handlers stay attached, and they act on whatever the field holds when
	/// they run.
	/// </summary>
	public void RequestInterstitial (string adUnitID)
	{
		AdRequest interstitialRequest = new AdRequest.Builder ().Build ();
		switch (adUnitID) {

		case adUnitIdSettings:
			interstitialSettings = null;
			interstitialSettings = new InterstitialAd (adUnitIdSettings);
			interstitialSettings.LoadAd (interstitialRequest);
			// Only the settings placement logs load failures; the other placements attach no
			// failure handler.
			interstitialSettings.OnAdFailedToLoad += HandleAdFailedToLoad;
			interstitialSettings.OnAdClosed += HandleOnAdClosedAtSettings;
			interstitialSettings.OnAdLoaded += HandleOnAdLoadedSettings;
			break;
		case adUnitIdStore:
			interstitialStore = null;
			interstitialStore = new InterstitialAd (adUnitIdStore);
			interstitialStore.LoadAd (interstitialRequest);
			interstitialStore.OnAdClosed += HandleOnAdClosedAtStore;
			interstitialStore.OnAdLoaded += HandleOnAdLoadedStore;
			break;
		case adUnitIdQuickChallenge:
			interstitialQuickChallenge = null;
			interstitialQuickChallenge = new InterstitialAd (adUnitIdQuickChallenge);
			interstitialQuickChallenge.LoadAd (interstitialRequest);
			interstitialQuickChallenge.OnAdClosed += HandleOnAdClosedAtQuickChallenge;
			interstitialQuickChallenge.OnAdLoaded += HandleOnAdLoadedQuickChallenge;
			break;
		case adUnitIdHitAndScore:
			interstitialHitAndScore = null;
			interstitialHitAndScore = new InterstitialAd (adUnitIdHitAndScore);
			interstitialHitAndScore.LoadAd (interstitialRequest);
			interstitialHitAndScore.OnAdClosed += HandleOnAdClosedAtHitAndScore;
			interstitialHitAndScore.OnAdLoaded += HandleOnAdLoadedHitAndScore;
			break;
		case adUnitIdHitAndScoreRestart:
			interstitialHitAndScoreRestart = null;
			interstitialHitAndScoreRestart = new InterstitialAd (adUnitIdHitAndScoreRestart);
			interstitialHitAndScoreRestart.LoadAd (interstitialRequest);
			interstitialHitAndScoreRestart.OnAdClosed += HandleOnAdClosedAtHitAndScoreRestart;
			interstitialHitAndScoreRestart.OnAdLoaded += HandleOnAdLoadedHitAndScoreRestart;
			break;
                case adUnitIdPauseMenu:
                interstitialPauseMenu = null;
                interstitialPauseMenu = new InterstitialAd(adUnitIdPauseMenu);
                interstitialPauseMenu.LoadAd(interstitialRequest);
                interstitialPauseMenu.OnAdClosed += HandleOnAdClosedAtPauseMenu;
                interstitialPauseMenu.OnAdLoaded += HandleOnAdLoadedPauseMenu;
                break;
            case adUnitIdLearn:
			interstitialLearn = null;
			interstitialLearn = new InterstitialAd (adUnitIdLearn);
			interstitialLearn.LoadAd (interstitialRequest);
			interstitialLearn.OnAdClosed += HandleOnAdClosedAtLearn;
			interstitialLearn.OnAdLoaded += HandleOnAdLoadedLearn;
			break;
		case adUnitIdBatsmenExit2Wickets:
			interstitialBatsmenExit2Wickets = null;
			interstitialBatsmenExit2Wickets = new InterstitialAd (adUnitIdBatsmenExit2Wickets);
			interstitialBatsmenExit2Wickets.LoadAd (interstitialRequest);
			interstitialBatsmenExit2Wickets.OnAdClosed += HandleOnAdClosedAtBatsmenExit2Wickets;
			interstitialBatsmenExit2Wickets.OnAdLoaded += HandleOnAdLoadedBatsmenExit2Wickets;
			break;
		case adUnitIdGameDecision:
			interstitialGameDecision = null;
			interstitialGameDecision = new InterstitialAd (adUnitIdGameDecision);
			interstitialGameDecision.LoadAd (interstitialRequest);
                interstitialGameDecision.OnAdClosed += HandleOnAdClosedAtGameDecision;
                interstitialGameDecision.OnAdLoaded += HandleOnAdLoadedGameDecision;
                break;
            case adUnitIdGameExit:
            interstitialGameExit = null;
            interstitialGameExit = new InterstitialAd(adUnitIdGameExit);
            interstitialGameExit.LoadAd(interstitialRequest);
            interstitialGameExit.OnAdClosed += HandleOnAdClosedAtGameExit;
            interstitialGameExit.OnAdLoaded += HandleOnAdLoadedGameExit;
            break;
        case adUnitIdHitAndScoreSubMenu:
			interstitialHitAndScoreSubMenu = null;
			interstitialHitAndScoreSubMenu = new InterstitialAd (adUnitIdHitAndScoreSubMenu);
			interstitialHitAndScoreSubMenu.LoadAd (interstitialRequest);
			interstitialHitAndScoreSubMenu.OnAdClosed += HandleOnAdClosedAtHitAndScoreSubMenu;
			interstitialHitAndScoreSubMenu.OnAdLoaded += HandleOnAdLoadedHitAndScoreSubMenu;
			break;
		case adUnitIdSpinToWin:
			interstitialSpinToWin = null;
			interstitialSpinToWin = new InterstitialAd (adUnitIdSpinToWin);
			interstitialSpinToWin.LoadAd (interstitialRequest);
			interstitialSpinToWin.OnAdClosed += HandleOnAdClosedAtSpinToWin;
			interstitialSpinToWin.OnAdLoaded += HandleOnAdLoadedSpinToWin;
			break;
		case adUnitIdLaunch:
			interstitialLaunch = null;
			interstitialLaunch = new InterstitialAd (adUnitIdLaunch);
			interstitialLaunch.LoadAd (interstitialRequest);
			interstitialLaunch.OnAdClosed += HandleOnAdClosedAtLaunch;
			interstitialLaunch.OnAdLoaded += HandleOnAdLoadedLaunch;
			break;
		}
	}

	/// <summary>
	/// Does not show anything directly: it starts a load, and HandleOnAdLoadedSettings shows the ad
	/// once loading finishes, so the ad appears after a network delay rather than at this call.
	/// </summary>
	public void ShowInterstitialAtSettings ()
	{		
		RequestInterstitial (adUnitIdSettings);
	}

	void HandleOnAdLoadedSettings (object obj, EventArgs erg)
	{
		// The null check covers a field cleared by CancelInterstitialAtSettings, and IsLoaded
		// confirms the ad is ready before Show is called.
		if (interstitialSettings != null) {
			if (interstitialSettings.IsLoaded ()) {
				interstitialSettings.Show ();
			}
		} 
	}

	/// <summary>
	/// Same request-then-show-on-load pattern as the settings placement, but without a failure log.
	/// </summary>
	public void ShowInterstitialAtStore ()
	{		
		RequestInterstitial (adUnitIdStore);
	}

	void HandleOnAdLoadedStore (object obj, EventArgs erg)
	{
		if (interstitialStore != null) {
			if (interstitialStore.IsLoaded ()) {
				interstitialStore.Show ();
			}
		} 
	}

	public void ShowInterstitialAtQuickChallenge ()
	{		
		RequestInterstitial (adUnitIdQuickChallenge);
	}

	void HandleOnAdLoadedQuickChallenge (object obj, EventArgs erg)
	{
		if (interstitialQuickChallenge != null) {
			if (interstitialQuickChallenge.IsLoaded ()) {
				interstitialQuickChallenge.Show ();
			}
		} 
	}

	/// <summary>
	/// Like the other placements, this one has no Cancel method, so once requested its ad shows
	/// whenever loading finishes.
	/// </summary>
	public void ShowInterstitialAtHitAndScore ()
	{		
		RequestInterstitial (adUnitIdHitAndScore);
	}

	void HandleOnAdLoadedHitAndScore (object obj, EventArgs erg)
	{
		if (interstitialHitAndScore != null) {
			if (interstitialHitAndScore.IsLoaded ()) {
				interstitialHitAndScore.Show ();
			}
		} 
	}

	/// <summary>
	/// Uses the restart placement's own ad unit and field, separate from the plain hit-and-score
	/// ad.
	/// </summary>
	public void ShowInterstitialHitAndScoreRestart ()
	{		
		RequestInterstitial (adUnitIdHitAndScoreRestart);
	}

	void HandleOnAdLoadedHitAndScoreRestart (object obj, EventArgs erg)
	{
		if (interstitialHitAndScoreRestart != null) {
			if (interstitialHitAndScoreRestart.IsLoaded ()) {
				interstitialHitAndScoreRestart.Show ();
			}
		} 
	}

            /// <summary>
            /// Can be stopped before it appears with CancelInterstitialAtPauseMenu, which detaches
            /// the load handler.
            /// </summary>
            public void ShowInterstitialAtPauseMenu()
    {
        RequestInterstitial(adUnitIdPauseMenu);
    }
    void HandleOnAdLoadedPauseMenu(object obj, EventArgs erg)
    {
            if (interstitialPauseMenu != null)
            {
                if (interstitialPauseMenu.IsLoaded())
                {
                    interstitialPauseMenu.Show();
                }
            }
        }

        /// <summary>
        /// Can be stopped before it appears with CancelInterstitialAtLearn.
        /// </summary>
        public void ShowInterstitialAtLearn ()
	{		
		RequestInterstitial (adUnitIdLearn);
	}

	void HandleOnAdLoadedLearn (object obj, EventArgs erg)
	{
		if (interstitialLearn != null) {
			if (interstitialLearn.IsLoaded ()) {
				interstitialLearn.Show ();
			}
		} 
	}

	/// <summary>
	/// Loads and then shows on completion; this placement has no Cancel method.
	/// </summary>
	public void ShowInterstitialAtBatsmenExit2Wickets ()
	{		
		RequestInterstitial (adUnitIdBatsmenExit2Wickets);
	}

	void HandleOnAdLoadedBatsmenExit2Wickets (object obj, EventArgs erg)
	{
		if (interstitialBatsmenExit2Wickets != null) {
			if (interstitialBatsmenExit2Wickets.IsLoaded ()) {
				interstitialBatsmenExit2Wickets.Show ();
			}
		} 
	}

	public void ShowInterstitialAtGameDecision ()
	{		
		RequestInterstitial (adUnitIdGameDecision);
	}

	void HandleOnAdLoadedGameDecision (object obj, EventArgs erg)
	{
		if (interstitialGameDecision != null) {
			if (interstitialGameDecision.IsLoaded ()) {
				interstitialGameDecision.Show ();
			}
		} 
	}

       public void ShowInterstitialAtGameExit ()
        {		
            RequestInterstitial (adUnitIdGameExit);
        }

        void HandleOnAdLoadedGameExit (object obj, EventArgs erg)
        {
            if (interstitialGameExit != null) {
			if (interstitialGameExit.IsLoaded ()) {
				interstitialGameExit.Show ();
			}
		} 
        }

        /// <summary>
        /// Can be stopped before it appears with CancelInterstitialAtHitAndScoreSubMenu.
        /// </summary>
        public void ShowInterstitialAtHitAndScoreSubMenu ()
	{		
		RequestInterstitial (adUnitIdHitAndScoreSubMenu);
	}

	void HandleOnAdLoadedHitAndScoreSubMenu (object obj, EventArgs erg)
	{
		if (interstitialHitAndScoreSubMenu != null) {
			if (interstitialHitAndScoreSubMenu.IsLoaded ()) {
				interstitialHitAndScoreSubMenu.Show ();
			}
		} 
	}

	public void ShowInterstitialAtSpinToWin ()
	{		
		RequestInterstitial (adUnitIdSpinToWin);
	}

	void HandleOnAdLoadedSpinToWin (object obj, EventArgs erg)
	{
		if (interstitialSpinToWin != null) {
			if (interstitialSpinToWin.IsLoaded ()) {
				interstitialSpinToWin.Show ();
			}
		} 
	}

	/// <summary>
	/// Start also requests this placement, so the launch ad appears as soon as its first load
	/// completes.
	/// </summary>
	public void ShowInterstitialAtLaunch ()
	{		
		RequestInterstitial (adUnitIdLaunch);
	}

	void HandleOnAdLoadedLaunch (object obj, EventArgs erg)
	{
		if (interstitialLaunch != null) {
			if (interstitialLaunch.IsLoaded ()) {
				interstitialLaunch.Show ();
			}
		} 
	}

	/*-------------Reward Ads------------*/

	public void ShowRewardedAtFreeCoins ()
	{
		// Requires Start to have filled rewardBasedVideo. The flag is raised only when a video is
		// actually shown, so the reward callback credits free coins only for this path.
		if (rewardBasedVideo.IsLoaded ()) {
			isFreeCoinsAdSHown = true;
			rewardBasedVideo.Show ();
		} else {
			// With no video ready, GameManager is flagged instead, and that class decides how to
			// tell the player.
			GameManager.SharedInstance.noADsAvailable = true;
		}

	}

	public void ShowRewardedAtRewardDoubler ()
	{
		// Same contract as the free-coins path, but the fallback is GameManager's noAdsPopup call.
		if (rewardRewardDouble.IsLoaded ()) {
			isDoubleAdSHown = true;
			rewardRewardDouble.Show ();
		} else {
			GameManager.SharedInstance.noAdsPopup ();
		}
	}
	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log ("HandleFailedToReceiveAd event received with message: "
		+ args.Message);
	}

	/// <summary>
	/// Releases the native ad after the player dismisses it. This reads the field at close time, so
	/// it relies on the field still holding the ad that was shown.
	/// </summary>
	void HandleOnAdClosedAtSettings (object sender, EventArgs args)
	{
		interstitialSettings.Destroy ();
	}

	void HandleOnAdClosedAtStore (object sender, EventArgs args)
	{
		interstitialStore.Destroy ();
	}

	void HandleOnAdClosedAtQuickChallenge (object sender, EventArgs args)
	{
		interstitialQuickChallenge.Destroy ();
	}

	void HandleOnAdClosedAtHitAndScore (object sender, EventArgs args)
	{
		interstitialHitAndScore.Destroy ();
	}

	void HandleOnAdClosedAtHitAndScoreRestart (object sender, EventArgs args)
	{
		interstitialHitAndScoreRestart.Destroy ();
	}

    void HandleOnAdClosedAtPauseMenu(object sender, EventArgs args)
    {
        interstitialPauseMenu.Destroy();
    }

	void HandleOnAdClosedAtLearn (object sender, EventArgs args)
	{
		interstitialLearn.Destroy ();
	}

	void HandleOnAdClosedAtBatsmenExit2Wickets (object sender, EventArgs args)
	{
		interstitialBatsmenExit2Wickets.Destroy ();
	}

	void HandleOnAdClosedAtGameDecision (object sender, EventArgs args)
	{
		interstitialGameDecision.Destroy ();
	}

       void HandleOnAdClosedAtGameExit (object sender, EventArgs args)
        {
                interstitialGameExit.Destroy ();
        }


        void HandleOnAdClosedAtHitAndScoreSubMenu (object sender, EventArgs args)
	{
		interstitialHitAndScoreSubMenu.Destroy ();
	}

	void HandleOnAdClosedAtSpinToWin (object sender, EventArgs args)
	{
		interstitialSpinToWin.Destroy ();
	}

	void HandleOnAdClosedAtLaunch (object sender, EventArgs args)
	{
		interstitialLaunch.Destroy ();
	}

	void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		// The free-coins flag is checked first, so if both flags were somehow set, only the
		// free-coins reward is taken and the double flag stays set until the close handler clears
		// it.
		if (isFreeCoinsAdSHown) {
			isFreeCoinsAdSHown = false;

			print ("User rewarded with: Free Coins ");
            // Both reward kinds set the same flag, so each grants the same 100 coins in Update.
            misUpadteCoins = true;
		} 
		else if (isDoubleAdSHown)
        {
            isDoubleAdSHown = false;
            print ("User rewarded with: Double Reward ");
            misUpadteCoins = true;
            // Extra for the doubler path: GameManager records that the result-screen video was
            // watched.
            GameManager.SharedInstance.isResultScreenVideoShown = true;
		}
		
	}
	/// <summary>
	/// After any rewarded video closes, both flags are cleared and both slots are reloaded, so the
	/// next Show call can find a video ready.
	/// </summary>
	void HandleRewardBasedVideoClosed (object sender, EventArgs args)
	{
		isFreeCoinsAdSHown = false;
		isDoubleAdSHown = false;
		rewardBasedVideo = null;
		rewardRewardDouble = null;
		requestRewardingAds ();
		requestRewardingAdsDouble();
	}

	void HandleRewardDoublerVideoClosed (object sender, EventArgs args)
	{
		print ("User rewarded with: ");
	}

	void HandleRewardBasedVideoFailedtoload (object obj, EventArgs args)
	{
	}

	void HandleRewardDoubleBasedVideoFailedtoload (object obj, EventArgs args)
	{
	}

	void Start ()
	{
		// Both loads go to the shared rewarded-video object; the handlers below are attached
		// through rewardBasedVideo, which must already be set by requestRewardingAds.
		requestRewardingAds ();
		requestRewardingAdsDouble ();
		if (!rewardBasedEventHandlersSet) {
			rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
			rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
			rewardBasedVideo.OnAdFailedToLoad += HandleRewardDoubleBasedVideoFailedtoload;
			rewardBasedEventHandlersSet = true;
		}
		// Restores the saved coin total. PlayerPrefs.GetInt returns 0 when the key has never been
		// written, so a first run starts with 0 coins.
		GameManager.SharedInstance.Total_Coins = PlayerPrefs.GetInt ("Initial_coin");
		RequestInterstitial (adUnitIdLaunch);

	}

	void Update ()
	{
        // Applies at most one pending reward per frame. Example: Total_Coins 250 becomes 350, and
        // 350 is written back under the same PlayerPrefs key that Start reads.
        if (misUpadteCoins)
        {
            misUpadteCoins = false;
            GameManager.SharedInstance.Total_Coins = GameManager.SharedInstance.Total_Coins + 100;
            PlayerPrefs.SetInt("Initial_coin", GameManager.SharedInstance.Total_Coins);
        }
	}
}
