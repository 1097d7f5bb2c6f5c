/*
 * Draws the batsman and bowler selection screens for both teams with immediate-mode GUI calls, so
 * each method redraws its whole screen and handles clicks and touches each time it runs.
 * StartBatsmanSelectScreen and BowlerSelectScreen each draw a header, a team list and a Continue
 * button. The lists are drawn by the *ListWindow methods, which read and write the shared
 * BatsManIndex, RunnerIndex and plate-y fields. The selectBatsman and selectBowler flags work as
 * one-shot latches: default picks run on the first draw, the flag is then cleared, and Continue
 * sets it again. One-finger drags move the shared scroll positions that the list windows pass to
 * GUI.BeginScrollView.
 */
using UnityEngine;
using System;

public partial class GameManager : MonoBehaviour {

    /// <summary>
    /// Draws striker and runner cards and an eleven-row player list in a scroll view. Dismissed
    /// players are marked, and tapping an available row sets BatsManIndex.
    /// </summary>
    void PlayerListWindowAfterOut (int windowID)
    {
        // touchZone is the visible viewport and layoutRect is the content. The content is 80 wide,
        // narrower than the view, so only vertical scrolling happens, across a content height of
        // 1230.
        Rect touchZone = new Rect (-32,63,967,467);
        Rect layoutRect = new Rect (0, 0, 80, 1230);

        // The returned position is written back to the field so the scroll offset survives between
        // draws. OpponentListWindowAfterOut reads and writes the same field.
        scrollPosition_PlayerAfterOut = GUI.BeginScrollView (touchZone, scrollPosition_PlayerAfterOut, layoutRect, false, false);
        gui.DrawTexture (20,0, 919, 261, IMAGE_TYPE.TEX_BATSMAN_SCREEN);
        gui.Label (55, 60, 250, 75, PlayerTeam [BatsManIndex].Name, 30, myOrangeColor);
        // A batsManType of 0 shows as right-handed and any other value as left-handed. The row
        // labels below use the same rule.
        gui.Label (111, 116, 600, 75, PlayerTeam [BatsManIndex].batsManType == 0 ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label (111, 164, 600, 75, PlayerTeam [BatsManIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label (111, 211, 600, 75, PlayerTeam [BatsManIndex].BallsPlayed + " Balls", 22, myGrayColor);
        //Runner
        gui.Label (626, 42, 250, 75, PlayerTeam [RunnerIndex].Name, 30, myOrangeColor, TextAnchor.UpperRight);
        // Runner labels are right-aligned in a 600-wide box starting at x 210, so their text ends
        // near x 810, mirroring the left-aligned striker card.
        gui.Label (210, 92, 600, 75, PlayerTeam [RunnerIndex].batsManType == 0 ? "Right Handed" : "Left Handed", 22, myGrayColor, TextAnchor.UpperRight);
        gui.Label (210, 142, 600, 75, PlayerTeam [RunnerIndex].BatsmanRuns + " Runs", 22, myGrayColor, TextAnchor.UpperRight);
        gui.Label (210, 188, 600, 75, PlayerTeam [RunnerIndex].BallsPlayed + " Balls", 22, myGrayColor, TextAnchor.UpperRight);

        gui.DrawTexture (19,264, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture (620,285, 213, 39, IMAGE_TYPE.TEX_BAT_SPRITE);

        // The count is fixed at 11 rather than PlayerTeam.Count, so PlayerTeam must hold at least
        // eleven entries or the indexer fails.
        for (int lPlayercount = 0; lPlayercount < 11; lPlayercount ++) {
            // Colour priority: yellow if out, otherwise orange for the current striker or runner,
            // otherwise gray. All four columns of a row use the same rule.
            gui.Label (69, lPlayercount * 82+370, 250, 75, PlayerTeam [lPlayercount].Name, 22, PlayerTeam [lPlayercount].isOut ? myYellowColor : (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (612, lPlayercount * 82+370, 200, 75, PlayerTeam [lPlayercount].batsManType == 0 ? "Right" : "Left", 18, PlayerTeam [lPlayercount].isOut ? myYellowColor : (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (715, lPlayercount * 82+370, 200, 75, "" + PlayerTeam [lPlayercount].BatsmanRuns, 18, PlayerTeam [lPlayercount].isOut ? myYellowColor : (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (815, lPlayercount * 82+370, 200, 75, "" + PlayerTeam [lPlayercount].BallsPlayed, 18, PlayerTeam [lPlayercount].isOut ? myYellowColor : (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));

            // The status column shows outStatus for dismissed players and "Not out" for players
            // who are unavailable but not out. Available players show nothing here.
            if (PlayerTeam [lPlayercount].isOut) {
                gui.Label (390, lPlayercount * 82+370, 175, 75, "" + PlayerTeam [lPlayercount].outStatus, 14, myYellowColor);
            } 
            else if (!PlayerTeam [lPlayercount].isAvailable) {
                gui.Label (403, lPlayercount * 82+370, 175, 75, "Not out", 14, myGrayColor);
            }


            // Only available rows get a tap target. It is an invisible button (empty text,
            // GUIStyle.none), 860 wide, starting 22 above the row text. For row 2 the text is at
            // 2*82+370 = 534 and the button spans 512 to 587.
            if (PlayerTeam [lPlayercount].isAvailable) {
                if (gui.Button (50, lPlayercount * 82+370 - 22, 860, 75, "", GUIStyle.none)) {
                    // Only the striker changes here; RunnerIndex is left as it was.
                    BatsMan_Selected_plate_y = lPlayercount * 82+370;
                    BatsManIndex = lPlayercount;
                }
            }

        }

        // This call must pair with BeginScrollView above, or later GUI calls stay clipped inside
        // the scroll area.
        GUI.EndScrollView ();
    }

    /// <summary>
    /// Read-only counterpart for OpponentTeam. There are no buttons, the loop runs to
    /// OpponentTeam.Count, and it shares scrollPosition_PlayerAfterOut with the player version.
    /// </summary>
    void OpponentListWindowAfterOut (int windowID)
    {
        Rect touchZone = new Rect (-32,63,967,467);
        Rect layoutRect = new Rect (0, 0, 80, 1230);

        scrollPosition_PlayerAfterOut = GUI.BeginScrollView (touchZone, scrollPosition_PlayerAfterOut, layoutRect, false, false);
        gui.DrawTexture (20,0, 919, 261, IMAGE_TYPE.TEX_BATSMAN_SCREEN);
        gui.Label (55, 60, 250, 75, OpponentTeam [BatsManIndex].Name, 30, myOrangeColor);
        gui.Label (111, 116, 600, 75, OpponentTeam [BatsManIndex].batsManType == 0 ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label (111, 164, 600, 75, OpponentTeam [BatsManIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label (111, 211, 600, 75, OpponentTeam [BatsManIndex].BallsPlayed + " Balls", 22, myGrayColor);
        //Runner
        gui.Label (626, 42, 250, 75, OpponentTeam [RunnerIndex].Name, 30, myOrangeColor, TextAnchor.UpperRight);
        gui.Label (210, 92, 600, 75, OpponentTeam [RunnerIndex].batsManType == 0 ? "Right Handed" : "Left Handed", 22, myGrayColor, TextAnchor.UpperRight);
        gui.Label (210, 142, 600, 75, OpponentTeam [RunnerIndex].BatsmanRuns + " Runs", 22, myGrayColor, TextAnchor.UpperRight);
        gui.Label (210, 188, 600, 75, OpponentTeam [RunnerIndex].BallsPlayed + " Balls", 22, myGrayColor, TextAnchor.UpperRight);

        gui.DrawTexture (19,264, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture (620,285, 213, 39, IMAGE_TYPE.TEX_BAT_SPRITE);

        for (int lPlayercount = 0; lPlayercount < OpponentTeam.Count; lPlayercount ++) {
            gui.Label (69, lPlayercount * 82+370, 250, 75, OpponentTeam [lPlayercount].Name, 22, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (612, lPlayercount * 82+370, 200, 75, OpponentTeam [lPlayercount].batsManType == 0 ? "Right" : "Left", 18, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (715, lPlayercount * 82+370, 200, 75, "" + OpponentTeam [lPlayercount].BatsmanRuns, 18, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (815, lPlayercount * 82+370, 200, 75, "" + OpponentTeam [lPlayercount].BallsPlayed, 18, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            // Out and unavailable opponents both show outStatus in gray, and their names keep the
            // normal orange/gray colouring instead of yellow.
            if (OpponentTeam [lPlayercount].isOut) {
                gui.Label (420, lPlayercount * 82+370, 175, 75, "" + OpponentTeam [lPlayercount].outStatus, 14, myGrayColor);
            } else if (!OpponentTeam [lPlayercount].isAvailable) {
                gui.Label (420, lPlayercount * 82+370, 175, 75, "" + OpponentTeam [lPlayercount].outStatus, 14, myGrayColor);
            }

        }

        GUI.EndScrollView ();
    }


    /// <summary>
    /// Draws the choose-batsman screen. The isPlayerBatting preference picks whether the opponent
    /// list or the player's selectable list is shown. Continue moves the game into the in-game
    /// batsman-entering state.
    /// </summary>
    void StartBatsmanSelectScreen ()
    {
        
        // isBackKeyPressed is cleared on every draw of this screen.
        gui.isBackKeyPressed = false;

        gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        // The header shows fixed zero extras, overs and runs, unlike BowlerSelectScreen, which
        // reads live totals.
        gui.Label (609, 41, 400, 100, "EXTRAS : 0", 18, myGrayColor);
        gui.Label (726, 41, 400, 100, "OVERS : 0.0", 18, myGrayColor);
        gui.Label (848, 41, 400, 100, "RUNS : 0", 18, myGrayColor);

        // 0 means the opponent bats: openers are chosen automatically and the list is
        // display-only.
        if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) {
            // On the first draw after selectBatsman is set, the first two opponents become striker
            // and runner. The flag is then cleared, so this block runs once per visit.
            if (selectBatsman) {
                BatsManIndex = 0;
                RunnerIndex = 1;
                BatsmanScript.SharedInstance.setBatsManDetailsObject ();
                // Plate y is the y field plus index*34, so indices 0 and 1 give y and y+34.
                BatsMan_Selected_plate_y = y + BatsManIndex * 34;
                Runner_Selected_plate_y = y + RunnerIndex * 34;
                // Requests GAME_STATE.INGAME through setGameStateAfter with 1.2f. Pressing
                // Continue below switches state directly.
                setGameStateAfter (GAME_STATE.INGAME, 1.2f);
                selectBatsman = false;
            }
            SetScroll_Position ();
            // The opponent list is drawn through gui.Window, with OpponentListWindow as the window
            // body.
            gui.Window (0, 19, 111, 920, 529, new GUI.WindowFunction (OpponentListWindow), "", GUIStyle.none);
            gui.BeginGroup (43, 25, 215, 55.75f, "");
            // The 215×55.75 group clips a 446-high texture holding eight 55.75-high bands.
            // Shifting it up by 55.75*index shows one band; index 3 gives an offset of -167.25.
            gui.DrawTexture (0, -55.75f * opponentTeamIndex, 215, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
            gui.EndGroup ();
            gui.DrawTexture (51, 111, 309, 27, IMAGE_TYPE.TEX_CHOOSE_BATSMAN);
        } else
        {
            // When the player bats, the same 0/1 defaults are set, but no details are pushed and
            // no state change is requested until Continue.
            if (selectBatsman) {
                BatsManIndex =0;
                RunnerIndex =1;
                BatsMan_Selected_plate_y =y + BatsManIndex * 34;
                Runner_Selected_plate_y = y + RunnerIndex * 34;
                selectBatsman = false;
            }
            // The toggle's return value is stored in selectOpener. PlayerListWindow uses it to
            // decide whether a tapped row becomes the striker or the runner.
            selectOpener = gui.ToggleButton (560, 107, 237, 35, IMAGE_TYPE.BTN_SELECT_OPENER, IMAGE_TYPE.BTN_SELECT_RUNNER_UP, selectOpener, transform);
            gui.BeginGroup (19, 111, 920, 529, "");
            // Here the list is drawn inside a plain group by calling PlayerListWindow directly,
            // instead of through gui.Window.
            PlayerListWindow (0);
            gui.EndGroup ();
            gui.BeginGroup (43, 25, 215, 55.75f, "");
            gui.DrawTexture (0, -55.75f * playerTeamIndex, 215, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
            gui.EndGroup ();
            gui.DrawTexture (51, 111, 309, 27, IMAGE_TYPE.TEX_CHOOSE_BATSMAN);

        }
        // Continue leaves the screen in either branch.
        if (gui.Button (747, 80, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null, "")) {
            SetScroll_Position ();
            // Setting selectBatsman again makes the next visit rerun the default opener picks.
            selectBatsman = true;

            // Only the player-batting case pushes batsman details here; the opponent case already
            // did so inside the latch block.
            if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 1) {
                BatsmanScript.SharedInstance.setBatsManDetailsObject ();
            }
            stopAllCoroutine = true;
            // stopAllCoroutine is set before StopAllCoroutines, which stops every coroutine
            // started on this MonoBehaviour.
            StopAllCoroutines ();
            // The in-game sub-state is set to BATSMAN_ENTERING_GROUND before the top-level state
            // switches to INGAME.
            InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.BATSMAN_ENTERING_GROUND);
            GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);



        }

        // touchZone_Player is rebuilt on every draw and is only used for the drag hit test below.
        touchZone_Player = new Rect (0, 0, 920, 529);
        // Manual drag scrolling: only a single touch in the Moved phase inside the zone moves the
        // list. Began, Stationary and Ended do nothing.
        if (Input.touchCount == 1) {
            Touch t = Input.touches [0];
            if (t.phase == TouchPhase.Began) {
            } else if (t.phase == TouchPhase.Stationary) {
            } else if (t.phase == TouchPhase.Moved && gui.Contains_POS(touchZone_Player)) {
                // Time.deltaTime is scaled, so at timeScale 0 the scroll step below would be zero.
                // Time is resumed first.
                if (Time.timeScale == 0.0f)
                    Time.timeScale = 1.0f;

                // Example: a 10-pixel drag at 1/60 s per frame moves the list 10*0.0167*20 ≈ 3.3
                // units.
                scrollPosition_Player.y += t.deltaPosition.y * Time.deltaTime * 20.0f;
            } else if (t.phase == TouchPhase.Ended) {
            }
        }
    }

    /// <summary>
    /// Maps a touch position to a list row index, using the shared scroll offset and the
    /// player-list margins and row size.
    /// </summary>
    int TouchToRowIndex_Player (Vector2 touchPos)
    {

        // Touch y is counted from the bottom of the screen, so subtracting from 640 turns it into
        // a top-down coordinate on a 640-high layout.
        float touchY = 640 - touchPos.y;
        touchY += scrollPosition_Player.y;
        touchY -= windowMargin_Player.y;
        touchY -= listMargin_Player.y;

        // The int cast truncates toward zero. With a corrected y of 300 and a row height of 82,
        // the result is row 3.
        int rowIndex = (int)(touchY / rowSize_Player.y);
        // Only an upper cap is applied, so the result can equal numRows_Player. A touch above the
        // list can give a negative index.
        rowIndex = Mathf.Min (rowIndex, numRows_Player);

        return rowIndex;
    }

    /// <summary>
    /// Draws the player team's cards and full list, and lets taps choose the striker or runner. Its
    /// scroll view is taller (1336) than the after-out version.
    /// </summary>
    void PlayerListWindow (int windowID)
    {
        
        Rect touchZone = new Rect (17, 100, 918, 532);
        Rect layoutRect = new Rect (0, 0, 80, 1336);

        // This shares scrollPosition_Player with OpponentListWindow and with the drag code in
        // StartBatsmanSelectScreen.
        scrollPosition_Player = GUI.BeginScrollView (touchZone, scrollPosition_Player, layoutRect, false, false);
        gui.DrawTexture (20, 0, 919, 261, IMAGE_TYPE.TEX_BATSMAN_SCREEN);
        gui.Label (55, 60, 250, 75, PlayerTeam [BatsManIndex].Name, 30, myOrangeColor);
        gui.Label (111, 116, 600, 75, PlayerTeam [BatsManIndex].batsManType == 0 ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label (111, 164, 600, 75, PlayerTeam [BatsManIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label (111, 211, 600, 75, PlayerTeam [BatsManIndex].BallsPlayed + " Balls", 22, myGrayColor);
        //Runner
        gui.Label (626, 42, 250, 75, PlayerTeam [RunnerIndex].Name, 30, myOrangeColor, TextAnchor.UpperRight);
        gui.Label (210, 92, 600, 75, PlayerTeam [RunnerIndex].batsManType == 0 ? "Right Handed" : "Left Handed", 22, myGrayColor, TextAnchor.UpperRight);
        gui.Label (210, 142, 600, 75, PlayerTeam [RunnerIndex].BatsmanRuns + " Runs", 22, myGrayColor, TextAnchor.UpperRight);
        gui.Label (210, 188, 600, 75, PlayerTeam [RunnerIndex].BallsPlayed + " Balls", 22, myGrayColor, TextAnchor.UpperRight);

        gui.DrawTexture (19, 264, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture (620, 285, 213, 39, IMAGE_TYPE.TEX_BAT_SPRITE);

        for (int lPlayercount = 0; lPlayercount < PlayerTeam.Count; lPlayercount ++) {
            gui.Label (69, lPlayercount * 82+370, 250, 75, PlayerTeam [lPlayercount].Name, 22, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (612, lPlayercount * 82+370, 200, 75, PlayerTeam [lPlayercount].batsManType == 0 ? "Right" : "Left", 18, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (715, lPlayercount * 82+370, 200, 75, "" + PlayerTeam [lPlayercount].BatsmanRuns, 18, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (815, lPlayercount * 82+370, 200, 75, "" + PlayerTeam [lPlayercount].BallsPlayed, 18, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            // With selectOpener set, a tap on an available row other than the runner's makes it
            // the striker. Otherwise, a tap on an available row other than the striker's makes it
            // the runner. This keeps BatsManIndex and RunnerIndex apart. Because of the
            // short-circuit, gui.Button is only created when the earlier conditions hold.
            if (selectOpener && PlayerTeam[lPlayercount].isAvailable && lPlayercount != RunnerIndex
                && gui.Button (50, lPlayercount * 82+370 - 22, 860, 75, "", GUIStyle.none))
            {
                BatsMan_Selected_plate_y = lPlayercount * 82+370;
                BatsManIndex = lPlayercount;
			} else if (PlayerTeam[lPlayercount].isAvailable && BatsManIndex != lPlayercount
                && gui.Button (50, lPlayercount * 82+370 - 22, 860, 75, "", GUIStyle.none))
			{
				// Runner plate y uses the same row formula as the text, index*82+370.
				Runner_Selected_plate_y = lPlayercount * 82+370;
				RunnerIndex = lPlayercount;
			}


        }

        GUI.EndScrollView ();
    }

    /// <summary>
    /// Opponent counterpart of PlayerListWindow. It uses the same layout and selection rules,
    /// driven by OpponentTeam and the shared scrollPosition_Player.
    /// </summary>
    void OpponentListWindow (int windowID)
    {

        Rect touchZone = new Rect (17, 100, 918, 532);
        Rect layoutRect = new Rect (0, 0, 80, 1336);

        scrollPosition_Player = GUI.BeginScrollView (touchZone, scrollPosition_Player, layoutRect, false, false);
        gui.DrawTexture (20, 0, 919, 261, IMAGE_TYPE.TEX_BATSMAN_SCREEN);
        gui.Label (55, 60, 250, 75, OpponentTeam [BatsManIndex].Name, 30, myOrangeColor);
        gui.Label (111, 116, 600, 75, OpponentTeam [BatsManIndex].batsManType == 0 ? "Right Handed" : "Left Handed", 22, myGrayColor);
        gui.Label (111, 164, 600, 75, OpponentTeam [BatsManIndex].BatsmanRuns + " Runs", 22, myGrayColor);
        gui.Label (111, 211, 600, 75, OpponentTeam [BatsManIndex].BallsPlayed + " Balls", 22, myGrayColor);
        //Runner
        gui.Label (626, 42, 250, 75, OpponentTeam [RunnerIndex].Name, 30, myOrangeColor, TextAnchor.UpperRight);
        gui.Label (210, 92, 600, 75, OpponentTeam [RunnerIndex].batsManType == 0 ? "Right Handed" : "Left Handed", 22, myGrayColor, TextAnchor.UpperRight);
        gui.Label (210, 142, 600, 75, OpponentTeam [RunnerIndex].BatsmanRuns + " Runs", 22, myGrayColor, TextAnchor.UpperRight);
        gui.Label (210, 188, 600, 75, OpponentTeam [RunnerIndex].BallsPlayed + " Balls", 22, myGrayColor, TextAnchor.UpperRight);

        gui.DrawTexture (19, 264, 920, 971, IMAGE_TYPE.TEX_PLAYER_LIST);
        gui.DrawTexture (620, 285, 213, 39, IMAGE_TYPE.TEX_BAT_SPRITE);



        for (int lPlayercount = 0; lPlayercount < OpponentTeam.Count; lPlayercount ++) {
            gui.Label (69, lPlayercount * 82+370, 250, 75, OpponentTeam [lPlayercount].Name, 22, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (612, lPlayercount * 82+370, 200, 75, OpponentTeam [lPlayercount].batsManType == 0 ? "Right" : "Left", 18, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (715, lPlayercount * 82+370, 200, 75, "" + OpponentTeam [lPlayercount].BatsmanRuns, 18, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));
            gui.Label (815, lPlayercount * 82+370, 200, 75, "" + OpponentTeam [lPlayercount].BallsPlayed, 18, (BatsManIndex == lPlayercount || RunnerIndex == lPlayercount ? myOrangeColor : myGrayColor));

            // Same striker/runner rules as PlayerListWindow: the selectOpener toggle picks which
            // index a tap changes, and a row already holding the other role is skipped.
            if (selectOpener && OpponentTeam[lPlayercount].isAvailable && lPlayercount != RunnerIndex
                && gui.Button (50, lPlayercount * 82+370 - 22, 860, 75, "", GUIStyle.none))
            {
                BatsMan_Selected_plate_y = lPlayercount * 82+370;

                BatsManIndex = lPlayercount;
            } else if (OpponentTeam[lPlayercount].isAvailable && BatsManIndex != lPlayercount
                && gui.Button (50, lPlayercount * 82+370 - 22, 860, 75, "", GUIStyle.none))
            {
                Runner_Selected_plate_y = lPlayercount * 82+370;
                RunnerIndex = lPlayercount;
            }
		}

        GUI.EndScrollView ();
    }

    /// <summary>
    /// Draws the choose-bowler screen. When the player bowls, a default bowler is preselected and
    /// the list is shown. When the opponent bowls, a random bowler is picked, the match-mode flags
    /// are consumed and start is requested. Continue enters the SHOW_PITCH state.
    /// </summary>
    void BowlerSelectScreen ()
    {
        gui.isBackKeyPressed = false;
        gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        // Live totals come from InGamecontroller when it exists; otherwise zeros are shown.
        if (InGamecontroller.SharedInstance != null) {
            gui.Label (609, 41, 400, 100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 18, myGrayColor);
            // Overs are shown as completed overs, a dot, then good balls. 3 overs and 4 balls read
            // "OVERS : 3.4".
            gui.Label (726, 41, 400, 100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 18, myGrayColor);
            gui.Label (848, 41, 400, 100, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 18, myGrayColor);
        } else {
            gui.Label (609, 41, 400, 100, "EXTRAS : " + 0, 18, myGrayColor);
            gui.Label (726, 41, 400, 100, "OVERS : " + 0 + "." + 0, 18, myGrayColor);
            gui.Label (848, 41, 400, 100, "RUNS : " + 0, 18, myGrayColor); 
        }

        // 0 means the player's team bowls.
        if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) {//// Player
            if (selectBowler) { 
                // playerTotal collects every team member with a bowling type. Player_Available
                // keeps only those also marked isBowlerAvailable.
                System.Collections.ArrayList playerTotal = new System.Collections.ArrayList ();
                if (Player_Available == null) {
                    Player_Available = new System.Collections.ArrayList ();
                }
                for (int i = 0; i < PlayerTeam.Count; i ++) {
                    if (PlayerTeam [i].isBowlerAvailable && PlayerTeam [i].BowlerBowlingType != BOWLER_TYPE.NONE) {
                        Player_Available.Add (PlayerTeam [i]);
                    }
                    if (PlayerTeam [i].BowlerBowlingType != BOWLER_TYPE.NONE) {
                        playerTotal.Add (PlayerTeam [i]);
                    }
                }
              
                // Reads index 0, so at least one available bowler must exist. The first available
                // bowler's position in playerTotal drives the plate position.
                BowlerIndex = playerTotal.IndexOf (Player_Available [0]);
                Bowler_Selected_plate_y = y + BowlerIndex * 35;
                // BowlerIndex switches from a list position to a PlayerId. If bowlers sit at team
                // slots 5,7,8 and slot 7 is first available, the plate is at y+35 and BowlerIndex
                // becomes that player's PlayerId.
                BowlerIndex = ((Player_Details)playerTotal [BowlerIndex]).PlayerId;
                // Player_Available is only scratch space here; it is cleared and nulled so the
                // next latch run rebuilds it.
                Player_Available.Clear ();
                Player_Available = null;
                playerTotal = null;
                selectBowler = false;
            }

            gui.BeginGroup (19, 111, 920, 529, "");
            // PlayerBowlingListWindow is drawn inside a 920×529 group at the same place the
            // batsman list uses.
            PlayerBowlingListWindow (0);
            gui.EndGroup ();
            gui.BeginGroup(43, 25, 215, 55.75f, "");
            gui.DrawTexture (0, -55.75f * playerTeamIndex, 215, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
            gui.EndGroup ();
            gui.DrawTexture (51, 107, 287, 27, IMAGE_TYPE.TEX_CHOOSE_BOWLER);


        } else {

            // The opponent bowls, so the bowler is chosen automatically and the match start is
            // requested here.
            if (selectBowler) {
                System.Collections.ArrayList playerTotal = new System.Collections.ArrayList ();
                if (Player_Available == null) {
                    Player_Available = new System.Collections.ArrayList ();
                }
                for (int i = 0; i < OpponentTeam.Count; i ++) {
                    if (OpponentTeam [i].isBowlerAvailable && OpponentTeam [i].BowlerBowlingType != BOWLER_TYPE.NONE) {
                        Player_Available.Add (OpponentTeam [i]);
                    }
                    if (OpponentTeam [i].BowlerBowlingType != BOWLER_TYPE.NONE) {
                        playerTotal.Add (OpponentTeam [i]);
                    }
                }

                // The int overload of Random.Range excludes its maximum, so any of the Count
                // available bowlers can be picked, but the list must not be empty.
                BowlerIndex = playerTotal.IndexOf (Player_Available [UnityEngine.Random.Range (0, Player_Available.Count)]);
                Bowler_Selected_plate_y = y + BowlerIndex * 35;

                BowlerIndex = ((Player_Details)playerTotal [BowlerIndex]).PlayerId;

                // Unity's object truthiness check skips the call when no BowlerScript instance
                // exists.
                if (BowlerScript.SharedInstance) {
                    BowlerScript.SharedInstance.SetBowlerDetailsObject ();
                }

                Player_Available.Clear ();
                Player_Available = null;
                playerTotal = null;

				// Requests GAME_STATE.INGAME through setGameStateAfter with 4f.
				setGameStateAfter (GAME_STATE.INGAME, 4f);

					// Only one mode is handled, in priority order: champions cup, play-and-earn,
					// quick challenge, quick match. Its flag is cleared, and for three of them a
					// start flag is set and MATCH_START is logged.
					if(isChampionsCup == true){
						isChampionsCupStart = true;
						isChampionsCup = false;
						// The champions cup event logs the tournament team indices rather than
						// playerTeamIndex and opponentTeamIndex.
						AnalyticsCheck.Instance.LogEvent ("MATCH_START", "CHAMPIONS_CUP", TournamentplayerTeamIndex.ToString(), TournamentOppenentTeamIndex.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty);
					}
					else if(isplaynearn == true){
						
						// Play-and-earn only clears its flag, with no start flag or event.
						isplaynearn = false;
					}
					else if(isQuickChallnege == true){
						isQuickChallnegeStart = true;
						isQuickChallnege = false;
						AnalyticsCheck.Instance.LogEvent ("MATCH_START", "QUICK_CHALLENGE", playerTeamIndex.ToString(), opponentTeamIndex.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty);
					}
					else if(isQuickMatch == true){
						isQuickmatchStart =true;
						isQuickMatch = false;
						AnalyticsCheck.Instance.LogEvent ("MATCH_START", "QUICK_MATCH", playerTeamIndex.ToString(), opponentTeamIndex.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty);
					}

                selectBowler = false;
                // In IPL or weekly tournament play, the screen is skipped at once. selectBowler is
                // set again and the state changes immediately instead of waiting.
                if (isPlayingIPL || isPlayingWeekly_Tournament) {
                    SetScroll_Position ();
                    if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) {
                        if (BowlerScript.SharedInstance) {
                            BowlerScript.SharedInstance.SetBowlerDetailsObject ();
                        }
                    }
					
                    selectBowler = true;
                    stopAllCoroutine = true;
                    StopAllCoroutines ();
                    GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
                }
            }

            gui.BeginGroup (19, 111, 920, 529, "");
            OpponentBowlingListWindow (0);
            gui.EndGroup ();

			gui.BeginGroup (43, 25, 215, 55.75f, "");
			gui.DrawTexture (0, -55.75f * opponentTeamIndex, 215, 446, IMAGE_TYPE.TEX_COUNTRY_NAME_CENTER_171x112);
			gui.EndGroup ();
            gui.DrawTexture (51, 107, 287, 27, IMAGE_TYPE.TEX_CHOOSE_BOWLER);

            // In the opponent-bowling branch, SetScroll_Position runs on every draw.
            SetScroll_Position ();

        }

        // Continue starts play from either branch.
        if (gui.Button (747, 80, 211, 68, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null, "")) {
            SetScroll_Position ();

            // AdmobAdapter.DestroyMainMenu is called before the state change.
            AdmobAdapter.Instance.DestroyMainMenu ();

            if (PlayerPrefs.GetInt (DataPrefix + "isPlayerBatting") == 0) {
                // Only the player-bowling case pushes bowler details here; the opponent case did
                // so during its latch block.
                BowlerScript.SharedInstance.SetBowlerDetailsObject ();
            }
            // Setting selectBowler again makes the next visit rerun the default bowler pick.
            selectBowler = true;
            stopAllCoroutine = true;
            StopAllCoroutines ();
            GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
            InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.SHOW_PITCH);
        }

        // Same drag scrolling as the batsman screen, applied to scrollPosition_PlayerBowling with
        // its own touch zone.
        touchZone_PlayerBowling = new Rect (0, 0, 920, 529);
        if (Input.touchCount == 1) {
            Touch t = Input.touches [0];
            if (t.phase == TouchPhase.Began) {
            } else if (t.phase == TouchPhase.Stationary) {
            } else if (t.phase == TouchPhase.Moved && gui.Contains_POS(touchZone_PlayerBowling)) {
                if (Time.timeScale == 0.0f)
                    Time.timeScale = 1.0f;

                // Drag distance is scaled by deltaTime*20, as on the batsman screen.
                scrollPosition_PlayerBowling.y += t.deltaPosition.y * Time.deltaTime * 20.0f;
            } else if (t.phase == TouchPhase.Ended) {
            }
        }
    }

    /// <summary>
    /// Bowling-list version of TouchToRowIndex_Player, using the bowling scroll offset, margins,
    /// row size and row count.
    /// </summary>
    int TouchToRowIndex_PlayerBowling (Vector2 touchPos)
    {

        float touchY = 640 - touchPos.y;
        touchY += scrollPosition_PlayerBowling.y;
        touchY -= windowMargin_PlayerBowling.y;
        touchY -= listMargin_PlayerBowling.y;

        int rowIndex = (int)(touchY / rowSize_PlayerBowling.y);
        // As in the player version, only the upper bound is capped, so the index can equal
        // numRows_PlayerBowling or go negative.
        rowIndex = Mathf.Min (rowIndex, numRows_PlayerBowling);

        return rowIndex;
    }
}
