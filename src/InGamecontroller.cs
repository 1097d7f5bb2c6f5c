/*
 * Holds the per-match state of a partial Unity MonoBehaviour: ball, over, run and wicket counters,
 * boundary and streak tallies, mode and display flags, target tables, and Inspector references to
 * transforms, animation clips and materials. It declares fields only. Public fields of
 * Unity-serializable types are saved with the scene or prefab, and their saved Inspector values
 * replace the initializers written here. Private and static fields are not serialized, so they
 * start from their initializers or type defaults.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public partial class InGamecontroller : MonoBehaviour
{
	public bool isOneRun = false;
	public INGAME_STATES currentState;
	public CurrentState _currentState;
	public bool isPlayerBatting = false;
	public bool takeRunDecision = false;
	public bool isLaftShot = false;

	public bool isBowlingOnly = false;
	public bool isBattingOnly = false;
	public bool isBattingBowling = false;

	public bool isFreeHit = false;
	public bool isResetFreeHitFlag = false;	//to reset or restart the freeHit

	public bool showSideSelectionBtn = false;

	public Transform playerBatsMan_RH;
	public Transform OpponentBatsMan_RH;
	public Transform[] RunPositons;
	public AnimationClip[] BatsmanAnimationClips;
	public AnimationClip[] FieldersAnimationClips;
	public Material playerMaterial;
	public Material playerPropsMaterial;
	public Material PlayerhelmetPropsMaterial;
	public Material OpponenthelmatePropsmaterial;
	public Material WicketkeeperHelmateMaterial;
	public Material RunnerHelmateMaterial;
	public Material opponentMaterial;
	public Material opponentPropsMaterial;
	public Material RunnerMaterial;
	public Material RunnerPropsMaterial;
	public Material fielderMaterial;
	public Material FielderPropsMaterial;
	public Transform stumps;
	public Transform ExitPosition;
	public Transform BatsManEnterPosition;
	public Transform RunnerEnterPosition;
	/// <summary>
	/// Private GameObject references are not serialized by Unity, so these three stay null until
	/// code assigns them.
	/// </summary>
	GameObject TossUmpireObject;
	GameObject TossPlayerCaptain;
	GameObject TossOpponentCaptain;
	bool isEnableFieldingSelection;
	public Transform[] FieldingPositions;

	public bool showBowlingTutorial = false;
	public bool showBattingtutorial = false;
	public bool showPlayerSelectScreenAtStart = false;

	public bool showFunModeTutorial = false;

	/// <summary>
	/// Starts at -1, which no array index can equal, so a comparison against it cannot match a real
	/// fielder index until an index has been stored.
	/// </summary>
	private int FielderIndexPrev = -1;

	/// <summary>
	/// Holds 20 labels, and entries 10 to 19 repeat entries 0 to 9 in the same order, so index i
	/// and index i + 10 give the same label; for example, 3 and 13 both give "Open 1". Being
	/// private, the array can be changed only here, not in the Inspector.
	/// </summary>
	private string[] FieldingType =
	{
		"Normal 1",
		"Normal 2",
		"Normal 3",
		"Open 1",
		"Open 2",
		"Open 3",
		"Open 4",
		"Defend 1",
		"Defend 2",
		"Defend 3",
		"Normal 1",
		"Normal 2",
		"Normal 3",
		"Open 1",
		"Open 2",
		"Open 3",
		"Open 4",
		"Defend 1",
		"Defend 2",
		"Defend 3"
	};

	public bool readytoplayflag = false;
	bool facebookpostflag = false;

	public bool use_Power_SpringBat = false;
	public bool use_Power_VampireBatsMan = false;
	public bool use_Power_BatMadUmpire = false;
	public bool use_Power_JumpToSemiFinal = false;
	public bool use_Power_FireBall = false;
	public bool use_Power_SpeedBall = false;
	public bool use_Power_BallMadUmpire = false;

	// For changing offset of the "+4 or +6" texture
	public int Xpos;
	public int Ypos;

	/// <summary>
	/// Eight codes at indices 0 to 7; an index below 0 or above 7 throws IndexOutOfRangeException.
	/// </summary>
	string[] CountryNames = { "IND", "PAK", "SA", "SL", "AUS", "ENG", "NZ", "WI" };

	public string DataPrefix;

	public TextAsset subChallenges_one_Target;
	public string Mydata;
	/// <summary>
	/// Private and unserialized, so it is null until code assigns it, unlike the public string
	/// arrays beside it, which Unity serializes.
	/// </summary>
	string[] SC_one_Target;
	public string[] ObjectiveTexts_First;		//for subchallenges pink colors
	public string[] ObjectiveTexts_Second;		//for subchallenges green colors

	//Quick Challenge Targets
	public int[] TargetRuns_QC1;
	public int[] TargetRuns_QC2;
	public int[] TargetRuns_QC3;
	public int[] TargetRuns_QC4;
	public int[] TargetRuns_QC5;

	//To Enable/Disable Multiple Ads call
	public static int previousAdsoverno;

	/// <summary>
	/// No initializer, so it is 0 unless a value is saved in the Inspector or code sets it.
	/// </summary>
	public int TotalOversToPlay;
	public int NoOfBallsThrown = 0;
	public int goodBallCnt = 0;
	public int NoOfOversDone = 0;
	public int TotalGameExtras = 0;
	public int OverExtras = 0;
	public int WicketCount = 0;
	public int TargetRuns;

	public int THE_DESOLATOR_overWicketCount;
	public int THE_WRECKING_BALL_overWicketCount;	//temporary for wicket count

	public int HatrickCount = 0;
	public int TournamentWicketCount = 0;
	public int TotalWicketCount = 0;
	public int HatrickMaidenOvers = 0;
	public float RunRate = 0;
	public int FourHatrickCount = 0;
	public int SixHatrickCount = 0;
	/// <summary>
	/// ArrayList keeps elements as object, so ints added here are boxed and must be cast back when
	/// read. Each list is created at declaration, so it starts empty rather than null. Unity does
	/// not serialize ArrayList, so the Inspector cannot prefill these lists.
	/// </summary>
	public ArrayList BallsTypeList = new ArrayList ();
	public ArrayList WicketSequenceList = new ArrayList ();
	public ArrayList FourSequenceList = new ArrayList ();
	public ArrayList SixSequenceList = new ArrayList ();
	public ArrayList RunsSequenceList = new ArrayList ();
	public int WicketsAtStartOfOver = 0;
	public int MatchPartnerShip = 0;
	public int InitialMatchRuns = 0;
	public int PlayerTeamRuns = 0;
	public int OpponentTeamRuns = 0;
	public int CurrentMatchRuns = 0;
	public int RunsAtStartOfOver = 0;
	public int Achievement_RunsAtStartOfOver_20 = 0;
	public int Achievement_RunsAtStartOfOver_30 = 0;

	public int Temp4sHattrik = 0;
	public int Temp6sHattrik = 0;
	public bool isSixBallOneRunEach = false;
	public bool ishattrikDone = false;
	public int sixHitCount_POWER_HITTER = 0;
	public int sixHitCount_ThunderBlade = 0;
	public int fourHitCount_serialHitter = 0;
	public int fourHitCount_BoundaryBlaster = 0;
	public bool Check_RAISE_TO_BAT = false;
	public bool Check_QUICK_HITTER = false;
	public bool Check_RUN_MACHINE = false;
	public bool Check_MASTER_BLASTER = false;
	public bool Check_BATSMEN_DILEMMA = false;
	public bool Check_BATSMEN_NIGHTMARE = false;
	public bool Check_BALL_BLASTER = false;
	public bool Check_GOLDEN_OVER_BAT = false;

	public int sixHitCount_QUICK_CHALLANGE1 = 0;
	public int fourHitCount_QUICK_CHALLANGE1 = 0;
	public int sixHitCount_SC_FIRST = 0;
	public int fourHitCount_SC_FIRST = 0;

	//for the Star Counter of subchallenges
	public int SC1_First_StarCounter = 0;
	public int SC1_Second_StarCounter = 0;
	public int SC1_Third_StarCounter = 0;
	public int SC1_Four_StarCounter = 0;
	public int SC1_Five_StarCounter = 0;
	public int SC1_Six_StarCounter = 0;
	public int SC1_Seven_StarCounter = 0;
	public int SC1_Eight_StarCounter = 0;
	public int SC1_Nine_StarCounter = 0;
	public int SC1_Ten_StarCounter = 0;
	public int SC1_Eleven_StarCounter = 0;
	public int SC1_Tweleve_StarCounter = 0;
	public int SC1_Thirteen_StarCounter = 0;
	public int SC1_Fourteen_StarCounter = 0;
	public int SC1_Fifteen_StarCounter = 0;

	public bool primaryObj = false;
	public bool secondaryObj1 = false;
	public bool secondaryObj2 = false;

	public int runsRequireToWin = 0;
	/// <summary>
	/// No initializer, so it starts at 0 unless a serialized value is stored.
	/// </summary>
	public int ballsRemaining;
	public bool inningChange = false;
	public bool MatchEnd = false;
	public int CurrentCoinsEarned;

	public bool isPlayerTeamWin = false;				//use to calculate the chances of player win
	public bool isMatchDraw = false;					//use to calculate the chances of match draw

	public int Total_Coins = 0;
	public int Total_PowerUp = 0;

	public bool CoroutineCalled = false;
	public bool stopCoroutine = false;

	public Fielder[] Fielders;
	public int FieldingIndex = 0;

	public Material umpireMaterial;

	public bool showLiveScore;
	public bool isDisplayHud = false;

	public int tempw = 0;
	public int tempx = 0;
	public int tempy;
	public int temph;

	public bool showRunRate = false;
	public bool showLaftButton;
	public bool showStrokeButton;
	public bool showBackView = false;
	public bool isLeftSideBowler = true;
	public bool isAllSubChallengeUnlock = true;					//Check to unlock all subchallenges

	float runRateOffset = 0;

	//validation Checks
	public int no_FunBallsPlayed = 0;
	public int no_oldFunBallPlayed = 0;
	public int no_oldMatchRuns = 0;

	//Quick Challenge cheats flag;
	bool mQuickChallegengeCheat = false;

	public int waitforsometime = 0;

	public bool isInGameSettingON = false;
	public bool isLaftButtonClicked = false;

	public bool playSoundOnce;
	public bool isshowLiveScore = false;
	public bool reverse = false;
	float PlateOffset = 0;
	/// <summary>
	/// Private and unserialized, so 32 here and 62 in PlateMovement below are the only starting
	/// values and cannot be tuned in the Inspector.
	/// </summary>
	float runrateplatemovement = 32;
	/// <summary>
	/// A value saved on the component replaces this default. The default spans x from 768 to 878
	/// and y from 403 to 533, because width 110 and height 130 are added to the 768, 403 origin.
	/// </summary>
	public Rect FieldViewRect = new Rect (768, 403, 110, 130);
	float StartTime;	 

	/// <summary>
	/// Static like previousAdsoverno: shared across instances, not serialized, and starting at 0.
	/// </summary>
	public static int CurrentStarCount;

	float PlateMovement = 62;
	/// <summary>
	/// Public and serialized, so the 300 applies only until a value is saved on the component;
	/// after that, the saved value is used.
	/// </summary>
	public float PlateMovement1 = 300;

	/// <summary>
	/// Declares two bools on one line; both start false.
	/// </summary>
	public bool isGemsPopupShown,isGemsPopupClosed;

	public int Previous_Runs = 0;
	public int Runs_GemCount = 0;

	public bool isSelectPowerUp = false;
	public bool toggleRunButton = true;
	public bool moveDown = true;

	public int x = 620;
	public int y = 620;


	public Color fumModeColor = new Color (0f, 210f, 255f);
	public Color fumModeBestColor = new Color (10f, 36f, 50f);

	bool playerWinToss = false;				//true when player won the toss
	bool opponentSelectToBat = false;		//true when opponent selects to bat
	public int TossCount = 0; 
	public bool isBat = false; 

	public bool isStartPlayingFunMode = false;		//check if already playing the game

	public int waittoTap = 0;					//frames to wait for tap to play in funmode

	public int waittoChangeSide = 0;

	bool reverse1;
	bool isObjectiveAchieved;
	float PlateOffset1;
	public bool AIRunDecision;
	public bool isShowTapToPlay;
	public int HitScoreDifference;
}
