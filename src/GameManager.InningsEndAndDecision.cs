/*
 * Immediate-mode GUI screens and end-of-match logic for the cricket game's GameManager. The
 * screens are the bowler pick lists, the innings-break summary, the pause-to-menu prompt, and the
 * match-result and quick-challenge result screens. Each routine draws and handles its clicks in
 * the same call and is meant to run on every GUI pass, so any work that must happen once is
 * guarded by fields or PlayerPrefs flags. GameDecision awards coins once and starts
 * WaitForSomeTimeWin a single time. That coroutine later raises showWinScreen, which turns on the
 * result screen. On the quick-challenge result screen, LoadAnimation and loadstamp are chained
 * through Invoke to raise showStamp, which Load_ChallengeEffects then reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CyvoTro;
public partial class GameManager : MonoBehaviour
{

    #region "Player List Bowling Window"
    /// <summary>
    /// Window callback listing the player team's bowlers in a scroll view, with a header for the
    /// selected bowler. BowlerIndex is read as an index into PlayerTeam for the header and the row
    /// highlight, and a row click writes that player's PlayerId into it.
    /// </summary>
    void PlayerBowlingListWindow(int windowID)
    {
        // The content rect is only 80 wide but 1236 tall, narrower than the 918-wide view, so only
        // vertical scrolling can occur. The offset persists across passes in
        // scrollPosition_PlayerBowling.
        Rect rect_scroll_pos = new Rect(17, 100, 918, 532);
        Rect rect_container = new Rect(0, 0, 80, 1236);
        scrollPosition_PlayerBowling = GUI.BeginScrollView(rect_scroll_pos, scrollPosition_PlayerBowling, rect_container, false, false);

        gui.DrawTexture(20, 0, 919, 218, IMAGE_TYPE.TEX_BOWLER_SCREEN);

        // BowlerIndex must be a valid index into PlayerTeam, or this access throws before anything
        // else is drawn.
        gui.Label(55, 60, 250, 75, PlayerTeam[BowlerIndex].Name, 30, myOrangeColor);
        // A bowler of type NONE gets no type line in the header.
        switch (PlayerTeam[BowlerIndex].BowlerBowlingType)
        {
            case BOWLER_TYPE.FAST_BOWLER:
                gui.Label(111, 112, 600, 75, "Fast Ball", 20, myGrayColor); break;
            case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
                gui.Label(111, 112, 600, 75, "Medium Ball", 20, myGrayColor); break;
            case BOWLER_TYPE.SPIN_BOWLER:
                gui.Label(111, 112, 600, 75, "Spin Ball", 20, myGrayColor); break;
        }
        gui.Label(111, 162, 600, 75, PlayerTeam[BowlerIndex].BowlerRuns + " Runs", 20, myGrayColor);
        gui.Label(315, 114, 600, 75, PlayerTeam[BowlerIndex].Wickets + " Wickets", 18, myGrayColor);
        gui.Label(315, 140, 600, 75, PlayerTeam[BowlerIndex].Maidens + " Maidens", 18, myGrayColor);
        gui.Label(315, 165, 600, 75, PlayerTeam[BowlerIndex].OverCount + " Overs", 18, myGrayColor);

        gui.DrawTexture(19, 222, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture(365, 243, 252, 39, IMAGE_TYPE.TEX_BALL_SPRITE);

        // i walks every player, while j counts only players with a bowling type, so listed rows
        // stay packed. For example, if players 0 and 2 bowl and player 1 does not, player 2 draws
        // at j = 1, exactly 80 units below player 0.
        for (int i = 0, j = 0; i < PlayerTeam.Count; i++)
        {
            if (PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
            {
                // Each row's labels sit at y + j * 80 plus a fixed offset: 186 for the name and
                // 161 for the stats. With y = 0, the name on row j = 2 lands at 346.
                gui.Label(69, y + j * 80 + 228 - 42, 250, 75, PlayerTeam[i].Name, 22, BowlerIndex == i ? myOrangeColor : myGrayColor);
                switch (PlayerTeam[i].BowlerBowlingType)
                {
                    case BOWLER_TYPE.FAST_BOWLER:
                        gui.Label(275, y + j * 80 + 203 - 42, 200, 75, "Fast", 18, BowlerIndex == i ? myOrangeColor : myGrayColor, TextAnchor.MiddleCenter); break;
                    case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
                        gui.Label(275, y + j * 80 + 203 - 42, 200, 75, "Medium Fast", 18, BowlerIndex == i ? myOrangeColor : myGrayColor, TextAnchor.MiddleCenter); break;
                    case BOWLER_TYPE.SPIN_BOWLER:
                        gui.Label(275, y + j * 80 + 203 - 42, 200, 75, "Spin", 18, BowlerIndex == i ? myOrangeColor : myGrayColor, TextAnchor.MiddleCenter); break;
                }
                gui.Label(392, y + j * 80 + 203 - 42, 200, 75, PlayerTeam[i].BowlerRuns + " Runs", 18, BowlerIndex == i ? myOrangeColor : myGrayColor, TextAnchor.MiddleCenter);
                gui.Label(505, y + j * 80 + 203 - 42, 200, 75, PlayerTeam[i].Wickets + " Wickets", 18, BowlerIndex == i ? myOrangeColor : myGrayColor, TextAnchor.MiddleCenter);
                gui.Label(628, y + j * 80 + 203 - 42, 200, 75, PlayerTeam[i].Maidens + " Maidens", 18, BowlerIndex == i ? myOrangeColor : myGrayColor, TextAnchor.MiddleCenter);
                gui.Label(740, y + j * 80 + 203 - 42, 200, 75, PlayerTeam[i].OverCount + " Overs", 18, BowlerIndex == i ? myOrangeColor : myGrayColor, TextAnchor.MiddleCenter);
                // An invisible, style-less button spans the whole row (860 by 75, top at 163 + j *
                // 80 + y), so a click anywhere on the row selects it while the labels stay
                // visible.
                if (gui.Button(50f, 5 - 32 + 190 + j * 80 + y, 860f, 75, string.Empty, GUIStyle.none))
                {
                    // Rows of unavailable bowlers still draw and accept clicks, but leave
                    // BowlerIndex unchanged.
                    if (PlayerTeam[i].isBowlerAvailable && PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        BowlerIndex = PlayerTeam[i].PlayerId;
                    }
                }
                j++;
            }
        }
        // Must pair with the BeginScrollView above, or Unity's GUI layout stack is left
        // unbalanced.
        GUI.EndScrollView();
    }
    #endregion

    #region "Opponent Player List Bowling Window"
    /// <summary>
    /// Same layout as the player list but for OpponentTeam. Every row is gray with no highlight,
    /// and clicks change nothing. The header still indexes OpponentTeam by BowlerIndex.
    /// </summary>
    void OpponentBowlingListWindow(int windowID)
    {
        Rect rect_scroll_pos = new Rect(17, 100, 918, 532);
        Rect rect_container = new Rect(0, 0, 80, 1236);
        // Shares scrollPosition_PlayerBowling with the player window, so the scroll offset carries
        // over when switching between the two lists.
        scrollPosition_PlayerBowling = GUI.BeginScrollView(rect_scroll_pos, scrollPosition_PlayerBowling, rect_container, false, false);

        gui.DrawTexture(20, 0, 919, 218, IMAGE_TYPE.TEX_BOWLER_SCREEN);

        gui.Label(55, 60, 250, 75, OpponentTeam[BowlerIndex].Name, 30, myOrangeColor);
        switch (OpponentTeam[BowlerIndex].BowlerBowlingType)
        {
            case BOWLER_TYPE.FAST_BOWLER:
                gui.Label(111, 112, 600, 75, "Fast Ball", 20, myGrayColor); break;
            case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
                gui.Label(111, 112, 600, 75, "Medium Ball", 20, myGrayColor); break;
            case BOWLER_TYPE.SPIN_BOWLER:
                gui.Label(111, 112, 600, 75, "Spin Ball", 20, myGrayColor); break;
        }
        gui.Label(111, 162, 600, 75, OpponentTeam[BowlerIndex].BowlerRuns + " Runs", 20, myGrayColor);
        gui.Label(315, 114, 600, 75, OpponentTeam[BowlerIndex].Wickets + " Wickets", 18, myGrayColor);
        gui.Label(315, 140, 600, 75, OpponentTeam[BowlerIndex].Maidens + " Maidens", 18, myGrayColor);
        gui.Label(315, 165, 600, 75, OpponentTeam[BowlerIndex].OverCount + " Overs", 18, myGrayColor);

        gui.DrawTexture(19, 222, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture(365, 243, 252, 39, IMAGE_TYPE.TEX_BALL_SPRITE);

        for (int i = 0, j = 0; i < OpponentTeam.Count; i++)
        {
            if (OpponentTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
            {
                gui.Label(69, y + j * 80 + 228 - 42, 250, 75, OpponentTeam[i].Name, 22, myGrayColor);
                switch (OpponentTeam[i].BowlerBowlingType)
                {
                    case BOWLER_TYPE.FAST_BOWLER:
                        gui.Label(275, y + j * 80 + 203 - 42, 200, 75, "Fast", 18, myGrayColor, TextAnchor.MiddleCenter); break;
                    case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
                        gui.Label(275, y + j * 80 + 203 - 42, 200, 75, "Medium Fast", 18, myGrayColor, TextAnchor.MiddleCenter); break;
                    case BOWLER_TYPE.SPIN_BOWLER:
                        gui.Label(275, y + j * 80 + 203 - 42, 200, 75, "Spin", 18, myGrayColor, TextAnchor.MiddleCenter); break;
                }
                gui.Label(392, y + j * 80 + 203 - 42, 200, 75, OpponentTeam[i].BowlerRuns + " Runs", 18, myGrayColor, TextAnchor.MiddleCenter);
                gui.Label(505, y + j * 80 + 203 - 42, 200, 75, OpponentTeam[i].Wickets + " Wickets", 18, myGrayColor, TextAnchor.MiddleCenter);
                gui.Label(628, y + j * 80 + 203 - 42, 200, 75, OpponentTeam[i].Maidens + " Maidens", 18, myGrayColor, TextAnchor.MiddleCenter);
                gui.Label(740, y + j * 80 + 203 - 42, 200, 75, OpponentTeam[i].OverCount + " Overs", 18, myGrayColor, TextAnchor.MiddleCenter);
                // The row button is drawn, but its click result is discarded.
                gui.Button(50f, 5 - 32 + 190 + j * 80 + y, 860f, 75, string.Empty, GUIStyle.none);
                j++;
            }
        }
        GUI.EndScrollView();
    }
    #endregion

    #region "Innings ends function"
    /// <summary>
    /// Innings-break summary: the team that just batted appears with its score, and the chasing
    /// team is shown at a fixed 0/0. The isPlayerBatting preference (1 means the player batted)
    /// decides which column is labelled YOUR TEAM.
    /// </summary>
    void InningsEnd()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(20, 41, 919, 590, IMAGE_TYPE.TEX_SCORE_COMMON_BG);
        gui.Label(410, 43, 400, 40, " " + InGamecontroller.SharedInstance.TotalOversToPlay + " OVERS MATCH ", 24, myGrayColor);
        if (PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1)
        {
            gui.Label(51, 146, 320, 40, "YOUR TEAM ", 19, myGrayColor);
            gui.Label(754, 146, 150, 40, "OPPONENT TEAM ", 19, myGrayColor);
        }
        else
        {
            gui.Label(754, 146, 320, 40, "YOUR TEAM ", 19, myGrayColor);
            gui.Label(51, 146, 150, 40, "OPPONENT TEAM ", 19, myGrayColor);
        }
        gui.Label(53, 180, 650, 55, "  " + TEAMS[PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 1 ? playerTeamIndex : opponentTeamIndex], 34, myOrangeColor);
        // For example, 145 runs, 3 wickets, 19 overs done and 4 good balls reads "145/3 of 19.4
        // overs".
        gui.Label(50, 240, 650, 55, "  " + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount + " of  " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt + "  overs", 28, Color.white);
        // The run rate divides by TotalOversToPlay rather than overs actually bowled, so 160 runs
        // in a 20-over match shows "8.0" even if the side was bowled out early.
        gui.Label(101, 315, 400, 35, "" + (((float)InGamecontroller.SharedInstance.CurrentMatchRuns / (float)InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1")), 24, Color.white);

        gui.Label(640, 180, 400, 55, "" + TEAMS[PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0 ? playerTeamIndex : opponentTeamIndex], 34, myOrangeColor, TextAnchor.MiddleLeft);
        gui.Label(640, 240, 400, 55, "  0/0 of 0 overs", 28, Color.white);
        // The required rate uses the target of runs + 1 over the full overs; for example, 159 runs
        // in 20 overs gives 160 / 20 = "8.0".
        gui.Label(762, 315, 400, 55, "" + (((float)(InGamecontroller.SharedInstance.CurrentMatchRuns + 1) / (float)InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1")), 24, Color.white);
        // The target is always first-innings runs plus one, so 159 runs means "Needs 160 Runs to
        // Win".
        gui.Label(298, 508, 600, 35, " " + TEAMS[PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0 ? playerTeamIndex : opponentTeamIndex] + " Needs " + (InGamecontroller.SharedInstance.CurrentMatchRuns + 1) + " Runs to Win", 24, myYellowColor);
        // Every coroutine on this component is stopped and stopAllCoroutine is raised before the
        // controller sets up the next innings.
        if (gui.Button(747f, 9f, 211f, 68f, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
        {
            stopAllCoroutine = true;
            StopAllCoroutines();
            InGamecontroller.SharedInstance.SetInningEndVariables();
        }
    }
    #endregion


    #region "Pause Main Menu"
    /// <summary>
    /// Confirmation prompt for leaving to the main menu. It submits Total_Runs plus the current
    /// match runs to the leaderboard on every pass the prompt is drawn.
    /// </summary>
    void Pause_Main_Menu()
    {
        CyvoTro.GooglePlayGameServices.GameSocialAdapter.Instance.SubmitLeaderboardScore("YOUR_LEADERBOARD_ID", Total_Runs + InGamecontroller.SharedInstance.CurrentMatchRuns);
        // A negative depth draws this prompt above GUI from other scripts that use a higher depth.
        GUI.depth = -10;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_QUIT_GAME_BG);
        // The data-loss warning matches the save step below, where quick challenges write nothing.
        if (isPlayingQuickChallenges)
        {
            gui.Label(285, 110, 400, 250, "Do you want to return \n\nto main menu? \n\nAll your current data \n\nwill be lost.", 28, Color.white, TextAnchor.MiddleCenter);
        }
        else
        {
            gui.Label(285, 150, 400, 250, "Do you want to return \n\nto main menu?", 28, Color.white, TextAnchor.MiddleCenter);
        }
        // Yes leaves the match in this order: time scale back to 1, ad calls, loaders hidden,
        // crowd sounds stopped, progress saved by mode, coroutines stopped, state set to
        // MAIN_MENU, and then the MainMenu scene loaded.
        if (gui.Button(420f, 345f, 146, 59f, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE))
        {
            setTimeScale(1f);
            AdmobAdapter.Instance.ShowMainMenu();
            AdmobAdapter.Instance.CancelInterstitialAtPauseMenu();

            if (IGameLoading._loadingmanager != null)
                IGameLoading._loadingmanager.SetLoader(false);
            if (IGameLoading._loadingmanager != null)
                IGameLoading._loadingmanager.SetLoaderForIPL(false);
            MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform);
            MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, BallIndicatorScript.SharedInstance.transform);
            MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM, BowlerScript.SharedInstance.transform);
            MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM, Umpire.SharedInstance.transform);
            MySound.SharedInstance.ResumeSound();
            // The weekly tournament sets an unprefixed popup key, while IPL and normal matches use
            // DataPrefix keys. Any exception thrown while saving is swallowed, so leaving for the
            // main menu still happens.
            try
            {
                if (isPlayingWeekly_Tournament)
                {
                    PlayerPrefs.SetInt("WisShowGameSaveDataPopup", 1);
                    W_SaveData();
                }
                else
                    if (isPlayingIPL)
                    {
                        PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 1);
                        W_SaveData();
                    }
                    else
                        if (isPlayingQuickChallenges)
                        {
                        }
                        else
                        {
                            PlayerPrefs.SetInt(DataPrefix + "isShowGameSaveDataPopup", 1);
                            SaveData();
                        }
            }
            catch
            { }
            stopAllCoroutine = true;
            StopAllCoroutines();
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            Application.LoadLevel("MainMenu");
        }
        // No and the device back key both return to previousState. The back-key flag is cleared so
        // the same press is not handled again on the next pass.
        if (gui.Button(420, 415, 146, 59, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            GameStates.SetCurrent_State_TO(GameStates.previousState);
        }
    }
    #endregion

    #region "Get the count of the coins you have earned"
    /// <summary>
    /// Maps the number of characters in coinValue to a step size. For example, 7 gives 1, 45 gives
    /// 5, 320 gives 30, 4500 gives 100, 25000 gives 500, and 123456 (six characters) gives 6000. A
    /// minus sign counts as a character, so -5 gives 5.
    /// </summary>
    int getCoinCounter(int coinValue)
    {
        int counterValue = 1;
        switch (coinValue.ToString().Length)
        {
            case 1: counterValue = 1; break;
            case 2: counterValue = 5; break;
            case 3: counterValue = 30; break;
            case 4: counterValue = 100; break;
            case 5: counterValue = 500; break;
            default: counterValue = coinValue.ToString().Length * 1000; break;
        }
        return counterValue;
    }
    #endregion

    /// <summary>
    /// Sets isYouWin after a constant 5-second wait.
    /// </summary>
    IEnumerator WaitForYouWin(float waittime)
    {
        yield return new WaitForSeconds(5);
        isYouWin = true;
    }

    /// <summary>
    /// Clears this component's outcome flags, mode flags and score fields, so a match that starts
    /// after a quick-challenge exit begins from default values.
    /// </summary>
    void resetInGameVariables()
    {
        isMatchDraw = false;
        isPlayerTeamWin = false;
        isPlayerBatting = false;

        isBattingOnly = false;
        isBowlingOnly = false;
        isBattingBowling = false;

        CurrentMatchRuns = 0;
        TargetRuns = 0;
        WicketCount = 0;
    }

    /// <summary>
    /// After a total wait of 3 seconds, raises showWinScreen, which GameDecision reads to start
    /// drawing the result screen. The coin sound plays only if a main camera exists.
    /// </summary>
    IEnumerator WaitForSomeTimeWin()
    {
        yield return new WaitForSeconds(0);
        yield return new WaitForSeconds(3);
        showWinScreen = true;

        if (Camera.main != null)
        {
            MySound.playSound(SOUND_CLIP.COINS_COLLECT, Camera.main.transform);
        }
    }

    /// <summary>
    /// Called on each pass once the match is decided. It finds the ground, awards coins once, sets
    /// up scene effects for the outcome, starts the reveal timer once, and draws the result screen
    /// after the timer fires.
    /// </summary>
    void GameDecision()
    {
        // The ground is looked up by name on each pass until found, then cached, so the search
        // stops once it succeeds.
        if (GroundObject == null)
        {
            GroundObject = GameObject.Find("BRIT OVAL PREFAB");
            if (GroundObject != null)
            {
                GroundObject.SetActive(true);
            }
        }
        // The persistent CoinsAdded flag lets the coin award run only while it reads 0. The first
        // pass sets it to 1, so every later pass skips the award.
        if (PlayerPrefs.GetInt(DataPrefix + "CoinsAdded") == 0)
        {
            if (isPlayingQuickChallenges)
            {
                InGamecontroller.SharedInstance.checkForQuickChallenges();
                Quick_Challenge_CoinsEarned();
                PlayerPrefs.SetInt(DataPrefix + "CoinsAdded", 1);
            }
            else
            {
                // In non-quick modes, bat coins are always granted, total runs are added only
                // outside the weekly tournament and IPL, and count is zeroed before the level is
                // set.
                GetBatCoins();

                if (!isPlayingWeekly_Tournament && !isPlayingIPL)
                {
                    GetTotalRuns();
                }
                count = 0; //Set Count=0 
                SetGameLevel();
            }
            PlayerPrefs.SetInt(DataPrefix + "CoinsAdded", 1);
        }
        gui.isBackKeyPressed = false;
        // Quick challenges always switch to the loss camera, whatever the result. A draw falls
        // through every branch here, so it gets no scene effect.
        if (isPlayingQuickChallenges)
        {
            if (LoseGround_Camera == null)
            {
                LoseGround_Camera = GameObject.Find("LoseGround_Camera");
                if (LoseGround_Camera != null)
                {
                    LoseGround_Camera.transform.GetComponent<Camera>().enabled = true;
                }
            }
        }
        else
            if (isPlayerTeamWin && !isMatchDraw)
            {
                #region "Fire Work"
                // Unity appends "(Clone)" to instantiated names, so this lookup finds an earlier
                // spawn and keeps the fireworks from being created again on every pass.
                if (GameObject.Find("Fireworks - Rocket - Burning Twinkle 7(Clone)") == null)
                {
                    Instantiate(Resources.Load("Prefabs/Fireworks - Rocket - Burning Twinkle 7"));
                }
                #endregion
                #region "Enable You Win Camera"
                // Because the camera is cached once found, the win sounds and camera switch happen
                // only on the first pass that finds it.
                if (YouWin_CheerGirl_Camera == null)
                {
                    YouWin_CheerGirl_Camera = GameObject.Find("YouWin_CheerGirl_Camera");
                    if (YouWin_CheerGirl_Camera != null)
                    {
                        MySound.playSound(SOUND_CLIP.YOU_WIN, YouWin_CheerGirl_Camera.transform);
                        YouWin_CheerGirl_Camera.transform.GetComponent<Camera>().enabled = true;
                        if (Camera.main != null)
                        {
                            MySound.playSound(SOUND_CLIP.YOUWIN_CROWD, Camera.main.transform, true);
                        }
                    }
                }
                #endregion
            }
            else
                if (!isPlayerTeamWin && !isMatchDraw)
                {
                    if (isPlayingWeekly_Tournament || isPlayingIPL)
                    {
                        if (LoseGround_Camera == null)
                        {
                            LoseGround_Camera = GameObject.Find("LoseGround_Camera");
                            if (LoseGround_Camera != null)
                            {
                                LoseGround_Camera.transform.GetComponent<Camera>().enabled = true;
                            }
                        }
                    }
                    else
                    {
                        // On the first pass, before the timer starts, the duck's first two
                        // children are hidden. CallWinOnce is set at the end of that pass, so they
                        // show from the second pass onward.
                        if (!CallWinOnce && !showWinScreen)
                        {
                            if (GameObject.Find("DuckObject") != null)
                            {
                                GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(false);
                                GameObject.Find("DuckObject").transform.GetChild(1).gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            if (GameObject.Find("DuckObject") != null)
                            {
                                GameObject.Find("DuckObject").transform.GetChild(0).gameObject.SetActive(true);
                                GameObject.Find("DuckObject").transform.GetChild(1).gameObject.SetActive(true);
                            }
                        }
                        // In this branch the loss camera is only looked up and used as the source
                        // of the loss commentary. Its Camera component is not enabled here, and
                        // the commentary plays just on the pass that first finds the camera.
                        if (LoseGround_Camera == null)
                        {
                            LoseGround_Camera = GameObject.Find("LoseGround_Camera");
                            if (LoseGround_Camera != null)
                            {
                                MySound.playCommentary(SOUND_CLIP.YOU_LOST, LoseGround_Camera.transform);
                            }
                        }
                    }
                }
        // The reveal timer starts on the first pass only. CallWinOnce stays true until a
        // result-screen button clears it, which keeps the coroutine from restarting every frame.
        if (!CallWinOnce)
        {
            CallWinOnce = true;// make it true for one time only
            ispostFb = false;
            StartCoroutine(WaitForSomeTimeWin());
        }
        // Until the timer raises showWinScreen, only the scene effects show. After that, the
        // matching result screen is drawn on every pass.
        if (showWinScreen)
        {
            if (isPlayingQuickChallenges)
            {
                QuickChallengesAftergamedecision();
            }
            else
            {
                Aftergamedecision();
            }
        }

        // Submits Total_Runs alone on every pass, unlike the pause prompt, which adds the current
        // match runs.
        CyvoTro.GooglePlayGameServices.GameSocialAdapter.Instance.SubmitLeaderboardScore("YOUR_LEADERBOARD_ID", Total_Runs);
    }

    /// <summary>
    /// Quick-challenge result screen. It stops all coroutines on every pass it is drawn. The total
    /// adds the three coin values to 10 per remaining ball; for example, 100 + 50 + 0 with 3 balls
    /// left gives 100 + 50 + 0 + 30 = 180 coins.
    /// </summary>
    void QuickChallengesAftergamedecision()
    {
        stopAllCoroutine = true;
        StopAllCoroutines();
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_QUICKCHALLENGE_WIN_BG);
        gui.Label(734, 278, 500, 500, "" + primaryCoins, 20, Color.white);
        gui.Label(734, 316, 500, 500, "" + secondary1Coins, 20, Color.white);
        gui.Label(734, 350, 500, 500, "" + secondary2Coins, 20, Color.white);
        gui.Label(450, 386, 500, 500, " " + ballsRemaining + " x 10", 20, Color.white);
        gui.Label(734, 386, 500, 500, "" + ballsRemaining * 10, 20, Color.white);
        gui.Label(702, 421, 500, 500, "=    " + (primaryCoins + secondary1Coins + secondary2Coins + ballsRemaining * 10) + "  Coins", 20, Color.white);
        IngameFlag = false;
        // A win shows a star on the primary row and a Next button, while a loss shows a main-menu
        // button instead.
        if (isQuickChallengeWin)
        {
            gui.DrawTexture(462, 277, 38, 27, IMAGE_TYPE.TEX_LIVE_SCORE_STAR);
            // Next clears the once-per-match flags so GameDecision restarts its timer next match,
            // then picks the challenge list from LeagueSelectedNo. In league 1, option 14 with
            // every sub-challenge unlocked goes to the second list. A league number outside 1 to 5
            // leaves the state unchanged before MainMenu loads.
            if (gui.Button(728, 480, 137, 38, IMAGE_TYPE.BTN_QUICKCHALLENGE_NEXT_NORMAL, IMAGE_TYPE.BTN_QUICKCHALLENGE_NEXT_ACTIVE))
            {
                isCoinsAdded = false;
                CallWinOnce = false;
                showWinScreen = false;

                switch (LeagueSelectedNo)
                {
                    case 1:
                        if (SwipeScrollableObjects2.currentSelectedOption == 14 && InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.isAllSubChallengeUnlock)
                        {

                            GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_TWO);
                        }
                        else
                        {
                            GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_ONE);
                        }
                        break;
                    case 2:
                        GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_TWO); break;
                    case 3:
                        GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_THREE); break;
                    case 4:
                        GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_FOUR); break;
                    case 5:
                        GameStates.SetCurrent_State_TO(GAME_STATE.SUB_CHALLANGES_FIVE); break;

                }
                isQuickChallengeWin = false;
                resetInGameVariables();
                Application.LoadLevel("MainMenu");
                showStamp = false;
            }
        }
        else
        {
            // Performs the same resets as Next, but goes to MAIN_MENU and hides the challenge
            // effects object if it is active.
            if (gui.Button(728, 460, 146, 63, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE))
            {
                isCoinsAdded = false;
                CallWinOnce = false;
                showWinScreen = false;
                isQuickChallengeWin = false;
                resetInGameVariables();
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                Application.LoadLevel("MainMenu");
                if (ChallengesEffects.SharedInstance.gameObject.activeInHierarchy)
                {
                    ChallengesEffects.SharedInstance.gameObject.SetActive(false);
                }
                showStamp = false;
            }
        }
        // The secondary stars are drawn only for goals that earned coins, whether the challenge
        // was won or lost.
        if (secondary1Coins > 0)
        {
            gui.DrawTexture(462, 313, 38, 27, IMAGE_TYPE.TEX_LIVE_SCORE_STAR);
        }
        if (secondary2Coins > 0)
        {
            gui.DrawTexture(462, 349, 38, 27, IMAGE_TYPE.TEX_LIVE_SCORE_STAR);
        }
        // Replay hands the follow-up to CheckCoinsForQuickChallenges and clears the selection, win
        // flag and stamp.
        if (gui.Button(92, 480, 137, 38, IMAGE_TYPE.BTN_QUICKCHALLENGE_REPLAY_NORMAL, IMAGE_TYPE.BTN_QUICKCHALLENGE_REPLAY_ACTIVE))
        {
            CheckCoinsForQuickChallenges();
            SwipeScrollableObjects1.currentSelectedOption = 0;
            isQuickChallengeWin = false;
            showStamp = false;
        }
        // Invoke is scheduled on every pass, but LoadAnimation acts only while the effects object
        // is inactive. After the first activation, the queued calls do nothing, and the stamp
        // appears about 2.5 seconds after activation.
        Invoke("LoadAnimation", 3.0f);
        if (showStamp)
        {
            Load_ChallengeEffects();
        }
    }
    /// <summary>
    /// Adds one to the persistent gemsRoundCount (a stored 4 becomes 5) and clears isGemsEarned.
    /// </summary>
    void loadRoundGemsEarned()
    {
        gemsRoundCount = PlayerPrefs.GetInt("gemsRoundCount") + 1;
        PlayerPrefs.SetInt("gemsRoundCount", gemsRoundCount);
        isGemsEarned = false;
    }
    /// <summary>
    /// Activates the challenge effects at most once while they stay active, then schedules
    /// loadstamp to raise showStamp after 2.5 seconds.
    /// </summary>
    void LoadAnimation()
    {
        if (ChallengesEffects.SharedInstance != null && !ChallengesEffects.SharedInstance.gameObject.activeInHierarchy)
        {
            ChallengesEffects.SharedInstance.gameObject.SetActive(true);
            Invoke("loadstamp", 2.5f);
        }
    }
    /// <summary>
    /// The single &amp; on two bools gives the same result as &amp;&amp; here. Because the caller
    /// runs this only while showStamp is true, isQuickChallengeWin alone decides between the
    /// complete and fail banners.
    /// </summary>
    void Load_ChallengeEffects()
    {
        if (isQuickChallengeWin & showStamp)
        {
            gui.DrawTexture(290, 165, 396, 39, IMAGE_TYPE.TEX_QUICKCHALLENGE_LEVEL_COMPLETE);
        }
        else
        {
            gui.DrawTexture(290, 165, 344, 39, IMAGE_TYPE.TEX_QUICKCHALLENGE_LEVEL_FAIL);
        }
    }
    /// <summary>
    /// Invoked by name from LoadAnimation; the string passed to Invoke must match this method's
    /// name.
    /// </summary>
    void loadstamp()
    {
        showStamp = true;
    }
}
