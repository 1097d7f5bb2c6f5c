/*
 * Draws the game's screens and sets up its match modes, one state handler per screen.
 * RegisterGameStates binds each GAME_STATE value to a handler, and the handlers move the game on
 * by calling GameStates.SetCurrent_State_TO. The login, terms and reward screens use the shared
 * flags isPop, isTryToConnectServer and isAcceptedTerms to enable or disable their buttons across
 * calls. The three mode setups (weekly, IPL and quick challenge) write the match settings into
 * fields and PlayerPrefs, switch to INGAME and load the "InGame" scene. The coroutines
 * WaitForLogin and ReloginWithFb change the login flags after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// This is the main Class contains all the UI for the Game
/// </summary>
public partial class GameManager : MonoBehaviour
{
    // Initialisation of Game States
    public void RegisterGameStates()
    {

        // Each call maps one GAME_STATE value to the parameterless method drawn for that state, so
        // a new screen needs both an enum value and a line here before SetCurrent_State_TO can
        // reach it.
        GameStates.RegisterStates( GAME_STATE.LOADING, Loading );
        GameStates.RegisterStates( GAME_STATE.SOUND_ONOFF,SoundOnOff );        
        GameStates.RegisterStates( GAME_STATE.CELEBRATION_SCREEN, CelebrationScreen );
        GameStates.RegisterStates( GAME_STATE.MAIN_MENU,MainMenu );
        GameStates.RegisterStates( GAME_STATE.SELECT_TEAM, SelectTeam ); 
        GameStates.RegisterStates( GAME_STATE.OTHER_SELECTION, OtherSelectionGameMode );
        GameStates.RegisterStates( GAME_STATE.PLAY_MODE, Playmode );
        GameStates.RegisterStates( GAME_STATE.GAMECENTER, GameCenter );
        GameStates.RegisterStates( GAME_STATE.ABOUT_US, AboutUs );
        GameStates.RegisterStates( GAME_STATE.HELP, help );
        GameStates.RegisterStates( GAME_STATE.INGAME,InGame );
        GameStates.RegisterStates( GAME_STATE.PAUSE_MENU,PauseMenu );
        GameStates.RegisterStates( GAME_STATE.SCORE_BOARD,ScoreBoard ); 
        GameStates.RegisterStates( GAME_STATE.STORE, store );
        GameStates.RegisterStates( GAME_STATE.ACHIEVEMENTS, Achievements );
        GameStates.RegisterStates( GAME_STATE.SELECT_TEAM_TOUR, SelectTeamTour ); 
        GameStates.RegisterStates( GAME_STATE.GROUP_POINTS_TABLE, GroupsPointTable ); 
        GameStates.RegisterStates( GAME_STATE.OTHER_SELECTIONTOUR, OtherSelectionTour );
        GameStates.RegisterStates( GAME_STATE.INNINGS_END, InningsEnd );
		GameStates.RegisterStates( GAME_STATE.PAUSE_TO_MAIN_MENU, Pause_Main_Menu );
        GameStates.RegisterStates( GAME_STATE.GAME_DECISION, GameDecision );
        GameStates.RegisterStates( GAME_STATE.START_BATSMAN_SELECT_SCREEN, StartBatsmanSelectScreen );
        GameStates.RegisterStates( GAME_STATE.BATSMAN_SELECT_SCREEN, BatsmanSelectScreen );
        GameStates.RegisterStates( GAME_STATE.BOWLER_SELECT_SCREEN, BowlerSelectScreen );
        GameStates.RegisterStates( GAME_STATE.POPUP_CONFIRMATION, PopUp_Confirmation );
        GameStates.RegisterStates( GAME_STATE.POPUP_SUCCESS, PopUP_Success );
        GameStates.RegisterStates( GAME_STATE.TOUR_TEAMS_MATCH,Tour_Teams_Match);
        GameStates.RegisterStates( GAME_STATE.SETTINGS, settings);
        GameStates.RegisterStates( GAME_STATE.TRIBUTE_SCREEN, Tribute_Screen);
        GameStates.RegisterStates( GAME_STATE.LOGO_SCREEN,Logo_Screen);
        GameStates.RegisterStates( GAME_STATE.LEADERBOARD,LeaderBoard);
        GameStates.RegisterStates( GAME_STATE.MULTIPLAYER,MultiPlayer);
        GameStates.RegisterStates( GAME_STATE.MAINMENU_FBLOGIN,MainMenuFBLogin);
        GameStates.RegisterStates( GAME_STATE.WEEKLY_TOURNAMENT,Weekly_Tournament);
        GameStates.RegisterStates( GAME_STATE.CUSTOMLOGIN,CustomLoginPage);
        GameStates.RegisterStates( GAME_STATE.REWARDHALL,RewardManager);
        GameStates.RegisterStates( GAME_STATE.WEEKLY_TOURNAMENT_POPUP,W_GameDataSave_Popup);
        GameStates.RegisterStates( GAME_STATE.GAMEDATASAVE_POPUP,GameDataSave_Popup);
        GameStates.RegisterStates( GAME_STATE.TERMS,TermsCon);
        GameStates.RegisterStates( GAME_STATE.WEEKLY_SURE_QUIT_POPUP,Weekly_Sure_Quit_Popup);
        GameStates.RegisterStates( GAME_STATE.COMPETITION_DETAILS_SCREEN,Competition_Details_Screen);
        GameStates.RegisterStates( GAME_STATE.IPL,Ipl_Tournament);
        GameStates.RegisterStates( GAME_STATE.IPL_SURE_QUIT_POPUP,IPL_Sure_Quit_Popup);
        GameStates.RegisterStates( GAME_STATE.IPL_TOURNAMENT_POPUP,IPL_GameDataSave_Popup);
        GameStates.RegisterStates( GAME_STATE.LOGOUT_POPUP,LogOutPopUp);
        GameStates.RegisterStates( GAME_STATE.INSUFFICIENT_POPUP,InsufficientBal_PopUp);
		GameStates.RegisterStates( GAME_STATE.QUICK_CHALLANGES,QuickChallenges);
        GameStates.RegisterStates( GAME_STATE.SUB_CHALLANGES_ONE,SubChallenges_One);
        GameStates.RegisterStates( GAME_STATE.SUB_CHALLANGES_TWO,SubChallenges_Two);
        GameStates.RegisterStates( GAME_STATE.QUICK_CHALLANGES_LOAD,Quick_Challenge_Mode);
        GameStates.RegisterStates( GAME_STATE.COMPLETE_PREVIOUS_QUICK_CHALLANGES,Complete_Previous_Quick_Challenge);
        GameStates.RegisterStates( GAME_STATE.HIT_N_SCORE_SUB_MENU,Hit_N_Score_Sub_Menu);
        GameStates.RegisterStates( GAME_STATE.SPIN_TO_WIN,Spin_To_Win);
        GameStates.RegisterStates( GAME_STATE.NONE, None );
    }
    
    void OnGUI()
    {
    }
    /// <summary>
    /// Terms and Conditions page
    /// </summary>
    void TermsCon()
    {
        // The back-key flag is cleared on every draw, so a back press does not carry over into
        // this screen's handling.
        gui.isBackKeyPressed =false;
        gui.DrawTexture (0, 0, _Width, _Height, IMAGE_TYPE.BG_TERMS);
        
        // GUI.enabled is global IMGUI state that stays in force for every later control, so it is
        // set back to true before each button that must stay clickable.
        GUI.enabled =true;
        if (gui.Button(450, 219, 313, 23, IMAGE_TYPE.BTN_TERMS_NORMAL, IMAGE_TYPE.BTN_TERMS_ACTIVE, false))
        {
            try{
                // The call sits in a try block so that a failing OpenURL is only logged and the
                // screen keeps drawing.
                Application.OpenURL("http://cricketgame.example/termsandconditions/");
            }
            catch(System.Exception e){Debug.Log("Exception in TERMS And Conditions OpenURL"+e);
}
        }
        GUI.enabled =true;
        if (gui.Button(585, 310, 158, 43, IMAGE_TYPE.BTN_DISAGREE_NORMAL, IMAGE_TYPE.BTN_DISAGREE_ACTIVE, false))
        {
            // Disagreeing returns to the main menu, refreshes the reward coin info and hides the
            // loader, so no spinner is left over the menu.
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            GetRewardCoinsInfo ();
            if (IGameLoading._loadingmanager != null) {		
				IGameLoading._loadingmanager.SetLoader (false);
			}
        }
        if (isAcceptedTerms)
            gui.DrawTexture(252, 217, 26, 25, IMAGE_TYPE.TEX_CHECKARROW);
        GUI.enabled =true;
        // An invisible 50x50 button over the 26x25 check texture acts as the checkbox hit area,
        // and each click flips isAcceptedTerms.
        if (GUI.Button(new Rect(252,217,50,50),GUIContent.none,GUIStyle.none))
        {
            isAcceptedTerms = isAcceptedTerms ? false : true;
        }
        // The Agree button is drawn disabled until the box is ticked; for example, with
        // isAcceptedTerms false, GUI.enabled is false and the Agree click is ignored.
        GUI.enabled =isAcceptedTerms;
        if (gui.Button(235, 310, 158, 43, IMAGE_TYPE.BTN_AGREE_NORMAL, IMAGE_TYPE.BTN_AGREE_ACTIVE, false))
        {
            // Agreeing resets the leaderboard scroll to (0,166), opens the reward hall and shows
            // the loader.
            InitRewardApi ();
            scrollPosition_leaderboard = new Vector2(0,166);
            GameStates.SetCurrent_State_TO(GAME_STATE.REWARDHALL);
            if (IGameLoading._loadingmanager != null) {		
				IGameLoading._loadingmanager.SetLoader (true);
			}
        }   
    }
    void Terms_Quick_Challenges()
	{
		// OK leads to tournament team selection and Back to the main menu; these are the only two
		// exits from this screen.
		if (gui.Button(785, 566, 163, 68, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false))
        {	
            GameStates.SetCurrent_State_TO (GAME_STATE.SELECT_TEAM_TOUR);         
		}
        if (gui.Button(17.5f,563.5f,163,68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false)) 
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }
		
	}
    void Weekly_Tournament()
    {
        // Sets up a weekly tournament match on ground 2 with over index 5, team 0 against team 1.
        // Only isPlayingWeekly_Tournament is left true among the mode flags.
        GroundIndex = 2;
        OverIndex = 5;
        playerTeamIndex = 0;
        opponentTeamIndex = 1;
        isFunMode = false;
        isPlayingTournament = false;
        isPlayingIPL = false;
        isPlayingWeekly_Tournament=true;
        isPlayingQuickChallenges=false;
        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);
        // The "W"-prefixed keys save the weekly match as batting-only with the player batting.
        PlayerPrefs.SetInt("WisBattingOnly",1);
        PlayerPrefs.SetInt("WisBowlingOnly",0);
        PlayerPrefs.SetInt("WisBattingBowling",0);
        PlayerPrefs.SetInt("WisPlayerBatting",1);
        // The ground is stored under whatever DataPrefix currently holds, because this method does
        // not assign DataPrefix.
        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
        OverLimit = OversLimit[OverIndex];
        // Each entry adds 50 weekly power-ups and takes 5000 coins, then saves the balance as
        // "Initial_coin". For example, 7200 coins become 2200. RewardManager only moves here when
        // Total_Coins is at least 5000.
        Weekly_Total_PowerUp = Weekly_Total_PowerUp + 50;
        Total_Coins=Total_Coins-5000;
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);

        // The balance is read back from PlayerPrefs right after being saved, so the field matches
        // the stored value.
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");

        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        AdmobAdapter.Instance.DestroyMainMenu();
        LoadLevel("InGame");
        // The analytics call is wrapped so that a logging failure is written to the console and
        // the match still loads.
        try 
        {
            FlurryIntegration.SharedInstance.LogEventsFlurry (""+ANALYTICS_EVENTS.WEEKLY_TOURNAMENT1);
        } 
        catch (Exception e) 
        {
            Debug.Log (e);
        }

    }
    void Ipl_Tournament()
    {
        // Sets up an IPL match on ground 1 with over index 3, team 0 against team 1, with only
        // isPlayingIPL true among the mode flags.
        GroundIndex = 1;
        OverIndex = 3;
        playerTeamIndex = 0;
        opponentTeamIndex = 1;
        isFunMode = false;
        isPlayingTournament = false;
        isPlayingWeekly_Tournament=false;
        isPlayingIPL=true;
        isPlayingQuickChallenges=false; 
        PlayerTeam = GetTeamInfo(playerTeamIndex);
        OpponentTeam = GetTeamInfo(opponentTeamIndex);

        PlayerPrefs.SetInt("IPLisBattingOnly",1);
        PlayerPrefs.SetInt("IPLisBowlingOnly",0);
        PlayerPrefs.SetInt("IPLisBattingBowling",0);
        PlayerPrefs.SetInt("IPLisPlayerBatting",1);
        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
        // Unlike the weekly setup, this stores the over count from overs[OverIndex] under the
        // DataPrefix key.
        PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
        OverLimit = OversLimit[OverIndex];
        // The IPL power-up count is set to a fixed 30 on every entry rather than added to.
        IPL_Total_PowerUp=30;
        PlayerPrefs.SetInt("IPLTotal_PowerUp",IPL_Total_PowerUp);
        IPL_Total_PowerUp  = PlayerPrefs.GetInt("IPLTotal_PowerUp");
        GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        AdmobAdapter.Instance.DestroyMainMenu();
        LoadLevel("InGame");
    }
    void Quick_Challenge_Mode()
	{
		// Setting DataPrefix to "QC" makes the later prefixed keys "QCGroundIndex" and
		// "QCTotalOversToPlay".
		DataPrefix="QC";  
		// Random.Range with int arguments excludes the upper bound, so the ground is 0, 1 or 2.
		GroundIndex = UnityEngine.Random.Range (0, 3);
		OverIndex = 0;
        // Finds which group holds the player's tournament team and records the team's index within
        // that group. The pref stores 0 when the team is in Group_A and 1 otherwise.
        if(Group_A.Contains(TEAMS[TournamentplayerTeamIndex]))
        {
            isPlayerInGroupA=true;
            PlayerPrefs.SetInt("isPlayerInGroupA", 0);
            playerTeamGroupIndex = Group_A.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }
        else
        {
            isPlayerInGroupA=false;
            PlayerPrefs.SetInt("isPlayerInGroupA", 1);
            playerTeamGroupIndex = Group_B.IndexOf(TEAMS[TournamentplayerTeamIndex]);
        }
        // The opponent is chosen by GetTournamentOpponentTeam from the player's team name. Both
        // indices are then copied into the match team indices and resolved to team info.
        TournamentOppenentTeamIndex =  GetTournamentOpponentTeam((string)TEAMS[TournamentplayerTeamIndex]);

         playerTeamIndex = TournamentplayerTeamIndex;
         opponentTeamIndex = TournamentOppenentTeamIndex;
         PlayerTeam = GetTeamInfo(playerTeamIndex);
         OpponentTeam = GetTeamInfo(opponentTeamIndex);
        isFunMode = false;
        isPlayingTournament = false;
        isPlayingWeekly_Tournament=false;
        isPlayingIPL=false;
        isPlayingQuickChallenges =true;
        PlayerPrefs.SetInt("QCisBattingOnly",1);
        PlayerPrefs.SetInt("QCisBowlingOnly",0);
        PlayerPrefs.SetInt("QCisBattingBowling",0);
        PlayerPrefs.SetInt("QCisPlayerBatting",1);

        PlayerPrefs.SetInt(DataPrefix + "GroundIndex", GroundIndex);
		PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs [OverIndex]);
		OverLimit = OversLimit [OverIndex];

		// The per-match coin counters start at zero so that earnings from an earlier match do not
		// carry into this challenge.
		primaryCoins = 0;
		secondary1Coins = 0;
		secondary2Coins = 0;
		isVunglePlayedForFreeCoins = false;

		IngameFlag = false;
		isFunMode = false;
		isPlayingTournament = false;
        isPlayingIPL=false;
        isPlayingWeekly_Tournament=false;  
		// QC_Total_PowerUp is saved and then read back unchanged, so the field and the stored
		// value agree before the scene loads.
		PlayerPrefs.SetInt("QCTotal_PowerUp",QC_Total_PowerUp);
        QC_Total_PowerUp  = PlayerPrefs.GetInt("QCTotal_PowerUp");

		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
		AdmobAdapter.Instance.DestroyMainMenu();
		LoadLevel("InGame");
	}
    void Quick_Challenge_CoinsDeduction()
    {
        switch (SwipeScrollableObjects2.currentSelectedOption) 
        {
        case 0:
		case 1:
		case 2:
			break;
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
			break;
		case 9:
		case 10:
		case 11:
		case 12:
		case 13:
		case 14:
			break;
        }
        // The current balance is saved as "Initial_coin" and read back into Total_Coins.
        PlayerPrefs.SetInt("Initial_coin", Total_Coins);
        Total_Coins = PlayerPrefs.GetInt("Initial_coin");
    }
    public void UserAuthentication()
    {
        // Only shows the loading indicator when a loading manager exists; no credentials are
        // checked here.
        if(IGameLoading._loadingmanager != null)
        {		
           IGameLoading._loadingmanager.SetLoader(true);
        }
    }
    void CustomLoginPage()
    {
        
        gui.isBackKeyPressed =false;
        loginstyle.fontSize  = 40;
        loginstyle.normal.textColor = Color.white;
        // All controls are disabled while a popup is open or a server connection is in progress.
        GUI.enabled =(!isPop && !isTryToConnectServer);
        gui.DrawTexture (0, 0, _Width, _Height, IMAGE_TYPE.TEX_SERVERLOGIN);
        gui.BeginGroup(0, 10, 718.7f, 640, k_None);
        if(PlayerPrefs.GetString("ServerLoginCredit")== "yes")
        {
        }
        gui.EndGroup ();
        GUI.enabled =(!isPop & !isTryToConnectServer);
        // Sign-up clears the stored server-login mark and the connection flags before moving to
        // SERVERSIGNUP.
        if (gui.Button (272.2f, 452.12f, 193, 43, IMAGE_TYPE.BTN_SIGNUP_NORMAL, IMAGE_TYPE.BTN_SIGNUP_ACTIVE, false))
		{
		    PlayerPrefs.SetString("ServerLoginCredit","no");
            isTryToConnectServer = false;
		    GameStates.SetCurrent_State_TO(GAME_STATE.SERVERSIGNUP);
		    isPop = false;
		} 
        if (gui.Button (503.4f, 452.12f, 193, 43, IMAGE_TYPE.BTN_SERVERLOGIN_NORMAL, IMAGE_TYPE.BTN_SERVERLOGIN_ACTIVE, false))
		{
		    // Setting isTryToConnectServer disables every button on this screen from the next draw
		    // until a back press or another handler clears it.
		    isTryToConnectServer=true;
		    UserAuthentication();
            if(IGameLoading._loadingmanager != null)
            {		
               IGameLoading._loadingmanager.SetLoader(true);
            }
		}
        GUI.enabled =(!isPop & !isTryToConnectServer);
        if (gui.Button (83, 545, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false)) 
        {
            
            
            // Back clears the first-time and server-login marks, closes any popup, hides the
            // loader and returns to the login choice screen.
            PlayerPrefs.SetString("CheckFirstTimeForUser","no");
            PlayerPrefs.SetString("ServerLoginCredit","no"); 
            currentPopUp = POP_TYPE.NONE; 
            if (IGameLoading._loadingmanager != null) 
            {		
               IGameLoading._loadingmanager.SetLoader(false);
            }
            isPop = false;
            isTryToConnectServer=false;	
            GameStates.SetCurrent_State_TO(GAME_STATE.MAINMENU_FBLOGIN);
        }
    }
    void InitRewardApi()
    {   
    }
    void RewardManager()
    {
        // TimeChecker counts calls to this handler. Starting from 0, the 301st call exceeds 300,
        // resets the counter and refreshes the reward data, and the same happens every 301 calls
        // after that.
        TimeChecker++;
        if(TimeChecker > 300)
        {
          TimeChecker =0;
          RefreshRewardManager();
        }
        myRewardStyle.fontSize=23;
        
        gui.DrawTexture (0, 0, _Width, _Height, IMAGE_TYPE.TEX_HALLOFFAME);
        gui.Label( -92.38f, -172, 400, 400, "Score", 34,myOrangeColor, TextAnchor.MiddleCenter);
        // The score shown is the saved weekly total plus the runs of the current weekly match.
        gui.Label( -105f, -134, 500, 400, (PlayerPrefs.GetInt("Weekly_Tournament_TotalRuns") + PlayerPrefs.GetInt("WCurrentMatchRunsSET")).ToString() , 34,myOrangeColor, TextAnchor.MiddleCenter);
      
        gui.BeginGroup(0, -3.45f, 637.1f, 562, k_None);
        gui.EndGroup();
        // When the hall was opened from the pause menu, the OK button is not drawn, so a weekly
        // match cannot start from there.
        if(GameStates.previousState != GAME_STATE.PAUSE_MENU)
        {
          if (gui.Button (785, 566, 163, 68, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE, false))
          {
                if (IGameLoading._loadingmanager != null) 
                {		
                  IGameLoading._loadingmanager.SetLoader(false);
                }
            
            // At 5000 coins or more, OK starts the weekly tournament. Below that, the
            // insufficient-balance banner is raised only while PlateOffset is not positive.
            if(Total_Coins >= 5000)
            {
                
                   
                GameStates.SetCurrent_State_TO(GAME_STATE.WEEKLY_TOURNAMENT);
                
            }
            else
            {
                if(PlateOffset <= 0)
                    isInsufficientBal = true;

                isInsufficientBal1 = false;
              }
             }
        } 
        
        if (gui.Button (17.5f, 563.5f, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false))
        {
            // Coming from the terms screen, Back goes to the main menu instead of returning to the
            // terms. Otherwise it returns to the previous state.
            if(GameStates.previousState == GAME_STATE.TERMS){
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            }
            else{
                 GameStates.SetCurrent_State_TO(GameStates.previousState);
            }
            if (IGameLoading._loadingmanager != null) 
            {		
               IGameLoading._loadingmanager.SetLoader(false);
            }

        }
        gui.Label( a,b, 600, 600, about, size);
        if(isInsufficientBal)
        {
            // The banner group is drawn at 640 minus PlateOffset, so moveBanner's changes to
            // PlateOffset move it on screen.
            gui.BeginGroup (261.5f, 640 - PlateOffset, 530, 124, k_None);
            gui.DrawTexture (0, 0, 512, 64, IMAGE_TYPE.TEX_QUICKMATCH_POPUP);
            // The text depends on isPlayingWeekly_Tournament, which Weekly_Tournament sets to
            // true and Quick_Challenge_Mode and Ipl_Tournament clear.
            gui.Label( 15, -46, 500, 160,  (isPlayingWeekly_Tournament)?"You Need To Have Mininum 5000 Coins To Play Weekly Tournament":"You Need To Have Mininum 50 Coins To Play Quick Match " ,  22,Color.white, TextAnchor.MiddleCenter);
            gui.EndGroup();
            moveBanner();
            isInsufficientBal_New = true;
        }     
    }
    void AutoLoadFB(){}
    void AutoCustomLogin()
    {}
    void MainMenuFBLogin()
    {
        gui.isBackKeyPressed =false;
       // The common background is drawn first and the login background over it.
       gui.DrawTexture (0, 0, _Width, _Height, IMAGE_TYPE.TEX_COMMON_BG);
       gui.DrawTexture (0, 0, _Width, _Height, IMAGE_TYPE.TEX_FACEBOOK_BG);
        
       // While a login attempt or popup is active, all three buttons are disabled.
       GUI.enabled =(!isTryToConnectServer && !isPop);
       if (gui.Button (299f, 228, 364, 51, IMAGE_TYPE.BTN_FBLOGIN_NORMAL, IMAGE_TYPE.BTN_FBLOGIN_ACTIVE, false))
        {     
            // The FB login button clears the previous FB id, marks the user as first-time,
            // non-guest and FB, then starts WaitForLogin and shows the loader.
            SharedInstance.isLoginAsFacebookUser = true;
            PlayerPrefs.SetString("PrevLoginFbID",string.Empty);
            PlayerPrefs.SetString("firstTimeUser","yes");
            PlayerPrefs.SetString("ServerLoginCredit","no");
            PlayerPrefs.SetString("CheckFirstTimeForUser","no");
            PlayerPrefs.SetInt("isLoginAsGuest",0);
            isLoginAsFacebookUser = true;
            PlayerPrefs.SetInt("isLoginAsFacebookUser",1);
            isTryToConnectServer=true;
            StartCoroutine(WaitForLogin());
            if (IGameLoading._loadingmanager != null) 
            {		
               IGameLoading._loadingmanager.SetLoader(true);
            }
            if(IGameLoading._loadingmanager != null)
            {		
               IGameLoading._loadingmanager.SetLoader(true);
            } 
            PushWeekly_TournamentMessage();
		}
        
        if (gui.Button (299f,368, 364, 51, IMAGE_TYPE.BTN_GUEST_NORMAL, IMAGE_TYPE.BTN_GUEST_ACTIVE, false))
		{    
            // The finally block runs even when a reset call throws, so the guest setup and the
            // move to MAIN_MENU always take place.
            try
            {
                ResetNormalMatchPrefs();
                ResetWeeklyMatchPrefs();
                PushWeekly_TournamentMessage();
            }
            catch
            {
                Debug.Log("Exception Occur");
            }
            finally
            {
                    PlayerPrefs.SetInt("isLoginAsGuest",1);
                    PlayerPrefs.SetInt("isLoginAsFacebookUser",0);	
                    isAllowWeeklyTornament = false;
					
					    PlayerPrefs.SetString("firstTimeUser","yes");
                        PlayerPrefs.SetString("CheckFirstTimeForUser","no");
                        
                    
                        PlayerPrefs.SetString("NewFacebookUser","yes");
                     
                        // A saved server login is dropped when the user picks guest play.
                        if(PlayerPrefs.GetString("ServerLoginCredit")== "yes")
                        {
                                PlayerPrefs.SetString("ServerLoginCredit","no");	
                                PlayerPrefs.SetString("CheckFirstTimeForUser","no");
                      }   
                    // The save-data popups for weekly and IPL are turned off for the guest.
                    PlayerPrefs.SetInt("WisShowGameSaveDataPopup",0);
                    PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup",0);
                    IngameFlag = false;
                    Total_PowerUp =0;
                    // The guest starts with a fixed coin balance, zero runs and power-ups, and
                    // level 1, and the same values are written to PlayerPrefs.
                    Total_Coins = 989898989;
                    Total_Runs =0;
                    Total_level =1;
                    Weekly_Total_PowerUp =0;
                    PlayerPrefs.SetInt("Initial_coin", 989898989);
                    PlayerPrefs.SetInt("Total_PowerUp", 0);
                    PlayerPrefs.SetInt("Total_Runs", 0);
                    PlayerPrefs.SetInt("WTotal_PowerUp", 0);
                    isLoginAsFacebookUser = false;
                    isPop = false;
                    GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU); 
            }
		}
       if (gui.Button (299f,298, 362, 50, IMAGE_TYPE.BTN_SERVER_LOGIN_NORMAL, IMAGE_TYPE.BTN_SERVER_LOGIN_ACTIVE, false))
       {
      }  
       
    }

    IEnumerator ReloginWithFb() {
      // After a 10-second wait, repeats the FB login flags and prefs and shows the loader. Unlike
      // the button, it does not start WaitForLogin or push the weekly message.
      yield return new WaitForSeconds( 10.0f);
      SharedInstance.isLoginAsFacebookUser = true;
      PlayerPrefs.SetString("PrevLoginFbID",string.Empty);
      PlayerPrefs.SetString("firstTimeUser","yes");
      PlayerPrefs.SetString("ServerLoginCredit","no");
      PlayerPrefs.SetString("CheckFirstTimeForUser","no");
      PlayerPrefs.SetInt("isLoginAsGuest",0);
      isLoginAsFacebookUser = true;
      PlayerPrefs.SetInt("isLoginAsFacebookUser",1);
      isTryToConnectServer=true;
      if(IGameLoading._loadingmanager != null)
      {		
         IGameLoading._loadingmanager.SetLoader(true);
      }
    }

    public void SetToMainmenu()
    {
        // Called when login has finished: it clears the connection flag, goes to the main menu,
        // and marks both the server login and the first-time check as "yes".
        isTryToConnectServer = false;
        // WelcomeScreen is subscribed with +=, and each call adds one more subscription.
        GUIManager.OnWelcome += WelcomeScreen;
        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        SetGameLevel();
        GetRewardCoinsInfo ();
        PlayerPrefs.SetString("ServerLoginCredit","yes");
        isTryToConnectServer = false;	
        PlayerPrefs.SetString("CheckFirstTimeForUser","yes");
        
    }
    IEnumerator WaitForLogin() {
      // After 35 seconds, hides the loader and clears isTryToConnectServer, which re-enables the
      // login buttons in case the attempt never moved the game on.
      yield return new WaitForSeconds( 35.0f);
      if(IGameLoading._loadingmanager != null)
      {		
         IGameLoading._loadingmanager.SetLoader(false);
      }  
      isTryToConnectServer=false;
      
    }
    void Tribute_Screen(){
        
        gui.DrawTexture (0, 0, _Width, _Height, IMAGE_TYPE.TEX_TRIBUTE_BG);
       // Drawing the tribute screen also clears the connection flag.
       isTryToConnectServer=false;
    }
    
    void Logo_Screen(){
      GameObject myAudioSource = null;
      // The isactivated flag makes the splash sound prefab load only on the first call. Any object
      // created is scheduled for destruction after 5 seconds.
      if(!isactivated)
      {
       myAudioSource = Instantiate(Resources.Load("Prefabs/SplashSound") as GameObject);
       isactivated = true;
      }
      Destroy(myAudioSource,5.0f);
    }

}
