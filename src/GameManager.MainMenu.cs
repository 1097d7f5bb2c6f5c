/*
 * Draws the front-end screens of the game and moves a GameStates state machine between them. Each
 * screen method draws its whole screen on every call and acts on a button only in the call where
 * gui.Button reports a press. Actions write shared flags and PlayerPrefs keys, then switch state
 * or load a scene. Timed steps compare Time.time with the shared StartTime field. Mode buttons set
 * DataPrefix to "Q", "T" or "H" so later per-mode PlayerPrefs keys stay apart, and LoadLevel
 * stores that prefix before the scene is replaced.
 */
using UnityEngine;
using CyvoTro.Application;
using System.Collections;
using CyvoTro.GooglePlayGameServices;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using System;
using UnityEngine.SceneManagement;
using System.Text;
using UnityStandardAssets.ImageEffects;
using LitJson;

public partial class GameManager : MonoBehaviour 
{

	/// <summary>
	/// Shows the loading image until 5 seconds have passed since StartTime, then moves to
	/// SOUND_ONOFF. For example, with StartTime 2.0 the switch happens on the first call at or
	/// after Time.time 7.0.
	/// </summary>
	private void Loading()
	{
		
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_BG_LOADING);
		if(Time.time - StartTime >= 5.0f)
		{
			// StartTime is reset so the next timed screen measures from this switch, not from the
			// original start.
			StartTime = Time.time;
            GameStates.SetCurrent_State_TO(GAME_STATE.SOUND_ONOFF);
		}	
	}
	private void CelebrationScreen()
	{
		// The image is drawn on every call while setGameStateAfter is asked for a switch to
		// MAIN_MENU after 5 seconds.
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.TEX_CELEBRATION_SCREEN);
		setGameStateAfter(GAME_STATE.MAIN_MENU,5.0f);
	}
	public void ChangeGoTomainMenu()
	{
		// The state is switched first; the first-time marker is written only when the stored value
		// is anything other than "yes", so later calls leave the key unchanged.
		GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		   if(PlayerPrefs.GetString("CheckFirstTimeForUser")!="yes")
		{	
			PlayerPrefs.SetString("CheckFirstTimeForUser","yes");
		}
	}
	private void SoundOnOff()
	{
		// Both buttons lead to SPLASH_SCREEN, and neither changes any sound setting here.
		if(gui.Button(450,70,50,30,IMAGE_TYPE.BTN_PLAY_NORMAL,IMAGE_TYPE.BTN_PLAY_ACTIVE,transform))
		{
            GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
		}
        if (gui.Button(570, 70, 50, 30, "On"))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
        }
	}
	/// <summary>
	/// Persists coin, power-up and run totals, then saves match data with W_SaveData for weekly or
	/// IPL play and with SaveData otherwise.
	/// </summary>
	public void SaveInGameData()
	{
		// Total_Runs is first read back from PlayerPrefs, so the value written two lines below is
		// the stored one, not the in-memory one.
		Total_Runs = PlayerPrefs.GetInt("Total_Runs");
		// Coins are stored under "Initial_coin", the same key the menu's reward and purchase code
		// updates.
		PlayerPrefs.SetInt("Initial_coin",Total_Coins);
		PlayerPrefs.SetInt("Total_PowerUp",Total_PowerUp);
		PlayerPrefs.SetInt("Total_Runs",Total_Runs);
		PlayerPrefs.SetInt("WTotal_PowerUp",Weekly_Total_PowerUp);		
		PlayerPrefs.SetInt("IPLTotal_PowerUp",IPL_Total_PowerUp);
		if(isPlayingWeekly_Tournament ||isPlayingIPL)
		{
			// The save-data popup flag is written under the current DataPrefix, so only the mode
			// that was being played shows the resume popup later.
			PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 1);
			W_SaveData();
		}
		else
		SaveData();		
	}
	/// <summary>
	/// Stops the menu music, marks loading, persists state and then replaces the current scene with
	/// LevelName.
	/// </summary>
	private void LoadLevel(string LevelName)
	{
		// The stop call is wrapped in an empty catch so any failure there never prevents the scene
		// load below.
		try {
			if(Camera.main != null)
			{
				MySound.StopSound(SOUND_CLIP.MAIN_MENU,Camera.main.transform);
			}
		}
		catch {}
		GUIManager.SharedInstance.SetRandomLoadingText();
		isLoading = true;
		// DataPrefix is stored under an unprefixed key so code in the next scene can recover which
		// mode's keys to use.
		PlayerPrefs.SetString("DataPrefix",DataPrefix);
		// The quit and kill handlers are invoked directly so whatever they write is done before
		// LoadScene discards this scene.
		OnApplicationQuit();
		OnApplicationKill();
		SceneManager.LoadScene(LevelName);
	}
	/// <summary>
	/// Coroutine version of a scene load; it has effect only when started with StartCoroutine and
	/// waits one second of scaled time first.
	/// </summary>
	IEnumerator WaitForLoadingScreen(string LevelName)
	{
		yield return new WaitForSeconds(1.0f);
		SceneManager.LoadScene(LevelName);
	}
	/// <summary>
	/// Sets up a batting-only match with team 0 against team 1 on ground 2 at over index 0, writes
	/// it under the current DataPrefix ("H" when reached from Hit_N_Score_Sub_Menu), and loads the
	/// "FunGame" scene.
	/// </summary>
	private void setFunModeParameters()
	{
		isFunMode = true;
		isBackview = true;
		showstartfunmodeinfo = true;
		playerTeamIndex = 0;
		opponentTeamIndex = 1;
		isBattingOnly = true;
		OverIndex = 0;
		
		PlayerPrefs.SetInt(DataPrefix + "playerTeamIndex", playerTeamIndex);
		PlayerPrefs.SetInt(DataPrefix + "opponentTeamIndex", opponentTeamIndex);
		GroundIndex = 2;
		// Team info is fetched after both indices are set, so PlayerTeam and OpponentTeam match
		// the values just saved.
		PlayerTeam = GetTeamInfo(playerTeamIndex);
		OpponentTeam = GetTeamInfo(opponentTeamIndex);
		PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 1);
		PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
		PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 0);
		PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", 1);
		PlayerPrefs.SetInt(DataPrefix + "GroundIndex",GroundIndex);
		// OverIndex 0 selects the first entries of both overs and OversLimit, so the stored total
		// overs and OverLimit come from matching positions of the two arrays.
		PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
		OverLimit = OversLimit[OverIndex];
		PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
		// The state is set to INGAME before LoadLevel, so it already holds when the new scene
		// starts.
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		LoadLevel("FunGame");
	}
	private void MainMenu()
	{
		// While the store exit popup is open, nothing of the menu is drawn or handled.
		if(GUIManager.SharedInstance.store_popup_exit)
		return;
		
		SetGameLevel();
		// The ground object is looked up by name only while the cached reference is null, then
		// activated once found.
		if(GroundObject == null)
		{
			GroundObject = GameObject.Find("BRIT OVAL PREFAB");
			if(GroundObject != null)
			{
				GroundObject.SetActive(true);
			}
		}
		if(IGameLoading._loadingmanager != null)
			IGameLoading._loadingmanager.SetLoader(false);
		if(Camera.main != null)
		{
			MySound.playSound(SOUND_CLIP.MAIN_MENU, Camera.main.transform, true);			
		}
		
		isLoading = false;
		// Until the stadium has finished loading and the main menu is marked loaded, only the
		// loading image is drawn and no buttons are handled.
		if( StadiumRotation.IS_STADIUM_LOADING || ( !StadiumRotation.IS_MAINMENU_LOADED ))
		{
			gui.DrawTexture(0, 0,960, 640,IMAGE_TYPE.TEX_LOADING_SCREEN);
			return;
		}
			
		gui.DrawTexture(0, 0,960, 640,IMAGE_TYPE.TEX_MENU_BG);
		// gui.Button is evaluated first in each condition, so the button is always drawn and the
		// popup checks after it only decide whether the press counts.
		if(gui.Button(5,5,61,59,IMAGE_TYPE.BTN_ABOUT_US_NORMAL,IMAGE_TYPE.BTN_ABOUT_US_ACTIVE,false,null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
		{	
			GameStates.SetCurrent_State_TO(GAME_STATE.ABOUT_US);
		} 
		
		GUI.enabled = true;
		// Opens the page and, on the first successful press only, grants 500 coins: for example
		// 1200 becomes 1700 and is saved at once, and "isLikePage" set to 1 blocks any repeat
		// reward.
		if (gui.Button(-4, 80, 85, 85, IMAGE_TYPE.BTN_FB_NORMAL, IMAGE_TYPE.BTN_FB_ACTIVE, false, null) && !isFBShare && !isallowFbshare)
		{
			FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.FACEBOOK_PAGE_LIKE);
			try
			{
				Application.OpenURL("https://www.facebook.com/samplegamepage/");

				if (PlayerPrefs.GetInt("isLikePage") == 0)
				{
					Total_Coins += 500;
					PlayerPrefs.SetInt("Initial_coin", Total_Coins);
					PlayerPrefs.SetInt("isLikePage", 1);
				}
			}
			catch (Exception e)
			{
				Debug.Log("Exception in FB OpenURL" + e);
			}
		}
		
        // These layout values are assigned fixed positions just below, which puts the learn,
        // settings, store and achievement buttons in one column at x 847 to 850.
        int settingsButtonY = 0;
        int settingsTextY = 0;
        int storebtn = 0;
        int storeTextY = 0;
        bool leadershowFlag = false;

        settingsButtonY = 184;

        settingsTextY = 279;
        storebtn = 333;
        storeTextY = 430;
        leadershowFlag = true;

		//learning button
		gui.DrawTexture(861, 125, 54, 22,IMAGE_TYPE.TEXT_LEARN_MENU);
		if (gui.Button(847, 30, 77, 76, IMAGE_TYPE.BTN_HELP_NORMAL, IMAGE_TYPE.BTN_HELP_ACTIVE, false, null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
		{
            AdmobAdapter.Instance.ShowInterstitialAtLearn();
			GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
			helpCount = 0;
		}
		
		//settings Button
		gui.DrawTexture(849, settingsTextY, 80, 23 ,IMAGE_TYPE.TEXT_SETTINGS_MENU);
		if (gui.Button(850, settingsButtonY, 77, 76, IMAGE_TYPE.BTN_SETTINGS_NORMAL, IMAGE_TYPE.BTN_SETTINGS_ACTIVE, false, null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
		{
            AdmobAdapter.Instance.ShowInterstitialAtSettings();
			GameStates.SetCurrent_State_TO(GAME_STATE.SETTINGS);
		}
		
		//store button
		gui.DrawTexture(864, storeTextY, 48, 23,IMAGE_TYPE.TEXT_STORE_MENU);
		if (gui.Button(847, storebtn, 77, 76, IMAGE_TYPE.BTN_STORE_NORMAL, IMAGE_TYPE.BTN_STORE_ACTIVE, false, null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
		{
            AdmobAdapter.Instance.ShowInterstitialAtStore();
			GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
		}
	
		if(leadershowFlag == true)// Achievement Leaderboard button
		{   //This is for Achievement button
			gui.DrawTexture(844, 584, 92, 24,IMAGE_TYPE.TEXT_ACHIEVEMENTS_MENU);
			if (gui.Button(850, 487, 77, 76, IMAGE_TYPE.BTN_ACHIEVMENT_NORMAL, IMAGE_TYPE.BTN_ACHIEVMENT_ACTIVE, false, null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			{
				// A press while signed out only starts sign-in; the achievements UI opens on a
				// later press once Authenicated is true.
				if(!GameSocialAdapter.Instance.Authenicated)
				{
					GameSocialAdapter.Instance.Login(true, true);
				}
				else{
					GameSocialAdapter.Instance.ShowAchievementsUI();
				}
			}
		    gui.DrawTexture(0, 640, 145, -128, IMAGE_TYPE.BG_LEADERBOARD_MENU);
			// leaderboard button
			gui.DrawTexture(30, 607, 80, 20,IMAGE_TYPE.TEXT_LEADERBOARD_MENU);
			if (gui.Button(23, 527, 84, 85, IMAGE_TYPE.BTN_LEADERBOARD_NORMAL, IMAGE_TYPE.BTN_LEADERBOARD_ACTIVE, false, null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
			{
				// The leaderboard button follows the same rule: sign in first, show the UI on a
				// later press.
				if(!GameSocialAdapter.Instance.Authenicated)
				{
					GameSocialAdapter.Instance.Login(true, true);
				}
				else{
					GameSocialAdapter.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
				}	
			}
		}
		GUI.enabled = true;
		
		
		// Quick match uses the "Q" key prefix; if that prefix has a flagged saved game, the resume
		// popup is shown instead of starting fresh.
		if (gui.Button(104, 243, 370, 72, IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL, IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE, false, null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
		{ 	// QuickMatch
				isQuickMatch = true;
            AnalyticsCheck.Instance.LogEvent("MODE_SELECTION", "QUICK_MATCH", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
                DataPrefix = "Q";
                if (PlayerPrefs.GetInt(DataPrefix + "isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix + "FistSaveData") == 1)
                {
                    PlayerPrefs.SetInt("QuickMatchSelected", 1);
                    GameStates.SetCurrent_State_TO(GAME_STATE.GAMEDATASAVE_POPUP);
					isPlayingQuickChallenges = false;
                }
                else
                {
                    // Clears the flags of every other mode so settings from a previous weekly,
                    // fun, IPL or gatch game do not carry into this match.
                    isInsufficientBal2 = false;
                    IngameFlag = false;
                    isVunglePlayedForFreeCoins = false;
                    isFunMode = false;
                    isPlayingWeekly_Tournament = false;
                    isgatchGame = false;
					isPlayingQuickChallenges = false;
                    PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
                    isPlayingIPL = false;
                    ResetBets();
                    // A fresh quick match needs at least 50 coins; with 49 the
                    // insufficient-balance popup is shown, and because isInsufficientBal1 is false
                    // it shows the quick match message.
                    if (Total_Coins >= 50)
                    {
                        GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
                    }
                    else
                    {
                        isInsufficientBal1 = false;
                        isInsufficientBal2 = false;
                        GameStates.SetCurrent_State_TO(GAME_STATE.INSUFFICIENT_POPUP);
                    }
                }
		}
		if (gui.Button(104, 405, 370,70, IMAGE_TYPE.BTN_FUN_N_EARN_NORMAL, IMAGE_TYPE.BTN_FUN_N_EARN_ACTIVE, false, null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
		{	//FunMode
            isplaynearn = true;
            AdmobAdapter.Instance.DestroyMainMenu();
            AdmobAdapter.Instance.ShowInterstitialAtHitAndScoreSubMenu();
            GameStates.SetCurrent_State_TO(GAME_STATE.HIT_N_SCORE_SUB_MENU);
		}
        // Quick challenge clears the other modes' flags, hides the ground object if it is active
        // and goes to the tournament team selection with the first option selected.
        if (gui.Button(104, 326, 370, 69, IMAGE_TYPE.BTN_QUICKCHALLENGE_NORMAL, IMAGE_TYPE.BTN_QUICKCHALLENGE_ACTIVE, false, null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
        {	//QuickChallenge
            isQuickChallnege = true;
            AnalyticsCheck.Instance.LogEvent("MODE_SELECTION", "QUICK_CHALLENGE", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
            AdmobAdapter.Instance.ShowInterstitialAtQuickChallenge();
			isgatchGame = false;
			isPlayingQuickChallenges = true;
			isInsufficientBal2 = false;
            IngameFlag = false;
            ResetBets();
            isFunMode = false;
            isPlayingWeekly_Tournament = false;
			isPlayingQuickChallenges = false;
            isPlayingIPL = false;
            isVunglePlayedForFreeCoins = false;
            isPlayingTournament = false;
            Tournament_PopUp_Flag = false;
            if (GroundObject != null && GroundObject.activeInHierarchy==true)
            {
                GroundObject.SetActive(false);
            }
            FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.QUICK_CHALLANGES);
            PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
            isPlayingIPL = false;
            ResetBets();
            if (Total_Coins >= 0)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
                SwipeScrollableObjects1.currentSelectedOption = 0;
            }
            else
            {
                isInsufficientBal1 = false;
                isInsufficientBal2 = false;
                GameStates.SetCurrent_State_TO(GAME_STATE.INSUFFICIENT_POPUP);
            }
        }
        // Tournament uses the "T" key prefix and, like quick match, offers the resume popup first
        // when a saved game is flagged for it.
        if (gui.Button(101, 164, 370, 70, IMAGE_TYPE.BTN_TOURNAMENT_NORMAL, IMAGE_TYPE.BTN_TOURNAMENT_ACTIVE, false, null) && !GUIManager.SharedInstance.store_popup_exit && currentPopUp == POP_TYPE.NONE)
        {	// Tournament
            isChampionsCup = true;
            AnalyticsCheck.Instance.LogEvent("MODE_SELECTION", "CHAMPIONS_CUP", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
            DataPrefix = "T";
            if (PlayerPrefs.GetInt(DataPrefix + "isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix + "FistSaveData") == 1)
            {
                PlayerPrefs.SetInt("TournamentSelected", 1);
                GameStates.SetCurrent_State_TO(GAME_STATE.GAMEDATASAVE_POPUP);
            }
            else
            {
                isInsufficientBal2 = false;
                IngameFlag = false;
                ResetBets();
                isFunMode = false;
                isPlayingWeekly_Tournament = false;
				isPlayingQuickChallenges = false;
                PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
                isPlayingIPL = false;
                isVunglePlayedForFreeCoins = false;
                // Entry needs at least 500 coins and sets a batting-and-bowling match under the
                // "T" prefix.
                if (Total_Coins >= 500)
                {
                    isPlayingTournament = true;
                    PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);
                    PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);
                    PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
                    // A zero value for "ShowTournamentTeamSelectScreen" means a new tournament
                    // that starts at team selection; any other value resumes it.
                    if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
                    {
                        Tournament_PopUp_Flag = false;
                        GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
                    }
                    else
                    {
                        if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
                        {
                            setJumpToSemiFinal_From_Menu();
                        }
                        setTournamentParameters();
                        Tournament_PopUp_Flag = true;
                        // Rounds with index 0 to 2 resume at the group points table; index 3 or
                        // above goes to the team match screen.
                        if (SharedInstance.playerTournamentRoundIndex < 3)
                        {
                            GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
                        }
                        else
                        {
                            GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
                        }
                    }
                }
                else
                {
                    // isInsufficientBal1 set to true makes InsufficientBal_PopUp show the 500-coin
                    // tournament message.
                    isInsufficientBal1 = true;
                    isInsufficientBal = false;
                    isInsufficientBal2 = false;
                    GameStates.SetCurrent_State_TO(GAME_STATE.INSUFFICIENT_POPUP);
                }
            }
            // This event is logged on every tournament press, whichever branch was taken.
            FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.TOURNAMENT);
        }
		
		// GUI.enabled is left false, so the banners drawn below are not interactive.
		GUI.enabled = false;
		if(isInsufficientBal2)
		{
			// Each banner is drawn at y 640 minus PlateOffset, so as the move methods raise
			// PlateOffset the banner slides up from the bottom edge.
			gui.BeginGroup(138, 640-PlateOffset, 530, 124);
			gui.DrawTexture(0,0,512,64,IMAGE_TYPE.TEX_QUICKMATCH_POPUP);
			gui.EndGroup();
			moveBannerForWeekly();
		}
		if(isNotAllowToPlay_IPL)
		{
			gui.BeginGroup(261.5f, 640-PlateOffset, 530, 124);
			gui.DrawTexture(0,0,512,64,IMAGE_TYPE.TEX_QUICKMATCH_POPUP);
			gui.Label(15,-46,500,160,"You already finished with today's IPL Match",22, Color.white,TextAnchor.MiddleCenter);			
			gui.EndGroup();
			moveBannerIPL();
		}
	}

    /// <summary>
    /// Fun-and-earn submenu: Hit and Score starts a fun-mode match with the "H" prefix, Spin to Win
    /// opens its selection screen and Back returns to the main menu.
    /// </summary>
    public void Hit_N_Score_Sub_Menu() {
        // The back-key flag is cleared on every draw of this screen.
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(94, 98, 776, 410, IMAGE_TYPE.TEX_FUNNEARN_BG);
        if (gui.Button(525, 213, 237, 206, IMAGE_TYPE.BTN_HITNSCORE_NORMAL, IMAGE_TYPE.BTN_HITNSCORE_ACTIVE, false, null))
        {		// funmode
            AnalyticsCheck.Instance.LogEvent("MODE_SELECTION", "HIT_N_SCORE", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
            AnalyticsCheck.Instance.LogEvent("MATCH_START", "HIT_N_SCORE", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
            AdmobAdapter.Instance.ShowInterstitialAtHitAndScore();
            AdmobAdapter.Instance.DestroyMainMenu();
            isVunglePlayedForFreeCoins = false;
            isAddsFree_Clicked = false;
            DataPrefix = "H";
            isPlayingQuickChallenges = false;
            // As with the other modes, a flagged saved game under "H" shows the resume popup
            // instead of a new match.
            if (PlayerPrefs.GetInt(DataPrefix + "isShowGameSaveDataPopup") == 1 && PlayerPrefs.GetInt(DataPrefix + "FistSaveData") == 1)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.GAMEDATASAVE_POPUP);
            }
            else
            {
                isPlayingWeekly_Tournament = false;
                PlayerPrefs.SetInt("isPlayingWeekly_Tournament", isPlayingWeekly_Tournament ? 1 : 0);
                isPlayingTournament = false;
                isInsufficientBal2 = false;
                isPlayingIPL = false;
				isPlayingQuickChallenges = false;
                IngameFlag = false;
                isgatchGame = false;
                // setFunModeParameters ends with a scene load, so the mode flags must be cleared
                // before this call.
                setFunModeParameters();
            }
            FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.HIT_AND_SCORE);
		}
        if (gui.Button(200, 214, 217, 206, IMAGE_TYPE.BTN_SPINTOWIN_NORMAL, IMAGE_TYPE.BTN_SPINTOWIN_ACTIVE, false, null))
        {	// spin to win
            AnalyticsCheck.Instance.LogEvent("MODE_SELECTION", "SPIN_TO_WIN", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
            AdmobAdapter.Instance.ShowInterstitialAtSpinToWin();
            FlurryIntegration.SharedInstance.LogEventsFlurry("" + ANALYTICS_EVENTS.SPIN_TO_WIN);
            isVunglePlayedForFreeCoins = false;
            isAddsFree_Clicked = false;
			isPlayingQuickChallenges = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.SPIN_TO_WIN);
		}
        if (gui.Button(48, 542, 162, 83, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false, null))
        {
            AdmobAdapter.Instance.CancelInterstitialAtHitAndScoreSubMenu();
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }

	}
	/// <summary>
	/// Lets the player pick one ball package, then charges its coin cost and loads the mini-game
	/// scene.
	/// </summary>
	public void Spin_To_Win() {
		isgatchGame = true;
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(108, 108, 760, 434, IMAGE_TYPE.TEX_SPINTOWIN_BG);
        // Each row is placed 34 units below the previous, starting at y 248: row 0 at 248, row 1
        // at 282, row 2 at 316.
        for (int i = 0; i < buttonList.Length; i++)
        {
            toggleBtn = buttonList[i];
            gui.Label(282, (i * 34) + 248, 100, 25, "" + DeductCoins[i], 20, Color.white);
            gui.Label(449, (i * 34) + 248, 100, 25, "" + ballCount[i], 20, Color.white);
            gui.Label(567, (i * 34) + 248, 250, 25, "Runs x " + rewardList[i] + " Coins", 20, Color.white);
            gui.DrawTexture(230, (i * 34) + 248, 21, 21, IMAGE_TYPE.TEX_SPINTOWIN_CHECKBOX_BG);
            // The toggle result is stored on the entry, and a selected entry supplies the ball
            // count and index used for the purchase.
            toggleBtn.isSelected = GUI.Toggle(toggleBtn.position, toggleBtn.isSelected, "", GUIStyle.none);
            if (toggleBtn.isSelected)
            {
                gui.DrawTexture(230, (i * 34) + 248, 21, 21, IMAGE_TYPE.TEX_SPINTOWIN_TICK_SIGN);
                purchasedBalls = int.Parse(toggleBtn.currentValue);
                currentIndex = i;
                // Clearing every other entry keeps a single package selected.
                resetOtherButtons(currentIndex);
            }
        }
        // This check reads indices 0 to 5, so buttonList must hold at least six entries.
        if (buttonList[0].isSelected || buttonList[1].isSelected || buttonList[2].isSelected || buttonList[3].isSelected || buttonList[4].isSelected || buttonList[5].isSelected)
        {
            isAllowContinue = true;
        }
        else
        {
            isAllowContinue = false;
        }
        if (gui.Button(93, 542, 162, 83, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false, null))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.HIT_N_SCORE_SUB_MENU);
        }
        // Continue is disabled until a package is selected; back is drawn earlier and stays
        // active.
        GUI.enabled = isAllowContinue;
        if (gui.Button(670, 542, 211, 83, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null))
        {		// play
            // The chosen package's cost is checked against the balance: with 300 coins and a cost
            // of 100, 200 is saved and the purchased ball count is stored before the scene loads.
            if (Total_Coins >= DeductCoins[currentIndex])
            {
                Total_Coins -= DeductCoins[currentIndex];
                PlayerPrefs.SetInt("Initial_coin", Total_Coins);
                PlayerPrefs.SetInt("totalBalls", purchasedBalls);
                AnalyticsCheck.Instance.LogEvent("MATCH_START", "SPIN_TO_WIN", String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
                // The state is set to NONE before the load so no menu screen is handled while the
                // mini-game scene starts.
                GameStates.SetCurrent_State_TO(GAME_STATE.NONE);
                isLoading = true;
                Application.LoadLevel("MINI_GAME_GECHA");
            }
            else
            {
                // When coins are short, only a flag is set; the popup is drawn below on this and
                // later calls.
                showppopupflag = true;
            }
        }
        GUI.enabled = true;
        // The popup is drawn after GUI.enabled is restored, so its controls stay active even when
        // continue was disabled.
        if (showppopupflag)
            PopUp_Insufficient_Coins_Quick_Challenges();
	}

    /// <summary>
    /// Deselects every entry except the given index; an empty list leaves nothing to change.
    /// </summary>
    private void resetOtherButtons(int ignoreThisNumber)
    {
        for (int i = 0; i < buttonList.Length; i++)
        {
            if (i != ignoreThisNumber)
            {
                buttonList[i].isSelected = false;
            }
        }
    }


	/// <summary>
	/// Draws and changes nothing.
	/// </summary>
	private void None()
	{
	}
	
    /// <summary>
    /// The message comes from isInsufficientBal1 first (tournament), then from
    /// isPlayingWeekly_Tournament (weekly or quick match); closing returns to the main menu.
    /// </summary>
    public void InsufficientBal_PopUp()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_FACEBOOK_BG);
        gui.DrawTexture(75, 170, 807, 352, IMAGE_TYPE.TEX_POP_UP_BG);

        if (isInsufficientBal1)
        {
            gui.Label(200, 278, 520, 60, "You Need To Have Mininum 500 Coins To Play Tournament ", 28, Color.white, TextAnchor.MiddleCenter);
        }
        else
        {
            gui.Label(200, 278, 520, 60, isPlayingWeekly_Tournament ? "You Need To Have Mininum 5000 Coins To Play Weekly Tournament" : "You Need To Have Mininum 50 Coins To Play Quick Match ", 28, Color.white, TextAnchor.MiddleCenter);
        }
        if (gui.Button(840, 174, 38, 37, IMAGE_TYPE.BTN_NORMAL_HITPLAY_CLOSE_SYMBOL, IMAGE_TYPE.BTN_ACTIVE_HITPLAY_CLOSE_SYMBOL, false, null))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
    }

    /// <summary>
    /// Slides a banner up by 4 per call until PlateOffset passes PlateMovement, holds it for 3
    /// seconds, then slides it back down. With PlateMovement 124 the offset climbs 0, 4, ... 124,
    /// 128, and the next call turns to reverse.
    /// </summary>
    public void moveBanner()
  {
      if (PlateOffset <= PlateMovement && !reverse)
      {
          PlateOffset += 4.0f;
      }
      else if (!reverse)
      {
          reverse = true;
          // StartTime marks the moment the banner reached the top and starts the 3-second hold.
          StartTime = Time.time;
      }
      if (reverse && (PlateOffset >= 0) && (Time.time - StartTime >= 3.0f))
      {
          // Lowering continues while the offset is at least 0, so it ends at -4. The next call
          // clears isInsufficientBal and resets the offset; if that flag is already false, the
          // offset and reverse stay as they are.
          PlateOffset -= 4.0f;
      }
      else if (reverse && PlateOffset <= 0 && isInsufficientBal)
      {
          isInsufficientBal = false;
          reverse = false;
          PlateOffset = 0;
      }
  }
  /// <summary>
  /// Same slide, hold and return as moveBanner, but the reset at the bottom depends on and clears
  /// isInsufficientBal1 instead.
  /// </summary>
  public void moveBanner1()
  {
      if (PlateOffset <= PlateMovement && !reverse)
      {
          PlateOffset += 4.0f;
      }
      else if (!reverse)
      {
          reverse = true;
          StartTime = Time.time;
      }
      if (reverse && (PlateOffset >= 0) && (Time.time - StartTime >= 3.0f))
      {
          PlateOffset -= 4.0f;
      }
      else if (reverse && PlateOffset <= 0 && isInsufficientBal1)
      {
          isInsufficientBal1 = false;
          reverse = false;
          PlateOffset = 0;
      }
  }

}
