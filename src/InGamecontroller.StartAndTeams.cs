/*
 * Sets up the in-game scene when it starts, either resuming a saved match or preparing a new one,
 * and supplies the helpers that load fielders and animation clips and apply team textures. Start
 * picks a key prefix for the game mode, awaits LoadStadium and sets the skybox, then reads match
 * state from PlayerPrefs into this controller's fields. It copies the resulting flags and run
 * totals into GameManager.SharedInstance and hands control to setCurrentInGameStateTo. The
 * fielding lookups in Start run only after the stadium load has been awaited. The texture methods
 * call Init first so that isPlayerBatting decides which side the fielders and runner wear.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class InGamecontroller : MonoBehaviour {

    /// <summary>
    /// Runs as a Unity coroutine, so each yield on LoadStadium pauses the setup until that stadium
    /// coroutine finishes, and everything after it sees the loaded scene.
    /// </summary>
    private IEnumerator Start () {
        previousAdsoverno = 0;
        _instance = null;

        // DataPrefix is the per-mode key prefix shared by the rest of the class; most save keys
        // below are built as prefix plus a field name.
        DataPrefix = PlayerPrefs.GetString("DataPrefix");

        string prefix = string.Empty;

        // Clips are loaded before any branch, so both the resume path and the new-match path have
        // them.
        loadBatsManClips();

        // Only non-fun modes read sub-challenge targets. The league number from 1 to 5 selects
        // which text asset is loaded.
        if (!GameManager.SharedInstance.isFunMode)
        {
            switch (GameManager.SharedInstance.LeagueSelectedNo)
            {
                case 1:
                    subChallenges_one_Target = Resources.Load("SubChallenges_1") as TextAsset;
                    break;
                case 2:
                    subChallenges_one_Target = Resources.Load("SubChallenges_2") as TextAsset;
                    break;
                case 3:
                    subChallenges_one_Target = Resources.Load("SubChallenges_3") as TextAsset;
                    break;
                case 4:
                    subChallenges_one_Target = Resources.Load("SubChallenges_4") as TextAsset;
                    break;
                case 5:
                    subChallenges_one_Target = Resources.Load("SubChallenges_5") as TextAsset;
                    break;


            }
            Mydata = subChallenges_one_Target.text;
            
            // The asset text is split on '/', so a text of "a/b/c" gives three target entries.
            SC_one_Target = Mydata.Split('/');
        }


        // The mode flags are tested in order IPL, weekly tournament, tournament, fun, other, so
        // only the first true flag has any effect here. GroupNormal is 0 for IPL and weekly and 1
        // for the rest, and resetGameStartVariables later reads it to choose which batsman-out key
        // to clear.
        if (GameManager.SharedInstance.isPlayingIPL)
        {
            PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup", 1);
            PlayerPrefs.SetInt("GroupNormal", 0);


        }

        else if (GameManager.SharedInstance.isPlayingWeekly_Tournament)
        {

            PlayerPrefs.SetInt("WisShowGameSaveDataPopup", 1);

            PlayerPrefs.SetInt("GroupNormal", 0);
        }


        else if (GameManager.SharedInstance.isPlayingTournament)
        {
            PlayerPrefs.SetInt("TisShowGameSaveDataPopup", 1);
            PlayerPrefs.SetInt("isPlayingTournamentSET", 1);
            PlayerPrefs.SetInt("GroupNormal", 1);
        }
        else if (GameManager.SharedInstance.isFunMode)
        {
            PlayerPrefs.SetInt("HisShowGameSaveDataPopup", 1);
            PlayerPrefs.SetInt("isFunModeSET", 1);
            PlayerPrefs.SetInt("GroupNormal", 1);
        }
        else
        {
            PlayerPrefs.SetInt("QisShowGameSaveDataPopup", 1);
            PlayerPrefs.SetInt("GroupNormal", 1);
        }




        // IngameFlag means a saved match is being resumed; its else branch starts a new match.
        if (GameManager.SharedInstance.IngameFlag)
        {
            if (GameManager.SharedInstance.isPlayingIPL)
            {
                // IPL keeps its save under DataPrefix, and the sequence list is cleared here as
                // well as further down.
                prefix = DataPrefix;
                PlayerPrefs.SetInt("IPLisPlaying_IPLSET", 1);
                PlayerPrefs.SetInt("IPLisShowGameSaveDataPopup", 1);
                GameManager.SharedInstance.isLoading = false;

                WicketSequenceList.Clear();
            }

            else if (GameManager.SharedInstance.isPlayingWeekly_Tournament)
            {

                // The weekly tournament stores its save under a fixed "W" prefix, not DataPrefix.
                // Its stadium is loaded here, and the shared load below skips this mode.
                prefix = "W";

                yield return StartCoroutine(LoadStadium(GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt(prefix + "GroundIndexSET")].ToString()));
                RenderSettings.skybox = Resources.Load("SkyBox/StarryNight Skybox") as Material;

                PlayerPrefs.SetInt("WisPlayingWeekly_TournamentSET", 1);
                PlayerPrefs.SetInt("WisShowGameSaveDataPopup", 1);
                GameManager.SharedInstance.isLoading = false;

                WicketSequenceList.Clear();
            }

            else
            {
                // Every mode other than IPL and weekly also reads its save under DataPrefix.
                prefix = DataPrefix;

            }




            if (GameManager.SharedInstance.isFunMode)
            {
                PlayerPrefs.SetInt("isFunModeSET", 1);
            }


            // Fun and IPL modes read the ground from the DataPrefix key without the SET
            // suffix. Other modes use the saved "GroundIndexSET" under prefix.
            if (GameManager.SharedInstance.isPlayingWeekly_Tournament)
            {
                // Stadium and skybox were already set from the weekly save above.
            }
            else if (GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isPlayingIPL)
            {
                yield return StartCoroutine(LoadStadium(GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt(DataPrefix + "GroundIndex")].ToString()));
                RenderSettings.skybox = Resources.Load("SkyBox/StarryNight Skybox") as Material;
            }

            else
            {
                yield return StartCoroutine(LoadStadium(GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt(prefix + "GroundIndexSET")].ToString()));

                // Ground index 0 gets the sunny skybox and any other ground gets the starry one;
                // the fun, IPL and weekly branches always use the starry one.
                if (PlayerPrefs.GetInt(prefix + "GroundIndexSET") == 0)
                {
                    RenderSettings.skybox = Resources.Load("SkyBox/Sunny3 Skybox") as Material;
                }
                else
                {
                    RenderSettings.skybox = Resources.Load("SkyBox/StarryNight Skybox") as Material;
                }
            }




            // When any of the three mode flags was saved under the prefix, the saved-game values
            // are taken and isPlayerBatting is copied to the DataPrefix key. Otherwise the current
            // DataPrefix settings are used.
            if (PlayerPrefs.GetInt(prefix + "isBowlingOnlySET") != 0 ||
                PlayerPrefs.GetInt(prefix + "isBattingOnlySET") != 0 ||
                PlayerPrefs.GetInt(prefix + "isBattingBowlingSET") != 0)
            {
                isBowlingOnly = PlayerPrefs.GetInt(prefix + "isBowlingOnlySET") == 0 ? false : true;
                isBattingOnly = PlayerPrefs.GetInt(prefix + "isBattingOnlySET") == 0 ? false : true;
                isBattingBowling = PlayerPrefs.GetInt(prefix + "isBattingBowlingSET") == 0 ? false : true;
                isPlayerBatting = PlayerPrefs.GetInt(prefix + "isPlayerBattingSET") == 0 ? false : true;

                PlayerPrefs.SetInt(DataPrefix + "isPlayerBatting", isPlayerBatting == true ? 1 : 0);
            }
            else
            {
                isBowlingOnly = PlayerPrefs.GetInt(DataPrefix + "isBowlingOnly") == 0 ? false : true;
                isBattingOnly = PlayerPrefs.GetInt(DataPrefix + "isBattingOnly") == 0 ? false : true;
                isBattingBowling = PlayerPrefs.GetInt(DataPrefix + "isBattingBowling") == 0 ? false : true;
                isPlayerBatting = PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0 ? false : true;
            }






            // Counters are restored from prefix plus the SET-suffixed key. PlayerPrefs.GetInt
            // returns 0 for a key that was never saved, so a missing save yields a fresh zero
            // count.
            TotalOversToPlay = PlayerPrefs.GetInt(prefix + "TotalOversToPlaySET");
            TotalWicketCount = PlayerPrefs.GetInt(prefix + "TotalWicketCountSET");
            NoOfOversDone = PlayerPrefs.GetInt(prefix + "NoOfOversDoneSET");
            TotalGameExtras = PlayerPrefs.GetInt(prefix + "TotalGameExtrasSET");
            WicketCount = PlayerPrefs.GetInt(prefix + "WicketCountSET");
            RunRate = PlayerPrefs.GetFloat(prefix + "RunRateSET");
            NoOfBallsThrown = PlayerPrefs.GetInt(prefix + "NoOfBallsThrownSET");
            goodBallCnt = PlayerPrefs.GetInt(prefix + "goodBallCnt");
            OverExtras = PlayerPrefs.GetInt(prefix + "OverExtrasSET");

            inningChange = PlayerPrefs.GetInt(prefix + "inningChange") == 0 ? false : true;
            MatchEnd = PlayerPrefs.GetInt(prefix + "MatchEnd") == 0 ? false : true;

            runsRequireToWin = PlayerPrefs.GetInt(prefix + "runsRequireToWin");
            ballsRemaining = PlayerPrefs.GetInt(prefix + "ballsRemaining");

            // In a tournament the team indices already held by GameManager are kept and not
            // overwritten from the save.
            if (!GameManager.SharedInstance.isPlayingTournament)
            {
                GameManager.SharedInstance.playerTeamIndex = PlayerPrefs.GetInt(prefix + "playerTeamIndexSET");
                GameManager.SharedInstance.opponentTeamIndex = PlayerPrefs.GetInt(prefix + "opponentTeamIndexSET");
            }

            GameManager.SharedInstance.BatsManIndex = PlayerPrefs.GetInt(prefix + "BatsmanIndexSET");
            GameManager.SharedInstance.RunnerIndex = PlayerPrefs.GetInt(prefix + "RunnerIndexSET");
            GameManager.SharedInstance.BowlerIndex = PlayerPrefs.GetInt(prefix + "BowlerIndexSET");
            // For fun mode this value is read again later from DataPrefix, and that later read
            // wins.
            BatsmanScript.SharedInstance.isBatsManOut = PlayerPrefs.GetInt(prefix + "isBatsManOutSET") == 0 ? false : true;
            GameManager.SharedInstance.SetGameLevel();

            // A saved positive target is reused. Otherwise a target is generated once and written
            // back under both keys, so resuming again finds it and does not roll a new one.
            if (PlayerPrefs.GetInt(prefix + "TargetRunsSET") > 0)
            {
                TargetRuns = PlayerPrefs.GetInt(prefix + "TargetRunsSET");
            }
            else
            {
                GameManager.SharedInstance.SetGameLevel();

                // Total_level is bucketed into a difficulty: up to 5 gives 0, up to 10 gives 1, up
                // to 15 gives 2. Above 15 no branch matches, and the DifficultyIndex stored
                // earlier stays.
                if (PlayerPrefs.GetInt("Total_level") <= 5)
                {
                    PlayerPrefs.SetInt("DifficultyIndex", 0);
                }
                else if (PlayerPrefs.GetInt("Total_level") <= 10)
                {
                    PlayerPrefs.SetInt("DifficultyIndex", 1);
                }
                else if (PlayerPrefs.GetInt("Total_level") <= 15)
                {
                    PlayerPrefs.SetInt("DifficultyIndex", 2);
                }

                // TG holds a minimum and maximum run rate per difficulty, paired as indices 2d and
                // 2d+1, so only difficulties 0 to 2 have a pair.
                float[] TG = { 7.4F, 8.5F, 8.8F, 10.0F, 12.0F, 18.0F };


                float minRuncountToWinBatting = TG[(PlayerPrefs.GetInt("DifficultyIndex") * 2)];
                // Difficulty 1, for example, reads TG[2] = 8.8 and TG[3] + 1 = 11.0 as the rate
                // range.
                float maxRuncountToWinBatting = TG[(PlayerPrefs.GetInt("DifficultyIndex") * 2) + 1] + 1.0f;

                if (GameManager.SharedInstance.isPlayingIPL)
                {
                    // IPL scales the random rate by the fixed factor 3000 rather than by an over
                    // count.
                    TargetRuns = (int)(UnityEngine.Random.Range(minRuncountToWinBatting, maxRuncountToWinBatting) * 3000);
                }
                else
                {
                    // Other modes scale the rate by the overs saved under DataPrefix without the
                    // SET suffix. With difficulty 1 and 5 overs the target falls between 44 and
                    // 55, truncated to an int.
                    TargetRuns = (int)(UnityEngine.Random.Range(minRuncountToWinBatting, maxRuncountToWinBatting) * PlayerPrefs.GetInt(DataPrefix + "TotalOversToPlay"));
                }

                PlayerPrefs.SetInt(prefix + "TargetRuns", TargetRuns);
                PlayerPrefs.SetInt(prefix + "TargetRunsSET", TargetRuns);
            }

            CurrentMatchRuns = PlayerPrefs.GetInt(prefix + "CurrentMatchRunsSET");

            // GameObject.Find only sees objects in the loaded scene, so these lookups come after
            // the stadium load has been awaited.
            loadFieldingPositions();
            loadFielderScripts();

            if (GameManager.SharedInstance.isPlayingTournament)
            {
                TournamentWicketCount = PlayerPrefs.GetInt(prefix + "TournamentWicketCountSET");
            }





            GameManager.SharedInstance.isLoading = false;


            if (!GameManager.SharedInstance.isFunMode)
            {
                GameManager.SharedInstance.showstartfunmodeinfo = false;
            }

            // The ball-by-ball sequence lists start empty on resume; they are not restored from
            // the save.
            WicketSequenceList.Clear();
            FourSequenceList.Clear();
            SixSequenceList.Clear();
            RunsSequenceList.Clear();

            // isMatchDraw and isPlayerTeamWin are not read from the save, so the values these
            // fields currently hold are what GameManager receives.
            GameManager.SharedInstance.isMatchDraw = isMatchDraw;
            GameManager.SharedInstance.isPlayerTeamWin = isPlayerTeamWin;
            GameManager.SharedInstance.isPlayerBatting = isPlayerBatting;
            GameManager.SharedInstance.isBattingOnly = isBattingOnly;
            GameManager.SharedInstance.isBowlingOnly = isBowlingOnly;
            GameManager.SharedInstance.isBattingBowling = isBattingBowling;



            GameManager.SharedInstance.CurrentMatchRuns = CurrentMatchRuns;
            GameManager.SharedInstance.TargetRuns = TargetRuns;

            if (GameManager.SharedInstance.isFunMode)
            {
                // Fun mode always forces the back view and button controls, whatever the stored
                // camera and control settings.
                GameManager.SharedInstance.isBackview = true;
                GameManager.SharedInstance.isButtonMode = true;
                GameManager.SharedInstance.isJoyStickMode = false;

                // These fun-mode counters use keys with no prefix, so every fun save shares them.
                no_FunBallsPlayed = PlayerPrefs.GetInt("no_FunBallsPlayedSET");
                BatsmanScript.SharedInstance.isBatsManOut = PlayerPrefs.GetInt(DataPrefix + "isBatsManOutSET") == 0 ? false : true;
                no_oldFunBallPlayed = PlayerPrefs.GetInt("no_oldFunBallPlayedSET");
                no_oldMatchRuns = PlayerPrefs.GetInt("no_oldMatchRunsSET");
            }
            else
            {


                // Any nonzero cameraCount selects the back view.
                GameManager.SharedInstance.isBackview = GameManager.SharedInstance.cameraCount == 0 ? false : true;

                // controlCount 0 turns off both buttons and joystick, 1 selects buttons and 2
                // selects the joystick. Any other value leaves both flags as they were.
                switch (GameManager.SharedInstance.controlCount)
                {
                    case 0:
                        GameManager.SharedInstance.isButtonMode = false;
                        GameManager.SharedInstance.isJoyStickMode = false;
                        break;
                    case 1:
                        GameManager.SharedInstance.isButtonMode = true;
                        GameManager.SharedInstance.isJoyStickMode = false;
                        break;
                    case 2:
                        GameManager.SharedInstance.isButtonMode = false;
                        GameManager.SharedInstance.isJoyStickMode = true;
                        break;
                }
            }

            BallsTypeList.Clear();

            // The count is read again on every loop test. Each entry's key is the literal text
            // "BallsTypeList.ToString()" followed by the index, so with prefix "W" entry 2 is read
            // from "WBallsTypeList.ToString()2". The stored int is cast back to BALL_TYPE.
            for (int i = 0; i < PlayerPrefs.GetInt(prefix + "BallsTypeList.Count"); i++)
            {
                BallsTypeList.Add((BALL_TYPE)PlayerPrefs.GetInt(prefix + "BallsTypeList.ToString()" + i));
            }

            //SETTING Current Game State
            if (GameManager.SharedInstance.isPlayingIPL)
            {
                // A resumed IPL match enters the same saved-data state as the weekly tournament.
                setCurrentInGameStateTo(INGAME_STATES.SAVEDATA_WEEKELY_TOURNAMENT);
            }
            else if (GameManager.SharedInstance.isPlayingWeekly_Tournament)
            {
                setCurrentInGameStateTo(INGAME_STATES.SAVEDATA_WEEKELY_TOURNAMENT);

            }
            else
            {
                // Fun mode resumes into its set-up state. Every other mode resumes into the plain
                // saved-data state.
                setCurrentInGameStateTo(GameManager.SharedInstance.isFunMode ? INGAME_STATES.SET_FUNMODE : INGAME_STATES.SAVEDATA);
            }
        }
        else
        {
            // A new match takes its mode flags from the DataPrefix settings; isPlayerBatting is
            // not read here.
            isBowlingOnly = PlayerPrefs.GetInt(DataPrefix + "isBowlingOnly") == 0 ? false : true;
            isBattingOnly = PlayerPrefs.GetInt(DataPrefix + "isBattingOnly") == 0 ? false : true;
            isBattingBowling = PlayerPrefs.GetInt(DataPrefix + "isBattingBowling") == 0 ? false : true;

            // The coins-added counter under DataPrefix is zeroed at the start of each new match.
            PlayerPrefs.SetInt(DataPrefix + "CoinsAdded", 0);

            isDisplayHud = false;

            yield return StartCoroutine(LoadStadium(GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt(DataPrefix + "GroundIndex")].ToString()));
            NoOfBallsThrown = 0;

            loadFieldingPositions();
            loadFielderScripts();

            // A stored 0 means the tutorial has not been dismissed, so 0 maps to showing it.
            showBowlingTutorial = PlayerPrefs.GetInt("showBowlingTutorial") == 0 ? true : false;
            showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial") == 0 ? true : false;
            showFunModeTutorial = PlayerPrefs.GetInt("showFunModeTutorial") == 0 ? true : false;

            if (PlayerPrefs.GetInt(DataPrefix + "GroundIndex") == 0)
            {
                RenderSettings.skybox = Resources.Load("SkyBox/Sunny3 Skybox") as Material;
            }
            else
            {
                RenderSettings.skybox = Resources.Load("SkyBox/StarryNight Skybox") as Material;
            }



            if (GameManager.SharedInstance.isPlayingTournament)
            {
                // A new match reads the wicket counts from keys without any prefix.
                TournamentWicketCount = PlayerPrefs.GetInt("TournamentWicketCount");
            }

            TotalWicketCount = PlayerPrefs.GetInt("TotalWicketCount");

            GameManager.SharedInstance.isLoading = false;
            // The reset runs after the counts above are read. It zeroes the per-match counters and
            // the target and pushes the flags to GameManager, but TotalWicketCount and
            // TournamentWicketCount stay as read.
            resetGameStartVariables();

            MatchEnd = false;
            // The tutorial flags are read again after the reset with the same keys, so they hold
            // the same values.
            showBowlingTutorial = PlayerPrefs.GetInt("showBowlingTutorial") == 0 ? true : false;
            showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial") == 0 ? true : false;
            showFunModeTutorial = PlayerPrefs.GetInt("showFunModeTutorial") == 0 ? true : false;

            if (!GameManager.SharedInstance.isFunMode)
            {
                GameManager.SharedInstance.showstartfunmodeinfo = false;
            }

            //SETTING Current Game State
            if (GameManager.SharedInstance.isPlayingIPL)
            {
                // Starting a fresh IPL match records a login flag for the day before entering the
                // IPL set-up state.
                PlayerPrefs.SetInt("isTodayMatchLogin", 1);
                setCurrentInGameStateTo(INGAME_STATES.SET_IPL);
            }
            else if (GameManager.SharedInstance.isPlayingWeekly_Tournament)
            {
                setCurrentInGameStateTo(INGAME_STATES.SET_WEEKELY_TOURNAMENT);

            }
            else
            {
                // Fun mode goes to its own set-up state. Tournament and the other modes share the
                // plain SET state.
                setCurrentInGameStateTo(GameManager.SharedInstance.isFunMode ? INGAME_STATES.SET_FUNMODE : INGAME_STATES.SET);
            }





        }

        // Waits one more frame before the coroutine ends.
        yield return null;

    } //start end

    /// <summary>
    /// Puts a new match back to its starting state. Bowler and batsman objects are dropped,
    /// counters, achievement trackers and sequence lists are zeroed, and the current mode flags,
    /// runs and target are pushed to GameManager. Start calls it only on the new-match path, after
    /// the mode flags have been read.
    /// </summary>
    public void resetGameStartVariables()
    {
        BowlerScript.SharedInstance.BowlerObject = null;
        BatsmanScript.SharedInstance.BatsmanObject = null;
        BatsmanScript.SharedInstance.RunnerObject = null;
        BatsmanScript.SharedInstance.isBatsManOut = false;

        // Groups with GroupNormal 1, and the IPL or QC prefixes, clear the flag under DataPrefix.
        // Any other group clears the fixed weekly key, which is "W" plus the same name that the
        // resume path reads under prefix "W".
        if (PlayerPrefs.GetInt("GroupNormal") == 1 || DataPrefix.Equals("IPL") || DataPrefix.Equals("QC"))
        {
            PlayerPrefs.SetInt(DataPrefix + "isBatsManOutSET", 0);

        }
        else
        {
            PlayerPrefs.SetInt("WisBatsManOutSET", 0);
        }




        NoOfOversDone = 0;
        TotalGameExtras = 0;
        WicketCount = 0;
        RunRate = 0.0f;
        NoOfBallsThrown = 0;
        goodBallCnt = 0;
        OverExtras = 0;

        // These flags start true at every new match, so the checks they guard are live again.
        Check_RAISE_TO_BAT = true;
        Check_QUICK_HITTER = true;
        Check_RUN_MACHINE = true;
        Check_MASTER_BLASTER = true;

        THE_DESOLATOR_overWicketCount = 0;

        THE_WRECKING_BALL_overWicketCount = 0;

        sixHitCount_POWER_HITTER = 0;
        sixHitCount_ThunderBlade = 0;

        fourHitCount_serialHitter = 0;
        fourHitCount_BoundaryBlaster = 0;

        HatrickCount = 0;

        FourHatrickCount = 0;
        SixHatrickCount = 0;
        Temp4sHattrik = 0;
        Temp6sHattrik = 0;

        // Zeroing TargetRuns here makes the value pushed to GameManager below 0 until a target is
        // set later.
        TargetRuns = 0;

        CurrentMatchRuns = 0;

        BallsTypeList.Clear();
        WicketSequenceList.Clear();

        SixSequenceList.Clear();
        FourSequenceList.Clear();
        RunsSequenceList.Clear();


        GameManager.SharedInstance.isMatchDraw = isMatchDraw;
        GameManager.SharedInstance.isPlayerTeamWin = isPlayerTeamWin;
        // isPlayerBatting is not reset here, so GameManager receives whatever value the field
        // already holds.
        GameManager.SharedInstance.isPlayerBatting = isPlayerBatting;
        GameManager.SharedInstance.isBattingOnly = isBattingOnly;
        GameManager.SharedInstance.isBowlingOnly = isBowlingOnly;
        GameManager.SharedInstance.isBattingBowling = isBattingBowling;



        GameManager.SharedInstance.CurrentMatchRuns = CurrentMatchRuns;
        GameManager.SharedInstance.TargetRuns = TargetRuns;

        // A reset match shows the player-select screen before play begins.
        showPlayerSelectScreenAtStart = true;

        isStartPlayingFunMode = false;
        no_FunBallsPlayed = 0;

        if (GameManager.SharedInstance.isFunMode)
        {
            GameManager.SharedInstance.isBackview = true;
            GameManager.SharedInstance.isButtonMode = true;
            GameManager.SharedInstance.isJoyStickMode = false;


            // Fun mode keeps its old ball and run totals from unprefixed saved keys even after the
            // reset.
            no_oldFunBallPlayed = PlayerPrefs.GetInt("no_oldFunBallPlayedSET");
            no_oldMatchRuns = PlayerPrefs.GetInt("no_oldMatchRunsSET");
        }
        else
        {

            // Camera and control settings are mapped the same way as on the resume path in Start.
            GameManager.SharedInstance.isBackview = GameManager.SharedInstance.cameraCount == 0 ? false : true;

            switch (GameManager.SharedInstance.controlCount)
            {
                case 0:
                    GameManager.SharedInstance.isButtonMode = false;
                    GameManager.SharedInstance.isJoyStickMode = false;
                    break;
                case 1:
                    GameManager.SharedInstance.isButtonMode = true;
                    GameManager.SharedInstance.isJoyStickMode = false;
                    break;
                case 2:
                    GameManager.SharedInstance.isButtonMode = false;
                    GameManager.SharedInstance.isJoyStickMode = true;
                    break;
            }
        }

    }

    /// <summary>
    /// Fills 54 slots, casting each index to BATSMAN_STATES to build the resource name. Index i
    /// loads "AnimationClips/" plus that state's name, and Resources.Load gives null when no asset
    /// has that name.
    /// </summary>
    private void  loadBatsManClips(){
			BatsmanAnimationClips = new AnimationClip[54];
		for(int i = 0; i<BatsmanAnimationClips.Length;i++){
			BatsmanAnimationClips[i] = Resources.Load("AnimationClips/"+ (BATSMAN_STATES)i) as AnimationClip;
		}
	}

    /// <summary>
    /// Expects 20 scene objects named "Fielding - Type1" to "Fielding - Type20", stored at index 0
    /// to 19. A missing object makes Find return null, and reading its transform then throws.
    /// </summary>
    private void loadFieldingPositions() {
        FieldingPositions = new Transform[20];
        for (int i = 0; i < FieldingPositions.Length; i++) {
            FieldingPositions[i] = GameObject.Find("Fielding - Type" + (i + 1)).transform;
        }
    }

    /// <summary>
    /// Sizes Fielders to the number of objects tagged Fielder_Body at call time and takes each
    /// one's Fielder component. FieldingIndex is reset to 0 for the new list.
    /// </summary>
    private void loadFielderScripts() {
        GameObject[] BodyList = GameObject.FindGameObjectsWithTag("Fielder_Body");
        FieldingIndex = 0;
        Fielders = new Fielder[BodyList.Length];
        for (int i = 0; i < BodyList.Length; i++) {
            Fielders[i] = BodyList[i].transform.GetComponent<Fielder>();
        }
        // Dropping the local array reference leaves Fielders as the only holder of the found
        // components.
        BodyList = null;
    }

    /// <summary>
    /// Weekly and IPL matches always put the player in to bat, in a batting-only match. Other modes
    /// read the batting side and over count from DataPrefix settings.
    /// </summary>
    private void Init() {

        if (GameManager.SharedInstance.isPlayingWeekly_Tournament || GameManager.SharedInstance.isPlayingIPL)
        {
            isPlayerBatting = true;
            isBattingOnly = true;
        }
        else
        {
            isPlayerBatting = PlayerPrefs.GetInt(DataPrefix + "isPlayerBatting") == 0 ? false : true;
            TotalOversToPlay = PlayerPrefs.GetInt(DataPrefix + "TotalOversToPlay");
        }
    }
    /// <summary>
    /// Loads team and props textures by the team names at playerTeamIndex and opponentTeamIndex, so
    /// both indices must be set before this runs.
    /// </summary>
    private void setTeamTextures() {
        Init();
        playerMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Team/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]) as Texture2D;
        playerPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Props/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]) as Texture2D;

        // Helmets reuse the props texture of their own team.
        PlayerhelmetPropsMaterial.mainTexture = playerPropsMaterial.mainTexture;


        opponentMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Team/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex]) as Texture2D;
        opponentPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Props/" + GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex]) as Texture2D;

        OpponenthelmatePropsmaterial.mainTexture = opponentPropsMaterial.mainTexture;


        // Fielders wear the fielding side. If the player is batting they get the opponent's
        // texture, otherwise the player's.
        fielderMaterial.mainTexture = isPlayerBatting == true ? opponentMaterial.mainTexture : playerMaterial.mainTexture;
        FielderPropsMaterial.mainTexture = isPlayerBatting == true ? opponentPropsMaterial.mainTexture : playerPropsMaterial.mainTexture;

        // The runner always wears the batting side, the opposite of the fielders.
        RunnerMaterial.mainTexture = isPlayerBatting == true ? playerMaterial.mainTexture : opponentMaterial.mainTexture;
        RunnerPropsMaterial.mainTexture = isPlayerBatting == true ? playerPropsMaterial.mainTexture : opponentPropsMaterial.mainTexture;

        RunnerHelmateMaterial.mainTexture = RunnerPropsMaterial.mainTexture;
        // The keeper's helmet follows the fielders' props, since the keeper belongs to the
        // fielding side.
        WicketkeeperHelmateMaterial.mainTexture = FielderPropsMaterial.mainTexture;
    }

    /// <summary>
    /// Fun mode uses two fixed player textures and one shared props texture for both sides.
    /// </summary>
    private void setFunTeamTextures() {
        Init();
        playerMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/FunTex/fun_Player1") as Texture2D;
        playerPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/FunTex/fun_Props") as Texture2D;

        opponentMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/FunTex/fun_Player2") as Texture2D;
        opponentPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/FunTex/fun_Props") as Texture2D;

        // Fielder and runner textures follow the same batting-side rule as in setTeamTextures.
        fielderMaterial.mainTexture = isPlayerBatting == true ? opponentMaterial.mainTexture : playerMaterial.mainTexture;
        FielderPropsMaterial.mainTexture = isPlayerBatting == true ? opponentPropsMaterial.mainTexture : playerPropsMaterial.mainTexture;

        RunnerMaterial.mainTexture = isPlayerBatting == true ? playerMaterial.mainTexture : opponentMaterial.mainTexture;
        RunnerPropsMaterial.mainTexture = isPlayerBatting == true ? playerPropsMaterial.mainTexture : opponentPropsMaterial.mainTexture;
    }

    /// <summary>
    /// Weekly matches use fixed colours: yellow for the player and red for the opponent. Init has
    /// already set isPlayerBatting true for this mode.
    /// </summary>
    private void setWeeklyTournamentTextures() {
        Init();
        playerMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/WeeklyTourTex/WeeklyCricket_Yellow") as Texture2D;
        playerPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/WeeklyTourTex/weekly_Props_yellow") as Texture2D;

        PlayerhelmetPropsMaterial.mainTexture = playerPropsMaterial.mainTexture;

        opponentMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/WeeklyTourTex/WeeklyCricket_Red") as Texture2D;
        opponentPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/WeeklyTourTex/weekly_Props_red") as Texture2D;

        OpponenthelmatePropsmaterial.mainTexture = opponentPropsMaterial.mainTexture;

        // With isPlayerBatting true from Init, fielders get red and the runner gets yellow.
        fielderMaterial.mainTexture = isPlayerBatting == true ? opponentMaterial.mainTexture : playerMaterial.mainTexture;
        FielderPropsMaterial.mainTexture = isPlayerBatting == true ? opponentPropsMaterial.mainTexture : playerPropsMaterial.mainTexture;

        RunnerMaterial.mainTexture = isPlayerBatting == true ? playerMaterial.mainTexture : opponentMaterial.mainTexture;
        RunnerPropsMaterial.mainTexture = isPlayerBatting == true ? playerPropsMaterial.mainTexture : opponentPropsMaterial.mainTexture;

        RunnerHelmateMaterial.mainTexture = RunnerPropsMaterial.mainTexture;
        WicketkeeperHelmateMaterial.mainTexture = FielderPropsMaterial.mainTexture;
    }
}
