/*
 * Decides which challenge objectives a quick-challenge match has met, and runs this controller's
 * Unity lifecycle. isChallengesAchieved_1 and isChallengesAchieved_2 each hold two rule sets of 15
 * levels, indexed by SwipeScrollableObjects2.currentSelectedOption, and they set primaryObj,
 * secondaryObj1 and secondaryObj2 from match counters. Awake builds the objective strings and
 * run-target arrays that mirror those levels, creates the ball sequence lists, and starts a
 * repeating time-scale check. SharedInstance finds the scene instance lazily, and OnDestroy saves
 * match prefs before clearing it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public partial class InGamecontroller : MonoBehaviour
{
    /// <summary>
    /// Applies the first rule set; every level needs at least its target runs within 18 legal balls
    /// for the primary goal, plus two level-specific secondary goals. Flags are only ever set to
    /// true here, never cleared, so repeated calls can only add achievements, and a goal met on an
    /// earlier call stays met.
    /// </summary>
    public void isChallengesAchieved_1()
    {

        // With the cheat flag on, hitting exactly one six marks all three objectives, forces 1000
        // runs and three stars; the switch below still runs, but with 1000 runs the primary goal
        // also passes whenever balls is 18 or fewer.
        if (mQuickChallegengeCheat)
        {
            if (sixHitCount_SC_FIRST == 1)
            {
                primaryObj = true;
                secondaryObj1 = true;
                secondaryObj2 = true;
                CurrentMatchRuns = 1000;
                CurrentStarCount = 3;
            }
            Debug.LogError("isChallengesAchieved_1");
        }

        // Legal balls bowled so far: for example, 2 completed overs and 5 good balls give 17,
        // which passes the 18-ball limit, while 3 overs and 1 ball give 19, which fails it.
        int balls = (NoOfOversDone * 6) + goodBallCnt;

        // Each case index lines up with the same index in TargetRuns_QC1 and ObjectiveTexts_First,
        // so a threshold changed here must also be changed there or the screen will show a
        // different target.
        switch (SwipeScrollableObjects2.currentSelectedOption)
        {
            case 0:
                // Targets rise by level from 30 to 75 runs and match TargetRuns_QC1 entry for
                // entry.
                if (balls <= 18 && CurrentMatchRuns >= 30)
                    primaryObj = true;

                if (fourHitCount_SC_FIRST >= 2)
                    secondaryObj1 = true;

                if (sixHitCount_SC_FIRST >= 2)
                    secondaryObj2 = true;

                break;

            case 1:
                if (balls <= 18 && CurrentMatchRuns >= 43)
                    primaryObj = true;

                if (fourHitCount_SC_FIRST >= 4)
                    secondaryObj1 = true;

                if (sixHitCount_SC_FIRST >= 3)
                    secondaryObj2 = true;
                break;

            case 2:
                if (balls <= 18 && CurrentMatchRuns >= 50)
                    primaryObj = true;

                if (fourHitCount_SC_FIRST >= 5)
                    secondaryObj1 = true;

                if (sixHitCount_SC_FIRST >= 3)
                    secondaryObj2 = true;
                break;

            case 3:
                if (balls <= 18 && CurrentMatchRuns >= 50)
                    primaryObj = true;

                // FourHatrickCount and SixHatrickCount are separate counters from the plain four
                // and six hit counts used by the lower levels.
                if (FourHatrickCount >= 1)
                    secondaryObj1 = true;

                if (MatchPartnerShip >= 45)
                    secondaryObj2 = true;

                break;

            case 4:
                if (balls <= 18 && CurrentMatchRuns >= 50)
                    primaryObj = true;

                if (SixHatrickCount >= 1)
                    secondaryObj1 = true;

                if (MatchPartnerShip >= 50)
                    secondaryObj2 = true;
                break;

            case 5:
                if (balls <= 18 && CurrentMatchRuns >= 55)
                    primaryObj = true;

                if (FourHatrickCount >= 1)
                    secondaryObj1 = true;

                if (SixHatrickCount >= 1)
                    secondaryObj2 = true;
                break;

            case 6:
                if (balls <= 18 && CurrentMatchRuns >= 60)
                    primaryObj = true;

                if (FourHatrickCount >= 2)
                    secondaryObj1 = true;

                if (MatchPartnerShip >= 50)
                    secondaryObj2 = true;
                break;

            case 7:
                if (balls <= 18 && CurrentMatchRuns >= 60)
                    primaryObj = true;

                if (SixHatrickCount >= 2)
                    secondaryObj1 = true;

                // Either of the two batsmen now at the crease reaching 50 is enough; only the
                // current BatsmanObject and RunnerObject are read, not the whole team.
                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
                    secondaryObj2 = true;
                break;

            case 8:
                if (balls <= 18 && CurrentMatchRuns >= 65)
                    primaryObj = true;

                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
                    secondaryObj1 = true;

                if (MatchPartnerShip >= 60)
                    secondaryObj2 = true;
                break;

            case 9:
                if (balls <= 18 && CurrentMatchRuns >= 65)
                    primaryObj = true;

                if (fourHitCount_SC_FIRST >= 10)
                    secondaryObj1 = true;

                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
                    secondaryObj2 = true;
                break;

            case 10:
                if (balls <= 18 && CurrentMatchRuns >= 65)
                    primaryObj = true;

                if (FourHatrickCount >= 3)
                    secondaryObj1 = true;

                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
                    secondaryObj2 = true;
                break;

            case 11:
                if (balls <= 18 && CurrentMatchRuns >= 70)
                    primaryObj = true;

                if (FourHatrickCount >= 1)
                    secondaryObj1 = true;

                if (SixHatrickCount >= 3)
                    secondaryObj2 = true;

                break;

            case 12:
                if (balls <= 18 && CurrentMatchRuns >= 70)
                    primaryObj = true;

                if (sixHitCount_SC_FIRST >= 10)
                    secondaryObj1 = true;

                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
                    secondaryObj2 = true;

                break;

            case 13:
                if (balls <= 18 && CurrentMatchRuns >= 75)
                    primaryObj = true;

                // Here both current batsmen must have at least 25 each, using AND, while the next
                // check needs only one of them at 50.
                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 25 && BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 25)
                    secondaryObj1 = true;

                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
                    secondaryObj2 = true;
                break;

            case 14:
                if (balls <= 18 && CurrentMatchRuns >= 75)
                    primaryObj = true;

                // This level counts sixes through sixHitCount_ThunderBlade instead of
                // sixHitCount_SC_FIRST.
                if (sixHitCount_ThunderBlade >= 6)
                    secondaryObj1 = true;

                if (MatchPartnerShip >= 75)
                    secondaryObj2 = true;
                break;
        }
    }

    /// <summary>
    /// Applies the second rule set in the same way as isChallengesAchieved_1, with targets that
    /// match TargetRuns_QC2. Several levels swap counts for per-over goals that depend on a Check_
    /// flag together with a runs-at-start-of-over snapshot. Flags are still only raised here, never
    /// cleared.
    /// </summary>
    public void isChallengesAchieved_2()
    {

        if (mQuickChallegengeCheat)
        {
            if (sixHitCount_SC_FIRST == 1)
            {
                primaryObj = true;
                secondaryObj1 = true;
                secondaryObj2 = true;
                CurrentMatchRuns = 1000;
                CurrentStarCount = 3;
            }
            Debug.LogError("isChallengesAchieved_2");
        }

        int balls = (NoOfOversDone * 6) + goodBallCnt;

        switch (SwipeScrollableObjects2.currentSelectedOption)
        {
            case 0:
                if (balls <= 18 && CurrentMatchRuns >= 35)
                    primaryObj = true;

                if (fourHitCount_SC_FIRST >= 4)
                {
                    Debug.Log("HIT secondaryObj1 true ");
                    secondaryObj1 = true;
                }

                if (sixHitCount_SC_FIRST >= 2)
                    secondaryObj2 = true;

                break;

            case 1:
                if (balls <= 18 && CurrentMatchRuns >= 40)
                    primaryObj = true;

                if (fourHitCount_SC_FIRST >= 5)
                    secondaryObj1 = true;

                if (sixHitCount_SC_FIRST >= 2)
                    secondaryObj2 = true;

                break;

            case 2:
                if (balls <= 18 && CurrentMatchRuns >= 50)
                    primaryObj = true;

                if (fourHitCount_SC_FIRST >= 5)
                    secondaryObj1 = true;

                if (sixHitCount_SC_FIRST >= 3)
                    secondaryObj2 = true;

                break;

            case 3:
                if (balls <= 18 && CurrentMatchRuns >= 50)
                    primaryObj = true;

                if (fourHitCount_SC_FIRST >= 5)
                    secondaryObj1 = true;

                if (sixHitCount_SC_FIRST >= 5)
                    secondaryObj2 = true;

                break;

            case 4:
                if (balls <= 18 && CurrentMatchRuns >= 50)
                    primaryObj = true;

                if (FourHatrickCount >= 1)
                    secondaryObj1 = true;

                if (sixHitCount_SC_FIRST >= 3)
                    secondaryObj2 = true;

                break;

            case 5:
                if (balls <= 18 && CurrentMatchRuns >= 55)
                    primaryObj = true;

                if (SixHatrickCount >= 1)
                    secondaryObj1 = true;

                // Runs in the tracked over are the current total minus the snapshot
                // Achievement_RunsAtStartOfOver_20; for example, a snapshot of 40 and a current
                // total of 66 give 26, which meets the 25 needed while Check_BALL_BLASTER is true.
                if (Check_BALL_BLASTER && (CurrentMatchRuns - Achievement_RunsAtStartOfOver_20) >= 25)
                {
                    secondaryObj2 = true;
                    Debug.Log("1 secondaryObj2 SixHatrickCount   " + secondaryObj2);
                }

                break;

            case 6:
                if (balls <= 18 && CurrentMatchRuns >= 60)
                    primaryObj = true;

                if (FourHatrickCount >= 2)
                    secondaryObj1 = true;

                if (sixHitCount_SC_FIRST >= 4)
                    secondaryObj2 = true;

                break;

            case 7:
                if (balls <= 18 && CurrentMatchRuns >= 60)
                    primaryObj = true;

                if (SixHatrickCount >= 2)
                    secondaryObj1 = true;

                if (MatchPartnerShip >= 55)
                    secondaryObj2 = true;
                break;

            case 8:
                if (balls <= 18 && CurrentMatchRuns >= 65)
                    primaryObj = true;

                // Same pattern with the other snapshot: from 35 at the start of the over to 65 now
                // gives exactly 30, which passes because the test is >= 30.
                if (Check_GOLDEN_OVER_BAT && (CurrentMatchRuns - Achievement_RunsAtStartOfOver_30) >= 30)
                    secondaryObj1 = true;

                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 50)
                    secondaryObj2 = true;

                break;

            case 9:
                if (balls <= 18 && CurrentMatchRuns >= 65)
                    primaryObj = true;

                if (fourHitCount_SC_FIRST >= 12)
                    secondaryObj1 = true;

                // From this level upward the single-batsman threshold rises to 55, 60 and 65,
                // while the first rule set keeps 50.
                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 55 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 55)
                    secondaryObj2 = true;
                break;

            case 10:
                if (balls <= 18 && CurrentMatchRuns >= 65)
                    primaryObj = true;

                if (FourHatrickCount >= 3)
                    secondaryObj1 = true;

                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 60 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 60)
                    secondaryObj2 = true;

                break;

            case 11:
                if (balls <= 18 && CurrentMatchRuns >= 70)
                    primaryObj = true;

                if (FourHatrickCount >= 1)
                    secondaryObj1 = true;

                if (SixHatrickCount >= 3)
                    secondaryObj2 = true;

                break;

            case 12:
                if (balls <= 18 && CurrentMatchRuns >= 75)
                    primaryObj = true;

                if (sixHitCount_SC_FIRST >= 12)
                    secondaryObj1 = true;

                if (BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns >= 65 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns >= 65)
                    secondaryObj2 = true;

                break;

            case 13:
                if (balls <= 18 && CurrentMatchRuns >= 75)
                    primaryObj = true;

                // Three of the first four players must score exactly 25, not at least 25, and all
                // four groupings of three are checked; each access reads PlayerTeam indices 0 to 3,
                // so the team needs at least four entries.
                if ((GameManager.SharedInstance.PlayerTeam[0].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[1].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[2].BatsmanRuns == 25)
                    || (GameManager.SharedInstance.PlayerTeam[1].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[2].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[3].BatsmanRuns == 25)
                    || (GameManager.SharedInstance.PlayerTeam[0].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[2].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[3].BatsmanRuns == 25)
                    || (GameManager.SharedInstance.PlayerTeam[0].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[1].BatsmanRuns == 25 && GameManager.SharedInstance.PlayerTeam[3].BatsmanRuns == 25))
                    secondaryObj1 = true;

                if (Check_BALL_BLASTER && (CurrentMatchRuns - Achievement_RunsAtStartOfOver_20) >= 25)
                    secondaryObj2 = true;

                break;

            case 14:
                if (balls <= 18 && CurrentMatchRuns >= 78)
                    primaryObj = true;

                // The flag is consumed once it grants the goal; secondaryObj1 stays true, but any
                // later level that reads isSixBallOneRunEach needs it raised again.
                if (isSixBallOneRunEach)
                {
                    secondaryObj1 = true;
                    isSixBallOneRunEach = false;
                }

                if (MatchPartnerShip >= 78)
                    secondaryObj2 = true;
                break;
        }
    }

    /// <summary>
    /// Sets isOneRun from RunsSequenceList; with an empty list the loop never runs and the result
    /// stays true, and a single entry other than 1 makes it false.
    /// </summary>
    public void CheckPerBallRuns()
    {
        isOneRun = true;

        // make true if all are equal to 1.
        for (int i = 0; i < RunsSequenceList.Count; i++)
        {
            // Every entry is unboxed as an int, so the list is expected to hold boxed ints.
            if ((int)RunsSequenceList[i] != 1)
                isOneRun = false;
        }
    }


    #region Sigleton

    /// <summary>
    /// Lazily finds the scene's controller on first access and caches it; if none exists, the
    /// search is repeated on each access and null is returned.
    /// </summary>
    public static InGamecontroller SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(InGamecontroller)) as InGamecontroller;
            }

            return _instance;
        }
    }

    #endregion

    /// <summary>
    /// Builds the per-level objective texts and targets, then creates the sequence lists. The
    /// counters are concatenated when Awake runs, so each string holds their values at that moment
    /// and does not follow later hits.
    /// </summary>
    void Awake()
    {
        // Index i gives the secondary-goal text for case i of isChallengesAchieved_1; the "Needed"
        // entries subtract the current count from the goal, so 2 fours needed with 0 hit reads 2.
        ObjectiveTexts_First = new string[] {
            "4's Needed = " + (2-fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (2-sixHitCount_SC_FIRST),
            "4's Needed = " + (4-fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (3-sixHitCount_SC_FIRST),
            "4's Needed = " + (5-fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (3-sixHitCount_SC_FIRST),
            "Hattrick of 4's = "+ FourHatrickCount + " / 1" + "\r\n\n Partnership Runs = "+ MatchPartnerShip + " / 45",
            "Hattrick of 6's = "+ SixHatrickCount + " / 1" + "\r\n\n Partnership Runs = "+ MatchPartnerShip + " / 50",
            "Hattrick of 4's = "+ FourHatrickCount + " / 1" + "\r\n\n Hattrick of 6's = "+ SixHatrickCount + " / 1",
            "Hattrick of 4's = "+ FourHatrickCount + " / 2" + "\r\n\n Partnership Runs = "+ MatchPartnerShip + " / 50",
            "Hattrick of 6's = "+ SixHatrickCount + " / 2" + "\r\n\n Individual Batsman Run = 50",
            "Individual Batsman Run = 50" + "\r\n\nPartnership Runs = "+ MatchPartnerShip + " / 60",
            "4's Needed = " + (10-fourHitCount_SC_FIRST) + "\r\n\n Individual Batsman Run = 50",
            "Hattrick of 4's = "+ FourHatrickCount + " / 3" + "\r\n\n Individual Batsman Run = 50",
            "Hattrick of 4's = "+ FourHatrickCount + " /1" + "\r\n\n Hattrick of 6's = "+ SixHatrickCount + " / 3",
            "6's Needed = " + (10-sixHitCount_SC_FIRST) + "\r\n\n Individual Batsman Run = 50",
            "2 Batsman Score = 25 each\r\n\n Individual Batsman Run = 50",
            "Six 6's in One Over" + "\r\n\n Partnership Runs = "+ MatchPartnerShip + " / 75",
        };

        // Index i gives the secondary-goal text for case i of isChallengesAchieved_2, in the same
        // format.
        ObjectiveTexts_Second = new string[] {

            "4's Needed = " + (4-fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (2-sixHitCount_SC_FIRST),
            "4's Needed = " + (5-fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (2-sixHitCount_SC_FIRST),
            "4's Needed = " + (5-fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (3-sixHitCount_SC_FIRST),
            "4's Needed = " + (5-fourHitCount_SC_FIRST) + "\r\n\n 6's Needed = " + (5-sixHitCount_SC_FIRST),
            "Hattrick of 4's = "+ FourHatrickCount + " / 1" + "\r\n\n 6's Needed = "+ (3-sixHitCount_SC_FIRST),
            "Hattrick of 6's = "+ SixHatrickCount + " / 1" + "\r\n\n 25 Runs in One Over",
            "Hattrick of 4's = "+ FourHatrickCount + " / 2" + "\r\n\n 6's Needed = "+ (4-sixHitCount_SC_FIRST),
            "Hattrick of 6's = "+ SixHatrickCount + " / 2" + "\r\n\nPartnership Runs = "+ MatchPartnerShip + " / 55",
            "30 Runs in One Over" + "\r\n\n Individual Batsman Run = 50",
            "4's Needed = " + (12-fourHitCount_SC_FIRST) + "\r\n\n Individual Batsman Run = 55",
            "Hattrick of 4's = "+ FourHatrickCount + " / 3" + "\r\n\n Individual Batsman Run = 60",
            "Hattrick of 4's = "+ FourHatrickCount + " / 1" + "\r\n\n Hattrick of 6's = "+ SixHatrickCount + " / 3",
            "6's Needed = " + (12-sixHitCount_SC_FIRST) + "\r\n\n Individual Batsman Run = 65",
            "3 Batsman Score = 25 each\r\n\n 25 Runs in one Over",
            "1 Run per ball One Over"+"\r\n\n Partnership Runs = "+ MatchPartnerShip + " / 78",
        };

        // Each entry equals the run target of the matching case in isChallengesAchieved_1.
        TargetRuns_QC1 = new int[]{30, 43, 50, 50,
                                50, 55, 60, 60,
                                65, 65, 65, 70,
                                70, 75, 75};
        // Each entry equals the run target of the matching case in isChallengesAchieved_2; only
        // indices 0, 1, 12 and 14 differ from TargetRuns_QC1.
        TargetRuns_QC2 = new int[]{35, 40, 50, 50,
                                50, 55, 60, 60,
                                65, 65, 65, 70,
                                75, 75, 78};
        // These lists are created here, so code that reads them before Awake has run would find
        // them null.
        BallsTypeList = new ArrayList();
        WicketSequenceList = new ArrayList();
        SixSequenceList = new ArrayList();
        FourSequenceList = new ArrayList();
        RunsSequenceList = new ArrayList();

        // Calls chekForTimeScale by name every 3 seconds, starting 0.1 seconds after Awake, for as
        // long as this component is active.
        InvokeRepeating("chekForTimeScale", 0.1f, 3);
    }

    /// <summary>
    /// Restores play when Unity's Time.timeScale is 0 while GameManager's own TimeScale is still 1,
    /// by setting the scale back to 1 and moving the game state to INGAME; a deliberate pause that
    /// also sets GameManager's TimeScale to something other than 1 is left alone.
    /// </summary>
    private void chekForTimeScale()
    {
        if (GameManager.SharedInstance != null && GameManager.SharedInstance.TimeScale == 1 && Time.timeScale == 0)
        {
            GameManager.SharedInstance.setTimeScale(1f);
            GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
        }
    }

    void OnEnable()
    {

    }

    /// <summary>
    /// Saves match prefs only while a cached instance exists, then clears the cache so that a later
    /// SharedInstance access searches the scene again.
    /// </summary>
    void OnDestroy()
    {
        if (_instance != null)
        {
            SaveIngameMatchPrefs();
        }
        _instance = null;
    }


    /// <summary>
    /// Rebuilds BallsTypeList from PlayerPrefs: it reads a stored count, then one int per index
    /// under a key made from a fixed prefix plus the index, casting each to BALL_TYPE.
    /// </summary>
    void LoadValueFromServer()
    {

        // It goes through SharedInstance rather than this object, so it fills whichever controller
        // the static lookup returns.
        SharedInstance.BallsTypeList.Clear();

        // If the count key is absent, GetInt returns 0 and the list is left empty.
        for (int i = 0; i < PlayerPrefs.GetInt("IPLBallsTypeList.Count"); i++)
        {
            SharedInstance.BallsTypeList.Add((BALL_TYPE)PlayerPrefs.GetInt("IPLBallsTypeList.ToString()" + i));
        }
    }
}
