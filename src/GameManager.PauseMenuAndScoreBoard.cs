/*
 * Draws the immediate-mode screens for tournament match setup, ground confirmation, the in-game
 * pause menus and the batting scorecard. It also holds the shared time-scale switch and a flag
 * setter for the "no ads" popup. Each drawing method redraws its whole screen and handles button
 * presses on each call. A method leaves its screen by calling GameStates.SetCurrent_State_TO, and
 * sometimes also loads a scene. The usual path is Tour_Teams_Match, then OtherSelectionTour, then
 * the InGame scene. From a pause, ScoreBoard returns to PAUSE_MENU. The scorecard pairs Unity's
 * GUI scroll view with its own touch-drag and inertia handling.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CyvoTro.GooglePlayGameServices;

public partial class GameManager : MonoBehaviour
{
    #region Gmae Manager Modes

    /// <summary>
    /// Match setup screen for a tournament round. The player picks overs with the arrow buttons and
    /// a bet with the plus/minus buttons. All buttons are skipped while Tournament_PopUp_Flag is
    /// set, so the popup drawn last takes all the input.
    /// </summary>
    private void Tour_Teams_Match()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        gui.DrawTexture(114, 121, 752, 413, IMAGE_TYPE.TEX_TOUR_OVER_BG);
        gui.DrawTexture(121, 29, 62, 62, IMAGE_TYPE.TEX_TOUR_STUMPS);
        //story status bar
        gui.DrawTexture(498, 0, 681, 42, IMAGE_TYPE.TEX_STRIP_POWERUP);
        gui.Label(554, 9, 200, 50, "" + Total_Runs, 20, Color.white);

        gui.Label(698, 9, 200, 50, "" + SharedInstance.Total_PowerUp, 20, Color.white);
        // Shows the coin balance as it would be after the selected bet is taken, before anything
        // is deducted.
        gui.Label(695, -2, 250, 50, "" + (Total_Coins - bet_Tournament[BetIndex]), 20, Color.white, TextAnchor.MiddleCenter);
        gui.Label(931, 9, 250, 50, "" + Total_level, 20, Color.white);

        // TEX_MATCH_CATEGORY is three 342-px frames side by side (1026 wide), clipped by a 342-px
        // group. Rounds 0–2 show the first frame. Round 3 shifts the strip by -342 to show the
        // second frame, and round 4 shifts it by -684 to show the third.
        if (playerTournamentRoundIndex < 3)
        {
            gui.BeginGroup(209, 44, 342, 32, "");
            gui.DrawTexture(0, 0, 1026, 32, IMAGE_TYPE.TEX_MATCH_CATEGORY);
            gui.EndGroup();
        }
        else
        {
            gui.BeginGroup(209, 44, 342, 32, "");
            gui.DrawTexture((playerTournamentRoundIndex - 2) * -342, 0, 1026, 32, IMAGE_TYPE.TEX_MATCH_CATEGORY);
            gui.EndGroup();
        }

        // The country-name texture is a vertical strip of 20-px rows, and the 20-px-high group
        // clips it to one row. For example, team index 3 draws the strip at y = -60, so only rows
        // 60–80 are visible.
        gui.BeginGroup(145, 200, 163, 20, "");
        gui.DrawTexture(0, -20 * TournamentplayerTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERLEFT);
        gui.EndGroup();

        gui.BeginGroup(671, 200, 163, 20, "");
        gui.DrawTexture(0, -20 * TournamentOppenentTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERRIGHT);
        gui.EndGroup();

        gui.BeginGroup(422, 292, 123, 25, "");
        // Same clipping technique: each overs option is a 25-px row in a 125-px strip, so
        // OverIndex must stay in 0..4.
        gui.DrawTexture(0, -25 * OverIndex, 123, 125, IMAGE_TYPE.TEX_OVERS);
        gui.EndGroup();

        if (!Tournament_PopUp_Flag && gui.Button(305, 264, 90, 90, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
        {
            // The left arrow wraps from 0 back to 4, keeping OverIndex inside the five rows of
            // TEX_OVERS.
            if (OverIndex == 0)
            {
                OverIndex = 4;
            }
            else
            {
                OverIndex--;
            }

        }

        if (!Tournament_PopUp_Flag && gui.Button(555, 264, 90, 90, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
        {
            // The right arrow wraps from 4 to 0, mirroring the left arrow.
            if ( OverIndex == 4)
            {
                OverIndex = 0;
            }
            else
            {
                OverIndex++;
            }
        }


        gui.BeginGroup(437, 375, 80, 24, "");
        // The bet label is a 24-px row of a 240-px strip, so the strip holds ten bet rows.
        gui.DrawTexture(0, -24 * (BetIndex), 80, 240, IMAGE_TYPE.TEX_BETAMOUNT_TOURNAMENT);
        gui.EndGroup();

        // Limits above 9999 have at least five digits, so the label is shifted 14 px left to keep
        // it roughly centred.
        if (BetLimit_Tournament[BetIndex] > 9999)
        {

            gui.Label(436, 452, 500, 30, "" + BetLimit_Tournament[BetIndex], 30, Color.white);
        }
        else
        {
            gui.Label(450, 452, 500, 30, "" + BetLimit_Tournament[BetIndex], 30, Color.white);
        }
        if (!Tournament_PopUp_Flag && gui.Button(566, 350, 73, 73, IMAGE_TYPE.BTN_BETPLUS_NORMAL, IMAGE_TYPE.BTN_BETPLUS_ACTIVE))
        {
            // A higher bet is only accepted if the next index exists in bet_Tournament and the
            // player's coins cover it. The plus button never moves past what the player can
            // afford.
            if ( (BetIndex + 1 < bet_Tournament.Length) && Total_Coins >= bet_Tournament[(BetIndex + 1)])
            {
                if (BetIndex == 9)
                {
                    BetIndex = 0;
                }
                else
                {
                    BetIndex++;
                }
            }
        }
        if (!Tournament_PopUp_Flag && gui.Button(305, 353, 73, 73, IMAGE_TYPE.BTN_BETMINUS_NORMAL, IMAGE_TYPE.BTN_BETMINUS_ACTIVE))
        {
            if (BetIndex != 0)
            {
                if (BetIndex == 0)
                {
                    BetIndex = 9;
                }
                else
                {
                    BetIndex--;
                }
            }
        }

        // Application.isLoadingLevel blocks the back button while a scene is already loading, so a
        // second press cannot start another load.
        if (!Tournament_PopUp_Flag && gui.Button(113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) && !Application.isLoadingLevel)
        {
            setTournamentParameters();

            // Group-stage rounds (index below 3) return to the points table inside this scene.
            // Later rounds leave for the MainMenu scene.
            if (SharedInstance.playerTournamentRoundIndex < 3)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
            }
            else
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                Application.LoadLevel("MainMenu");
            }
        }
        if (!Tournament_PopUp_Flag && gui.Button(670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
        {
            // These three flags are set together so the match is played as batting plus bowling,
            // not only one of the two.
            PlayerPrefs.SetInt(DataPrefix + "isBattingOnly", 0);

            PlayerPrefs.SetInt(DataPrefix + "isBowlingOnly", 0);

            PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);
            // The analytics event is picked by offsetting TOURNAMENT_4 by OverIndex. This relies
            // on the five overs events being consecutive in ANALYTICS_EVENTS.
            FlurryIntegration.SharedInstance.LogEventsFlurry(((ANALYTICS_EVENTS)((int)ANALYTICS_EVENTS.TOURNAMENT_4 + OverIndex)).ToString());

            // Copies the tournament pairing into the general team fields that the match and
            // scorecard code read, then resolves both team rosters.
            playerTeamIndex = TournamentplayerTeamIndex;
            opponentTeamIndex = TournamentOppenentTeamIndex;
            PlayerTeam = GetTeamInfo(playerTeamIndex);
            OpponentTeam = GetTeamInfo(opponentTeamIndex);
            // Bet indices 0–4 are logged as the first bet tier and every other index as the
            // second.
            if (BetIndex >= 0 && BetIndex <= 4)
            {
                FlurryIntegration.SharedInstance.LogEventsFlurry(ANALYTICS_EVENTS.TOURNAMENT_BET_1.ToString());
            }
            else
            {
                FlurryIntegration.SharedInstance.LogEventsFlurry(ANALYTICS_EVENTS.TOURNAMENT_BET_2.ToString());
            }

            setTournamentParameters();
            GameStates.SetCurrent_State_TO(GAME_STATE.OTHER_SELECTIONTOUR);
        }

        // The popup is drawn after everything else so it sits on top of the screen.
        if (Tournament_PopUp_Flag)
        {
            Tournament_PopUp();
        }
    }
    /// <summary>
    /// Ground confirmation screen shown after match setup. Continue saves the chosen match
    /// settings, takes the bet and starts the InGame scene. Back returns to match setup.
    /// </summary>
    void OtherSelectionTour()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        gui.DrawTexture(139, 70, 358, 32, IMAGE_TYPE.TEX_GROUNDOPTIONS);

        gui.DrawTexture(107, 131, 759, 386, IMAGE_TYPE.TEX_GROUNDOPTIONS_SCREEN);

        // Ground picture and ground name are both chosen by offsetting the first ground's enum
        // value by TourGroundIndex. This relies on the ground entries being consecutive in
        // IMAGE_TYPE.
        gui.DrawTexture(138, 200, 689, 215, (IMAGE_TYPE)((int)IMAGE_TYPE.TEX_GROUND1_NEWTAFFORD + TourGroundIndex));

        gui.DrawTexture(333, 440, 284, 30, (IMAGE_TYPE)((int)IMAGE_TYPE.TEX_GROUND1_NAME_NEWTAFFORD + TourGroundIndex));

        //story status bar
        gui.DrawTexture(498, 0, 681, 42, IMAGE_TYPE.TEX_STRIP_POWERUP);
        gui.Label(554, 9, 200, 50, "" + Total_Runs, 20, Color.white);

        gui.Label(698, 9, 200, 50, "" + SharedInstance.Total_PowerUp, 20, Color.white);
        gui.Label(695, -2, 250, 50, "" + (Total_Coins - bet_Tournament[BetIndex]), 20, Color.white, TextAnchor.MiddleCenter);
        gui.Label(931, 9, 250, 50, "" + Total_level, 20, Color.white);

        if (gui.Button(113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE))
        {
            setTournamentParameters();
            GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
        }

        if (gui.Button(670, 530, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
        {
            // Saves the overs count and in-memory over limit for the chosen OverIndex before the
            // scene change, so the match scene can read them.
            PlayerPrefs.SetInt(DataPrefix + "TotalOversToPlay", overs[OverIndex]);
            OverLimit = OversLimit[OverIndex];

            PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
            PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);

            PlayerPrefs.SetInt(DataPrefix + "isBattingBowling", 1);//1 for enable both batting and bowling

            // The bet amount is stored before BetDeduction runs. The amount is looked up from the
            // same BetIndex that the status bar displays.
            PlayerPrefs.SetInt(DataPrefix + "BetValue", bet_Tournament[BetIndex]);

            BetDeduction();
            isShowPowerTip = true;
            // JUMP_TO_SEMIFINAL is locked in the store as the new tournament match starts.
            Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            AdmobAdapter.Instance.DestroyMainMenu();
            LoadLevel("InGame");
        }
    }

    /// <summary>
    /// Pause overlay used in fun mode. Every button first stops TapControl's running coroutines if
    /// a tap check is pending, so no tap handling fires after the state changes.
    /// </summary>
    void FunModePause()
    {
        gui.DrawTexture(100, 124, 759, 393, IMAGE_TYPE.TEX_PAUSE_FUN_BG);

        if (gui.Button(680, 265, 70, 69, IMAGE_TYPE.BTN_STORE_NORMAL, IMAGE_TYPE.BTN_STORE_ACTIVE))
        {
            if (TapControl.SharedInstance.checkTap)
            {
                TapControl.SharedInstance.StopAllCoroutines();
                TapControl.SharedInstance.checkTap = false;
            }

            GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
        }

        if (gui.Button(358, 174, 240, 68, IMAGE_TYPE.BTN_PAUSE_RESUME_NORMAL, IMAGE_TYPE.BTN_PAUSE_RESUME_ACTIVE))
        {
            if (TapControl.SharedInstance.checkTap)
            {
                TapControl.SharedInstance.StopAllCoroutines();
                TapControl.SharedInstance.checkTap = false;
            }
            // Restores normal game speed before going back to INGAME. setTimeScale may ignore
            // this, see its own comment.
            setTimeScale(1);

            AdmobAdapter.Instance.CancelInterstitialAtPauseMenu();
            MySound.SharedInstance.ResumeSound();
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
            // The crowd loop is started again on the in-game controller's transform because
            // pausing stopped all sound.
            MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform, true);
        }

        if (gui.Button(358, 261, 240, 68, IMAGE_TYPE.BTN_PAUSE_HELP_NORMAL, IMAGE_TYPE.BTN_PAUSE_HELP_ACTIVE))
        {
            if (TapControl.SharedInstance.checkTap)
            {
                TapControl.SharedInstance.StopAllCoroutines();
                TapControl.SharedInstance.checkTap = false;
            }

            GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
            // Tells the help screen which page set to show when it is opened from this pause menu.
            helpCount = 3;
        }

        if (gui.Button(358, 348, 240, 68, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE))
        {
            if (TapControl.SharedInstance.checkTap)
            {
                TapControl.SharedInstance.StopAllCoroutines();
                TapControl.SharedInstance.checkTap = false;
            }
            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);

        }
    }
    #endregion


    /// <summary>
    /// Only records which popup is current; drawing it is left to the code that reads
    /// _currentPopUp.
    /// </summary>
    public void noAdsPopup()
    {
        _currentPopUp = POP_TYPE.NOADSAVAILABLE;
    }
    /// <summary>
    /// Sets Unity's global Time.timeScale and keeps the TimeScale field in step with it. Nothing
    /// changes when no in-game controller exists or when isLaftShot is set. In those cases a pause
    /// or resume request leaves the speed as it was.
    /// </summary>
    public void setTimeScale(float Value)
    {
        if (InGamecontroller.SharedInstance && !InGamecontroller.SharedInstance.isLaftShot)
        {
            Time.timeScale = Value;
            TimeScale = Value;
        }
    }
    /// <summary>
    /// Main pause menu. On every call it freezes time and pauses sound again, so the game stays
    /// frozen for as long as this state is drawn. Fun mode hands off to FunModePause.
    /// </summary>
    void PauseMenu()
    {
        bool canShowLeaderBoard = false;
        int mainMenuButtonX = 0, mainMenuButtonY = 0;
        mainMenuButtonX = 505;
        mainMenuButtonY = 446;
        canShowLeaderBoard = true;
        setTimeScale(0);
        MySound.SharedInstance.PauseSound();
        if (SharedInstance.isFunMode == true)
        {
            FunModePause();
            return;
        }
        else
        {
            #region Pause Background

            gui.DrawTexture(74, 48, 814, 558, IMAGE_TYPE.TEXT_HITPLAY_BG);
            gui.DrawTexture(882, 48, 60, 71, IMAGE_TYPE.TEX_BLACKBG_CLOSE);
            #endregion
            // The heading depends on the mode: T20 and weekly tournaments show a title, and other
            // matches show both teams side by side with "V.S".
            if (isPlayingIPL == true)
            {
                gui.Label(255, 110, 900, 200, "T20 Tournament", 60, myOrangeColor);
                //Background Overlay Transparent Paused
                gui.Label(367, 202, 320, 300, "PAUSED", 60, Color.white);

            }
            else if (isPlayingWeekly_Tournament == true)
            {
                gui.Label(320, 100, 900, 200, "Weekly Tournament", 50, myOrangeColor);
                //Background Overlay Transparent Paused
                gui.Label(367, 202, 320, 300, "PAUSED", 60, Color.white);
            }
            else
            {
                GetTeamDetails();
                gui.Label(122, 138, 200, 200, "YOUR TEAM", 22, myGrayColor);
                gui.BeginGroup(123, 168, 163, 20, "");
                // The player's and opponent's names use the same 20-px row clipping of the
                // country-name strip as the tournament screen.
                gui.DrawTexture(0, -20 * playerTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERLEFT);
                gui.EndGroup();
                gui.Label(425, 134, 200, 200, "V.S", 50, myOrangeColor);
                //Background Overlay Transparent Paused
                gui.Label(367, 203, 300, 300, "PAUSED", 60, Color.white);
                gui.Label(668, 138, 200, 200, "OPPONENT TEAM", 22, myGrayColor);

                gui.BeginGroup(675, 168, 163, 20, "");
                gui.DrawTexture(0, -20 * opponentTeamIndex, 163, 160, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_UPPERRIGHT);
                gui.EndGroup();
            }

            //Close Symbol to Pause Menu
            if (gui.Button(855, 40, 110, 85, "", GUIStyle.none) || gui.Button(892, 65, 32, 32, IMAGE_TYPE.BTN_NORMAL_HITPLAY_CLOSE_SYMBOL, IMAGE_TYPE.BTN_ACTIVE_HITPLAY_CLOSE_SYMBOL))
            {
                if (TapControl.SharedInstance.checkTap)
                {
                    TapControl.SharedInstance.StopAllCoroutines();
                    TapControl.SharedInstance.checkTap = false;
                }
                setTimeScale(1);

                // Sound is resumed here only when the "soundON" preference reads 0.
                if (PlayerPrefs.GetInt("soundON") == 0) { MySound.SharedInstance.ResumeSound(); }

                AdmobAdapter.Instance.CancelInterstitialAtPauseMenu();

                GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
                MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform, true);
                // Resets the leaderboard scroll so it reopens at the top.
                scrollPosition_leaderboard = new Vector2(0, 0);
            }

            int leaderboardButtonX = 505, leaderboardButtonY = 264;
            // In tournament modes the scoreboard and achievements buttons are not drawn, so the
            // leaderboard button takes the lower-left slot.
            if (isPlayingIPL || isPlayingWeekly_Tournament)
            {
                leaderboardButtonX = 175; leaderboardButtonY = 446;
            }


            if (canShowLeaderBoard)
            {
                // Leaderboard Button 
                if (gui.Button(leaderboardButtonX, leaderboardButtonY, 240, 68, IMAGE_TYPE.BTN_PAUSE_LEADERBOARD_NORMAL, IMAGE_TYPE.BTN_PAUSE_LEADERBOARD_ACTIVE))
                {

                    // Shows the social login prompt when the player is not signed in. The
                    // leaderboard itself opens only on a later press once signed in.
                    if (!GameSocialAdapter.Instance.Authenicated)
                    {
                        GameSocialAdapter.Instance.Login(true, true);
                    }
                    else
                    {
                        GameSocialAdapter.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
                    }

                }
            }
            else
            {
                mainMenuButtonX = leaderboardButtonX; mainMenuButtonY = leaderboardButtonY;

            }
            if (gui.Button(505, 356, 240, 68, IMAGE_TYPE.BTN_PAUSE_HELP_NORMAL, IMAGE_TYPE.BTN_PAUSE_HELP_ACTIVE))
            {
                if (TapControl.SharedInstance.checkTap)
                {
                    TapControl.SharedInstance.StopAllCoroutines();
                    TapControl.SharedInstance.checkTap = false;
                }

                GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
            }
            if (gui.Button(175, 356, 240, 68, IMAGE_TYPE.BTN_PAUSE_STORE_NORMAL, IMAGE_TYPE.BTN_PAUSE_STORE_ACTIVE))
            {
                if (TapControl.SharedInstance.checkTap)
                {
                    TapControl.SharedInstance.StopAllCoroutines();
                    TapControl.SharedInstance.checkTap = false;
                }

                GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
            }
            // The hardware back key works like the main-menu button. The flag is cleared so that a
            // single press is consumed only once.
            if (gui.Button(mainMenuButtonX, mainMenuButtonY, 240, 68, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE) || gui.isBackKeyPressed)
            {
                if (TapControl.SharedInstance.checkTap)
                {
                    TapControl.SharedInstance.StopAllCoroutines();
                    TapControl.SharedInstance.checkTap = false;
                }
                gui.isBackKeyPressed = false;

                GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_TO_MAIN_MENU);

            }

            // Tournament pauses stop here, after the shared buttons, so only non-tournament
            // matches get the scoreboard and achievements buttons.
            if (isPlayingWeekly_Tournament || isPlayingIPL)
                return;

            //ScoreBoard Button
            if (gui.Button(175, 264, 240, 68, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_NORMAL, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_ACTIVE))
            {
                if (TapControl.SharedInstance.checkTap)
                {
                    TapControl.SharedInstance.StopAllCoroutines();
                    TapControl.SharedInstance.checkTap = false;
                }
                GameStates.SetCurrent_State_TO(GAME_STATE.SCORE_BOARD);

            }
            // Achievements Button 
            if (canShowLeaderBoard)
            {
                if (gui.Button(175, 446, 240, 68, IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_NORMAL, IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_ACTIVE))
                {

                    // Same sign-in rule as the leaderboard button.
                    if (!GameSocialAdapter.Instance.Authenicated)
                    {
                        GameSocialAdapter.Instance.Login(true, true);
                    }
                    else
                    {
                        GameSocialAdapter.Instance.ShowAchievementsUI();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Scorecard screen with a toggle between batting and bowling views. On first entry it takes
    /// snapshots of both rosters into 11-slot arrays, chosen by which side is batting. The
    /// snapshots are kept across frames until Back clears them, so the next visit takes fresh ones.
    /// </summary>
    void ScoreBoard()
    {
        if (TempBattingTeam == null)
        {
            // List.CopyTo into an 11-slot array throws if the roster holds more than 11 players.
            TempBattingTeam = new Player_Details[11];
            if (InGamecontroller.SharedInstance.isPlayerBatting)
                PlayerTeam.CopyTo(TempBattingTeam);
            else
                OpponentTeam.CopyTo(TempBattingTeam);
        }

        if (TempBowlingTeam == null)
        {
            TempBowlingTeam = new Player_Details[11];
            if (InGamecontroller.SharedInstance.isPlayerBatting)
                OpponentTeam.CopyTo(TempBowlingTeam);
            else
                PlayerTeam.CopyTo(TempBowlingTeam);
        }

        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_SCOREBOARD_BG);
        if (battingScoreBoard)
        {
            GetTeamDetails();
            gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
            if (gui.Button(42, 554, 161, 68, IMAGE_TYPE.BTN_SCOREBOARD_BOWLING_NORMAL, IMAGE_TYPE.BTN_SCOREBOARD_BOWLING_NORMAL))
            {
                battingScoreBoard = false;
                // Switching views resets the scroll position so the new list starts at its top.
                SetScroll_Position();

                if (TapControl.SharedInstance.checkTap)
                {
                    TapControl.SharedInstance.StopAllCoroutines();
                    TapControl.SharedInstance.checkTap = false;
                }
            }
            BatsmanScoreBoard();
        }
        else
        {
            GetTeamDetails();
            BowlingScoreBoard();
            if (gui.Button(42, 554, 161, 68, IMAGE_TYPE.BTN_SCOREBOARD_BATTING_NORMAL, IMAGE_TYPE.BTN_SCOREBOARD_BATTING_ACTIVE))
            {
                battingScoreBoard = true;
                SetScroll_Position();

                if (TapControl.SharedInstance.checkTap)
                {
                    TapControl.SharedInstance.StopAllCoroutines();
                    TapControl.SharedInstance.checkTap = false;
                }
            }
        }
        if (gui.Button(735, 554, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed)
        {
            // Clearing both snapshots makes the next visit copy the rosters again with the current
            // batting side.
            TempBattingTeam = null;
            TempBowlingTeam = null;
            gui.isBackKeyPressed = false;

            GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
        }

    }
    /// <summary>
    /// Batting view. Draws the innings summary and the batting side's list. It then drives the list
    /// scroll from touch input, with drag, fling and inertia.
    /// </summary>
    void BatsmanScoreBoard()
    {
        if (InGamecontroller.SharedInstance != null)
        {
            gui.Label(609, 41, 400, 100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 18, myGrayColor);

            // Overs are shown as completed overs, a dot, then legal balls in the current over. For
            // example, 3 overs plus 4 good balls reads "3.4".
            gui.Label(726, 41, 400, 100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 18, myGrayColor);

            gui.Label(848, 41, 400, 100, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 18, myGrayColor);
        }
        else
        {
            gui.Label(609, 41, 400, 100, "EXTRAS : 0", 18, myGrayColor);

            gui.Label(726, 41, 400, 100, "OVERS : 0.0", 18, myGrayColor);

            gui.Label(848, 41, 400, 100, "RUNS : 0", 18, myGrayColor);
        }

        // The saved isPlayerBatting preference picks the list: 0 shows the opponent's batting
        // card, and any other value shows the player's.
        if ((PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting")) == 0)
        {

            GetTeamDetails();

            gui.BeginGroup(19, 26, 920, 539, "");
            OpponentListWindowScoreCard(0);
            gui.EndGroup();

            gui.BeginGroup(43, 25, 215, 55.75f, "");
            // Team names here use a strip of 55.75-px rows in a 446-px texture, which is eight
            // rows, clipped to one row by the group.
            gui.DrawTexture(0, -55.75f * opponentTeamIndex, 215, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
            gui.EndGroup();
        }
        else
        {
            GetTeamDetails();

            gui.BeginGroup(19, 26, 920, 539, "");
            PlayerListWindowScoreCard(0);
            gui.EndGroup();

            gui.BeginGroup(43, 25, 215, 55.75f, "");
            gui.DrawTexture(0, -55.75f * playerTeamIndex, 215, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
            gui.EndGroup();
        }


        // The touch area is in screen pixels from the bottom-left, which is how Touch.position is
        // reported.
        touchZone_PlayerScoreCard = new Rect(0, 0, 920, 529);

        // no fingers present, ease off the scroller
        if (Input.touchCount != 1)
        {
            // With zero or several fingers down, the row selection is dropped and any fling keeps
            // easing out.
            selected_PlayerScoreCard = -1;

            if (scrollVelocity_PlayerScoreCard != 0.0f)
            {
                // slowly decrease velocity towards 0
                float t = (Time.realtimeSinceStartup - timeTouchPhaseEnded_PlayerScoreCard) / inertiaDuration_PlayerScoreCard;
                // Mathf.Lerp clamps t to 0..1, so the speed falls linearly to zero over the
                // inertia time. For example, with 800 px/s and a 0.5 s duration, 0.25 s after
                // release gives t = 0.5 and 400 px/s.
                float frameVelocity = Mathf.Lerp(scrollVelocity_PlayerScoreCard, 0, t);
                // Unscaled delta time is used because the game is normally paused at time scale 0
                // while this screen is open.
                scrollPosition_PlayerScoreCard.y += frameVelocity * Time.unscaledDeltaTime;
                if (t >= inertiaDuration_PlayerScoreCard)
                    scrollVelocity_PlayerScoreCard = 0.0f;
            }
        }
        else
        {
            Touch touch = Input.touches[0];

            if (touch.phase == TouchPhase.Began)
            {
                // A new touch records the row under the finger and stops any running fling.
                selected_PlayerScoreCard = TouchToRowIndex_PlayerScoreCard(touch.position);
                scrollVelocity_PlayerScoreCard = 0.0f;
            }
            else if (touch.phase == TouchPhase.Canceled)
            {
                selected_PlayerScoreCard = -1;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                // Check for UI elements touched before moving list.
                if (touchZone_PlayerScoreCard.Contains(touch.position))
                {
                    selected_PlayerScoreCard = -1;
                    // Adding the finger's vertical delta moves the list with the drag. Screen y
                    // grows upward, so dragging up raises the scroll offset.
                    scrollPosition_PlayerScoreCard.y += touch.deltaPosition.y;
                }
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                // A fling starts only after a drag has cleared the selection. A plain tap keeps
                // its row index and releases without momentum.
                if (selected_PlayerScoreCard <= -1)
                {
                    // Release movements smaller than 10 px do not set a new fling. The speed is
                    // pixels per second, cut to a whole number.
                    if (Mathf.Abs(touch.deltaPosition.y) >= 10f)
                        scrollVelocity_PlayerScoreCard = (int)(touch.deltaPosition.y / touch.deltaTime);
                    timeTouchPhaseEnded_PlayerScoreCard = Time.realtimeSinceStartup;
                }
            }
        }
    }

    void GetTeamDetails()
    {

    }
    /// <summary>
    /// Maps a screen touch to a list row. It flips y to a top-down 640-px screen, adds the scroll
    /// offset, then removes the window and list margins. For example, a touch at y = 440 with
    /// scroll 100 and margins totalling 30 gives 200 + 100 - 30 = 270, and with 82-px rows that is
    /// row 3. The result is capped at numRows_PlayerScoreCard.
    /// </summary>
    private int TouchToRowIndex_PlayerScoreCard(Vector2 touchPos)
    {
        float relTouchY = 640 - touchPos.y;
        relTouchY += scrollPosition_PlayerScoreCard.y;
        relTouchY -= windowMargin_PlayerScoreCard.y;
        relTouchY -= listMargin_PlayerScoreCard.y;

        int rowIndex = (int)(relTouchY / rowSize_PlayerScoreCard.y);

        rowIndex = Mathf.Min(rowIndex, numRows_PlayerScoreCard);

        return rowIndex;
    }

    /// <summary>
    /// Draws the player's batting list in a scroll view. GUI.BeginScrollView returns the updated
    /// offset, so GUI scrolling and the touch handling above share scrollPosition_PlayerScoreCard.
    /// </summary>
    private void PlayerListWindowScoreCard(int windowID)
    {
        Rect ParentSpace = new Rect(-32, 63, 967, 467);
        // The content is 971 px tall inside a 467-px viewport, which leaves room for 11 rows
        // spaced 82 px apart, starting at y = 114.
        Rect List_World = new Rect(0, 0, 80, 971);
        scrollPosition_PlayerScoreCard = GUI.BeginScrollView(ParentSpace, scrollPosition_PlayerScoreCard, List_World, false, false);

        gui.DrawTexture(20, 0, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture(620, 19, 213, 39, IMAGE_TYPE.TEX_BAT_SPRITE);

        for (int i = 0; i < PlayerTeam.Count; i++)
        {
            // The striker and the runner are highlighted in orange, and all other batsmen are
            // grey.
            gui.Label(69, i * 82 + 114, 250, 75, PlayerTeam[i].Name, 22, (BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor);
            // A batsManType of 0 is shown as "Right" and any other value as "Left".
            gui.Label(612, i * 82 + 114, 200, 75, (((int)PlayerTeam[i].batsManType == 0) ? "Right" : "Left"), 18, (BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor);
            gui.Label(715, i * 82 + 114, 200, 75, "" + PlayerTeam[i].BatsmanRuns, 18, (BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor);
            gui.Label(815, i * 82 + 114, 200, 75, "" + PlayerTeam[i].BallsPlayed, 18, (BatsManIndex == i || RunnerIndex == i) ? myOrangeColor : myGrayColor);
            // Dismissed batsmen show their dismissal text. Batsmen who are not out but no longer
            // available are shown as "Not out". Anyone else gets no status text.
            if (PlayerTeam[i].isOut)
            {
                gui.Label(390, i * 82 + 114, 175, 75, "" + PlayerTeam[i].outStatus, 14, myGrayColor);
            }
            else if (!PlayerTeam[i].isAvailable)
            {
                gui.Label(403, i * 82 + 114, 175, 75, "Not out", 14, myGrayColor);
            }
        }
        GUI.EndScrollView();

    }
}
