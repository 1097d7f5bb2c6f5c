/*
 * Holds the game's shared state in one persistent Unity component that survives scene changes. Its
 * fields cover mode flags, coin and run totals, bet and over tables, team and group data, scroll
 * state for many GUI lists, and the text tables for achievements, store items and challenges.
 * Awake keeps the first instance alive with DontDestroyOnLoad and publishes it through the static
 * current field, and it destroys any later copy. SharedInstance is a second accessor that finds an
 * instance by searching the scene and caches what it finds. Awake also makes sure a GUIManager
 * component sits on the same object, and it starts the reward, tournament-message, timetable and
 * server-time requests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GifEncoder;
using System;
using UnityEngine.Purchasing;
using LitJson;

public partial class GameManager : MonoBehaviour
{
    public GAME_STATE _CurrGameState;
  
    public bool isBannerSHowing = false;
    /// <summary>
    /// Static, so it keeps its value across scene loads in the same way the object kept by
    /// DontDestroyOnLoad does. Awake sets it to the first instance, and any later instance that
    /// finds a different non-null value here destroys itself.
    /// </summary>
    public static GameManager current;
    public Transform myTransform;
    public Color myBlueColor;
    public Color myOrangeColor;
    public Color myGrayColor;
    public Color myYellowColor;
    public bool showstartfunmodeinfo=false;
    /// <summary>
    /// These five string-to-string maps start empty, and Awake does not fill them.
    /// </summary>
    private Dictionary<string, string> Team = new Dictionary<string, string>();
    private Dictionary<string, string> BatsMan_Type = new Dictionary<string, string>();
    private Dictionary<string, string> Run_Rate = new Dictionary<string, string>();
    private Dictionary<string, string> Bowler_Type = new Dictionary<string, string>();
    private Dictionary<string, string> Bowler_Bowling_Type = new Dictionary<string, string>();
    public ArrayList TEAMS = new ArrayList();
    /// <summary>
    /// overs and OversLimit each hold six values and pair up by index, so index 2 gives 10 and 3.
    /// Grow both arrays together so the same index stays valid in each.
    /// </summary>
    private int[] overs = new int[]{3,5,10,20,50,3000};
    private int[] OversLimit = new int[]{1,2,3,4,10,500};
    /// <summary>
    /// Both quick match tables hold ten entries. At every index the limit is exactly twice the
    /// stake: index 0 is 50 against 100, and index 9 is 900 against 1800.
    /// </summary>
    private int[] bet_QuickMatch = {50,100,200,300,400,500,600,700,800,900};
    private int[] BetLimit_QuickMatch = {100,200,400,600,800,1000,1200,1400,1600,1800};
    /// <summary>
    /// The tournament tables follow the same doubling rule, and each stake is ten times the quick
    /// match stake at the same index. Index 3, for example, is 3000 with a limit of 6000, against
    /// 300 and 600 for a quick match.
    /// </summary>
    private int[] bet_Tournament = {500,1000,2000,3000,4000,5000,6000,7000,8000,9000};
    private int[] BetLimit_Tournament = {1000,2000,4000,6000,8000,10000,12000,14000,16000,18000};
    public static bool issavedata=false;
    public int Total_level;
    private string postscore;
    public bool isTouchedorNot = false;
    private Dictionary<string, string> Matches = new Dictionary<string, string>();
    public ArrayList GROUND = new ArrayList();
    /// <summary>
    /// Both static auto-properties start false and are shared by every GameManager instance.
    /// </summary>
    public static bool isActiveLeaderBoard {get;set;}
    public static bool isLoadedLiveScoreAPICallerData {get;set;}
    private float PlateMovement = 62f;
    private bool isFBShare=false;
    private bool isallowFbshare=false;
    public bool isAllowWeeklyTornament = false;
    public bool isendweeklytournament=false;
    public float ChallengeDisplayTime;
    int count1=0;
    public Rect Name = new Rect();
    public Rect mailid = new Rect();
    public Rect pass = new Rect();
    public Rect confpas = new Rect();
    public Rect lastname = new Rect();
    public Rect submit_button = new Rect();
    public string em11w = string.Empty;
    public GUIStyle loginstyle = new GUIStyle();
    public Rect groupt = new Rect();
    private GUIStyle myRewardStyle = new GUIStyle();
    /// <summary>
    /// These are const, so their values are compiled into each place that uses them. Changing one
    /// means recompiling every user of it.
    /// </summary>
    public const string dbName = "CRICKET";
    public const string collectionName = "GlobalLeaderBoard";
    public const int quick_coins = 0;
    public const float _Width = 960f, _Height = 640f;
    public const string k_None = "";
    public bool isLocationEnabled=false;
    public bool isTimedOut=false;
    public static int version;
    public static bool IsIPLRewarded = false;
    public string DataPrefix = string.Empty;
    /// <summary>
    /// Static and private, so it stays false unless code in this class sets it. Its value holds
    /// across scene loads.
    /// </summary>
    private static bool isServerTimeForIPlStarts = false;
    /// <summary>
    /// Static guard that Awake checks and sets before calling GetTimeTableOfIPL. That call
    /// therefore runs at most once per app run, even when scenes reload or a duplicate instance
    /// wakes.
    /// </summary>
    public static bool IsLoadIPlDataOnce = false;
    public bool ResetDataBase=false;
    public float StartTime=0.0f;
    /// <summary>
    /// Cache behind SharedInstance. Awake assigns current but never this field, so it is filled
    /// only by the lazy search in the getter.
    /// </summary>
    private static GameManager _instance;
    
    private int UniqueSessionCount=0;
    public string UniquesessionId;
    
   
    private bool issentOnceAnalyticsData=false;
   
    public int QuickChallengeIconsDetail_2;
    
    public bool stopAllCoroutine=false;
    /// <summary>
    /// Returns the cached instance or searches the loaded scene for one. Unlike current, it does
    /// not depend on Awake having already run.
    /// </summary>
    public static GameManager SharedInstance {
        get {
            // FindObjectOfType scans the loaded objects, so that cost is paid only while the cache
            // is null. When no active GameManager exists the search returns null, the getter
            // returns null, and the next call searches again.
            if (_instance == null) {
                _instance = GameObject.FindObjectOfType (typeof(GameManager)) as GameManager;
            }
            return _instance;
        }
    }
    public int TotalCoinsEarned = 0;
    
    public int playerTournamentRoundIndex;
    public int playerTournamentWinCount;
    public int TourGroundIndex;
    public bool isPlayingTournament =false;
    public bool isPlayingWeekly_Tournament = false;
    public bool isPlayingIPL=false;
    public bool isPlayingQuickChallenges =false;
    public bool isPlayerInGroupA;
    
    public bool isFunMode=false;
    public bool isButtonMode=false;
    public bool isJoyStickMode=false;
    public bool isBackview=false;
    public bool isVunglePlayedOnce=false;
    private bool isAcceptedTerms = false;
    public bool isInsufficientBal=false;
    public bool isInsufficientBal1=false;
    public bool isInsufficientBal2=false;
    public bool isInsufficientBal3=false;
    public bool isNotAllowToPlay_IPL=false;
    public bool isShow_Ipl_LiveScore=false;
    public bool isInsufficientBal_New=false;

    public int GroundIndex = 0;
    public int OverIndex =0;
    public int DifficultyIndex=0;   
    public int BetIndex = 0;
    public int DotPos = 0;
    public bool isSelected = false;
    public int Total_Coins;
    public int Total_PowerUp;
    public int Total_Runs;
    public int Match_Runs;
    public int _Weekly_Tournament_TotalRuns;
    public int Weekly_Total_PowerUp;
    public int IPL_Total_PowerUp;
    public int IPL_TotalRuns;
    public int QC_Total_PowerUp;
    public int RewardCoins;
    public int isTapToHit;
    public bool ispauseClicked = false;
    
    public bool _IsBattingTutorialShown;
    
    
    bool Tournament_PopUp_Flag;
    int TournamentplayerTeamIndex;
    public int Group_A_Index;
    public int Group_B_Index;
    int TournamentOppenentTeamIndex;
    public int playerTeamGroupIndex;
    public int opponentTeamGroupindex;
    public int[] Astrix;
    public bool reverse;
    private float PlateOffset;
    public bool isShowPowerTip;
    public bool isLoginAsFacebookUser;
    public static bool isTryToConnectServer;
    public string pa2s;
    public string con2pas;
    public string fi2rsenam;
    public string las2tname;
    float xPosTeam;
    float yPosTeam;
    public int TempX;
    public int TempY;
    public int TempW;
    public int TempH;
    /// <summary>
    /// Both squads start as empty lists rather than null, so they can be counted or iterated before
    /// anything fills them.
    /// </summary>
    public System.Collections.Generic.List<Player_Details> PlayerTeam = new System.Collections.Generic.List<Player_Details>();
    public System.Collections.Generic.List<Player_Details> OpponentTeam = new System.Collections.Generic.List<Player_Details>();  
    /// <summary>
    /// A 4 by 4 table of 16 integers, all zero at creation.
    /// </summary>
    public int[,] GroupTable = new int[4,4];
    public int fontSize;
    public bool noADsAvailable = false;
    public float TimeScale=1f;
    public int teamMember;
    public int PlayerCurrentIndex;
    /// <summary>
    /// These temporary team arrays have no initializer and stay null until assigned.
    /// </summary>
    private Player_Details[] TempBattingTeam;
    private Player_Details[] TempBowlingTeam;
    private int  y = 147;
    private bool battingScoreBoard = true;
    /// <summary>
    /// Starts at -1, which lies outside every valid array index.
    /// </summary>
    private int selected_PlayerScoreCard = -1;
    /// <summary>
    /// Each scrollable list keeps its own touch zone, velocity, end-of-touch time and scroll
    /// positions. Two lists therefore never share scroll or inertia state.
    /// </summary>
    private Rect touchZone_PlayerScoreCard;
    public Vector2 rowSize4;
    private float scrollVelocity_PlayerScoreCard;
    private float timeTouchPhaseEnded_PlayerScoreCard;
    /// <summary>
    /// This inertia window is 0.5 seconds for the score card lists, while the player, bowling,
    /// after-out and several leaderboard lists use 0.1.
    /// </summary>
    private const float inertiaDuration_PlayerScoreCard = 0.5f;
    public Vector2 scrollPosition_PlayerScoreCard = Vector2.zero;
    public Vector2 playerScrollPosition_PlayerScoreCard;
    public int numRows_PlayerScoreCard;
    public Vector2 rowSize_PlayerScoreCard;
    public Vector2 windowMargin_PlayerScoreCard;
    public Vector2 listMargin_PlayerScoreCard;
    public float Yposition_PlayerScoreCard = 850f;
    public bool selectBowler_ScoreCard = true;
    public int BowlerIndex_ScoreCard;
    public int OverLimit_ScoreCard = 2;
    private Rect touchZone_PlayerScoreCardBowling;
    public Vector2 rowSize5;
    private float scrollVelocity_PlayerScoreCardBowling;
    private float timeTouchPhaseEnded_PlayerScoreCardBowling;
    private const float inertiaDuration_PlayerScoreCardBowling = 0.5f;
    public Vector2 scrollPosition_PlayerScoreCardBowling = Vector2.zero;
    public Vector2 playerScrollPosition_PlayerScoreCardBowling;
    public int numRows_PlayerScoreCardBowling;
    public Vector2 rowSize_PlayerScoreCardBowling;
    public Vector2 windowMargin_PlayerScoreCardBowling;
    public Vector2 listMargin_PlayerScoreCardBowling;
    public float Yposition_PlayerScoreCardBowling = 850f;
    private int selected_PlayerScoreCardBowling = -1;
    private bool Store_Bowling_Tab;
    private bool Store_Buy_Coins_Tab = false;
    public STORE currentSelectedStore;
    public bool store_popup=false;
    public int InApp_CoinsPack_Index=0;
    /// <summary>
    /// The three store tables pair up by index over seven products. Index 3, for example, is the
    /// fourth product with a value of 10000 in both coin arrays, which hold identical numbers.
    /// </summary>
    public string[] StoreProducts = new string[]{"SPRING BAT", "VAMPIRE BATSMAN", "BAT MAD UMPIRE", "JUMP TO SEMIFINAL", "FIRE BALL", "SPEED BALL", "BALL MAD UMPIRE"};
    public int[] StoreCoinsDetails = new int[]{1500,3500,5000,10000,1500,3500,5000};
    public int[] StoreCoinsBuyValue = new int[]{1500,3500,5000,10000,1500,3500,5000};
    /// <summary>
    /// Four entries, separate from the seven-item product tables, each starting as the string 0.0.
    /// </summary>
    public string[] StoreBuyProducts = new string[]{"0.0","0.0","0.0","0.0"};
    public bool isVunglePlayedForFreeCoins;
    public bool store_popup_success=false;
    public bool store_popup_insufficient_coins=false;
    public bool store_popup_Not_Succesfull=false;
    
    private bool Achievement_Batting_Tab = true;
    /// <summary>
    /// AchievementIcons, AchievementIconsDetail and AchievementIds each hold 26 entries, so one
    /// index addresses the same slot in all three.
    /// </summary>
    public string[] AchievementIcons = new string[]{"TRIPLET", "BOUNDARY LOVER", "SEXY HITTER", "SUPERWOMAN", "ROLLING BALLS", "RUNNING SUCCESSFULLY", "CHARGED", "NO MERCY", "MS. SPEEDY", "FAST AND FURIOUS", "RUN MACHINE", "THE RUN COLLECTOR", "THE CHAMPION", "WICKET HUNGRY", "HATRICK", "BALL WIZARD", "THE SLINGA", "WICKET MACHINE", "WICKET CENTURY", "WICKET GREEDY", "NO STOPPING!", "BOWLED BY A MAIDEN!", "MAIDEN LOVER", "MAIDEN TRIPLET", "DEMOLISHER!", "DEADLY STRIKE!"};
    public string[] AchievementIconsDetail = new string[]{"Score 3 boundaries in an Over", "Score 6 boundaries in an Over", "Score 3 Sixes in an Over", "Score 6 Sixes in an Over", "Score more than 20 Runs in an Over", "Score more than 30 Runs in an Over", "Score a Half Century in 20 balls", "Score a Half Century in 10 balls", "Score a Century in 40 balls", "Score a Century in 25 balls", "Score a Total of 500 Runs", "Score a Total of 2000 Runs", "Collect all Gold Achievements", "Get 3 wickets in same over", "Get a Hat-Trick of wickets", "Get a double Hat-Trick", "Get 4 wickets in same over", "Get a total of 70 wickets in a Tournament", "Get a total of 100 wickets", "Get a total of 200 wickets", "Get a total of 500 wickets", "Bowl a maiden", "Bowl 2 maiden overs consecutively", "Bowl 3 maiden overs consecutively", "Bowled a maiden over with a Hat-Trick", "Get the opponents all out in 10-20 runs"};
    public string[] AchievementIds = new string[]{"serialhitter", "boundaryblaster", "powerhitter", "thunderblade", "ballblaster", "goldenover", "quickhitter", "raisethebat", "runmachine", "masterblaster", "littlemaster", "blademaster", "godofcricket", "thedesolator", "batsmensdilemma", "batsmensnightmare", "thewreckingball", "masteroftheball", "wicketslayer", "wicketmaster", "thegoldenhand", "raisetheball", "thebowlonator", "dotking", "bowlgoldenover", "nuker"};
    public bool Achievement_Btn_Flag = true;
    /// <summary>
    /// Same 26 titles and descriptions as the public arrays above, with line breaks inserted for
    /// display. Keep these in step with the public arrays when an achievement changes.
    /// </summary>
    private string[] AchievementIcons1 = new string[]{"TRIPLET", "BOUNDARY \n LOVER", "SEXY \n HITTER", "SUPERWOMAN", "ROLLING\n BALLS", "RUNNING \n SUCCESS\nFULLY", "CHARGED", "NO MERCY", "MS. SPEEDY", "FAST AND \nFURIOUS", "RUN \nMACHINE", "THE RUN \nCOLLECTOR", "THE \nCHAMPION", "WICKET \nHUNGRY", "HATRICK", "BALL \nWIZARD", "THE SLINGA", "WICKET \nMACHINE", "WICKET \nCENTURY", "WICKET \nGREEDY", "NO \nSTOPPING!", "BOWLED BY \nA MAIDEN!", "MAIDEN \nLOVER", "MAIDEN \nTRIPLET", "DEMOLISHER!", "DEADLY \nSTRIKE!"};
    private string[] AchievementIconsDetail1 = new string[]{"Score 3 boundaries \n in an Over", "Score 6 boundaries \n in an Over", "Score 3 Sixes \n in an Over", "Score 6 \n Sixes in an Over", "Score more than \n 20 Runs in an Over", "Score more than  \n30 Runs in an Over", "Score a Half \nCentury in 20 balls", "Score a Half Century \nin 10 balls", "Score a Century \nin 40 balls", "Score a Century \nin 25 balls", "Score a Total \nof 500 Runs", "Score a Total \nof 2000 Runs", "Collect all \nGold Achievements", "Get 3 wickets \nin same over", "Get a Hat-Trick \nof wickets", "Get a double \nHat-Trick", "Get 4 wickets in \nsame over", "Get a total of 70 \nwickets in a \nTournament", "Get a total of \n100 wickets", "Get a total of \n200 wickets", "Get a total \nof 500 wickets", "Bowl a maiden", "Bowl 2 maiden \novers consecutively", "Bowl 3 maiden \novers consecutively", "Bowled a maiden over \n with a Hat-Trick", "Get the opponents all \n out in 10-20 runs"};
    /// <summary>
    /// Five league labels. The Prefs array below holds five matching keys at the same indexes.
    /// </summary>
    public string[] QuickChallengeIconsDetail = new string[]{"Rule The Nation \nLeague", "Super Slogger \nLeague", "Get a Lob On \nLeague", "The Champions \nLeague", "Ultimate Winner \nLeague"};
    public string[] QuickChallengeIconsDetail_Prefs = new string[]{"RuleTheNation", "SuperSlogger", "GetaLobOn", "TheChampions", "UltimateWinner"};
    /// <summary>
    /// Fifteen identical labels, one for each round in a sub-challenge.
    /// </summary>
    public string[] SubChallengeOneIconsDetail = new string[]{"ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND"};
    /// <summary>
    /// Round numbers run on through the five sub-challenge arrays at 15 each: 01 to 15 here, 16 to
    /// 30 in the next array, and so on up to 75 in SubChallengeFiveIcons.
    /// </summary>
    public string[] SubChallengeOneIcons = new string[]{"01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15"};
    public string[] SubChallengeTwoIcons = new string[]
                                                            {
                                                        "16", 
                                                            "17", 
                                                            "18", 
                                                            "19", 
                                                            "20", 
                                                            "21", 
                                                            "22", 
                                                            "23", 
                                                            "24", 
                                                            "25", 
                                                            "26", 
                                                            "27", 
                                                            "28", 
                                                            "29", 
                                                            "30"
                                                            };
    public string[] SubChallengeThreeIcons = new string[]{"31", "32", "33", "34", "35", "36", "37", "38", "39", "40", "41", "42", "43", "44", "45"};
    
    public string[] SubChallengeFourIcons = new string[]{"46", "47", "48", "49", "50", "51", "52", "53", "54", "55", "56", "57", "58", "59", "60"};
   
    public string[] SubChallengeFiveIcons = new string[]{"61", "62", "63", "64", "65", "66", "67", "68", "69", "70", "71", "72", "73", "74", "75"};
    
    public float Yposition = 500f;
	public int battingScreenCount = 1;
	public int bowlingScreenCount = 7;
    /// <summary>
    /// DeductCoins, ballCount and rewardList each hold six values and pair up by index. Index 0,
    /// for example, gives 500, 5 and 100.
    /// </summary>
    private int[] DeductCoins = new int[]{500,1000,1500,2000,2500,3000};
    private int[] ballCount = new int[]{5,12,20,28,36,50};
    private int[] rewardList = new int[]{100,100,100,150,150,200};
	public ArrayList Player_Available = new ArrayList ();
    public GUISkin V_Slider_skin;
    private float vSliderValue1;
    private const float inertiaDuration = 0.5f;
    public Vector2 scrollPosition = Vector2.zero;
    public Vector2 playerScrollPosition;
    public int BatsMan_Selected_plate_y = 147;
    public int Bowler_Selected_plate_y = 147;
    public int numRows;
    public Vector2 rowSize;
    public Vector2 windowMargin;
    public Vector2 listMargin;
    public int BatsManIndex = 2;
    public bool selectBatsman = true;
    public bool selectOpener = true;
    private GameObject gameObject1;
    public int LeagueSelectedNo;
    public float Yposition_PlayerAfterOut = 850f;
    public bool selectBowler = true;
    public int OverLimit = 2;
    //Quick Challenge
    private GameObject gameObject2;
   
    public int QC_Total_Star_First;
    public int QC_Total_Star_Second;
    public bool isTrophyWin_Condition = false;
    private GameObject subChallange1Object;
    private GameObject subChallange2Object;
    public bool showppopupflag;
    private float vSliderValue_PlayerAfterOut;
    /// <summary>
    /// The after-out list uses a shorter inertia window than the score card lists, 0.1 seconds
    /// against 0.5.
    /// </summary>
    private const float inertiaDuration_PlayerAfterOut = 0.1f;
    public Vector2 scrollPosition_PlayerAfterOut = Vector2.zero;
    public Vector2 playerScrollPosition_PlayerAfterOut;
    public int numRows_PlayerAfterOut;
    public Vector2 rowSize_PlayerAfterOut;
    public Vector2 windowMargin_PlayerAfterOut;
    public Vector2 listMargin_PlayerAfterOut;
    public int helpCount;
    public int BowlerIndex;
    public float Yposition_Player = 850f;
    public float Yposition_PlayerBowling = 850f;
    private Player_Details playerObject;
    public int Runner_Selected_plate_y;
    public int RunnerIndex;
    public bool OverChange=false;
	/// <summary>
	/// Eight team names in mixed case.
	/// </summary>
	private string[] Teams_lowerCase = new string[]{"India", "Pakistan", "South Africa", "West Indies", "Australia", "England", "New Zealand", "Sri Lanka"};
    private Rect touchZone_PlayerAfterOut;
    public Vector2 rowSize3;
    //Player
    private Rect touchZone_Player;
    private const float inertiaDuration_Player = 0.1f;
    public Vector2 scrollPosition_Player = Vector2.zero;
    public Vector2 playerScrollPosition_Player;
    public int numRows_Player;
    public Vector2 rowSize_Player;
    public Vector2 windowMargin_Player;
    public Vector2 listMargin_Player;
    
    //PlayerBowling
    private Rect touchZone_PlayerBowling;
    private bool isChampionsCupStart;
    private bool isQuickChallnegeStart;
    private bool isQuickmatchStart;
    public Vector2 rowSize2;
    private const float inertiaDuration_PlayerBowling = 0.1f;
    public Vector2 scrollPosition_PlayerBowling = Vector2.zero;
    public Vector2 playerScrollPosition_PlayerBowling;
    public int numRows_PlayerBowling;
    public Vector2 rowSize_PlayerBowling;
    public Vector2 windowMargin_PlayerBowling;
    public Vector2 listMargin_PlayerBowling;
    public List<Player_Details> playerSortedBattingTeamList;
    public List<Player_Details> playerSortedBowlingTeamList;
    public int Xpos;
    public int Ypos;
    public int WidhtTEX;
    public int HieghtTEX;
    public bool isMatchDraw = false;
    public bool isPlayerTeamWin = false;
    public bool isPlayerBatting;
    public bool isBattingOnly;
    public bool isBowlingOnly;
    public bool isBattingBowling;
    public int CurrentMatchRuns;
    public int TargetRuns;
    public int WicketCount;
    public int CurrentCoinsEarned;
    public bool isYouWin;
    public GameObject Cheergirls;
    public GameObject stadium;
    public GameObject YouWin_Plane;
    public GameObject FadeOut;
    public GameObject LoseGround_Camera;
    public GameObject LoseTexture_Camera;
    public GameObject WinTexture_Camera;
    public GameObject YouWin_CheerGirl_Camera;
    public GameObject TieTexture_Camera;
    public GameObject QuickChallengesTargetCamera;
    public bool CallWinOnce;
    public bool showWinScreen = false;
    public int count=0;
    public bool isCoinsAdded;
    public int isFlagTrue;
    public bool ispostFb = false;
    public bool isQuickChallengeWin = false;
    public int gemsRoundCount=0;
    public bool isGemsEarned=false;
    public bool showStamp=false;
    public int RewardGiven;
    public bool isResultScreenVideoShown = false;
    bool TournamentLoseFlag;
    public int otherGroupTeam_1;
    public int otherGroupTeam_2;
    public int cameraCount;
    public int controlCount;
    public int soundCount;
    public int commentraryCount;
    public int LiveScoreCount;
    private Rect touchZone_LiveScore_BallDetails;
    private const float inertiaDuration_LiveScore_BallDetails = 0.1f;
    public Vector2 scrollPosition_LiveScore_BallDetails = Vector2.zero;
    public Vector2 playerScrollPosition_LiveScore_BallDetails;
    public int numRows_LiveScore_BallDetails;
    public Vector2 rowSize_LiveScore_BallDetails;
    public Vector2 windowMargin_LiveScore_BallDetails;
    public Vector2 listMargin_LiveScore_BallDetails;
    public float Yposition_LiveScore_BallDetails = 850f;
    public Vector2 scrollPosition1 = Vector2.zero;
    public bool FullScoreBoard_Team1 = true;
    public bool FullScoreBoard_Team2 = false;
    public static int SelectedGroup;
    public bool T20_Team_1 = false;
    public bool T20_Team_2 = false;
    public bool T20_Team_3 = false;
    public bool T20_Team_4 = false;
    public bool T20_LeaderBoard_5000_Runs = false;
    public bool T20_LeaderBoard_Hattrick = false;
    public bool T20_LeaderBoard_Season_Winner = false;
    public bool isonce=false;
    private bool isAcceptedTerms_T20 = true;
    public bool T20_LeaderBoard_Daily_Winner = true;
    private Rect touchZone_T20_DailyWinner;
    private const float inertiaDuration_T20_DailyWinner = 0.5f;
    public Vector2 scrollPosition_T20_DailyWinner = Vector2.zero;
    public Vector2 playerScrollPosition_T20_DailyWinner;
    public int numRows_T20_DailyWinner;
    public Vector2 rowSize_T20_DailyWinner;
    public Vector2 windowMargin_T20_DailyWinner;
    public Vector2 listMargin_T20_DailyWinner;
    public GUIStyle t20DescriptionStyle;
    public float Yposition_T20_DailyWinner = 850f;
    //Colors Of Buttons
    public Color EnableColor = Color.white;
    /// <summary>
    /// A fully opaque grey-green, because alpha is 1. It is used alongside the plain white
    /// EnableColor.
    /// </summary>
    public Color DisableColor = new Color (0.5f, 0.6f, 0.5f, 1.0f);

    private Rect touchZone_T20_5000Runs;
    public Vector2 scrollPosition_T20_5000Runs = Vector2.zero;
    public Vector2 playerScrollPosition_T20_5000Runs;
    public int numRows_T20_5000Runs;
    public Vector2 rowSize_T20_5000Runs;
    public Vector2 windowMargin_T20_5000Runs;
    public Vector2 listMargin_T20_5000Runs;
    public float Yposition_T20_5000Runs = 850f;
    private Rect touchZone_T20_Hattrick;
    private const float inertiaDuration_T20_Hattrick = 0.1f;
    public Vector2 scrollPosition_T20_Hattrick = Vector2.zero;
    public Vector2 playerScrollPosition_T20_Hattrick;
    public int numRows_T20_Hattrick;
    public Vector2 rowSize_T20_Hattrick;
    public Vector2 windowMargin_T20_Hattrick;
    public Vector2 listMargin_T20_Hattrick;
    public float Yposition_T20_Hattrick = 850f;
    private Rect touchZone_T20_Season_Winner;
    private const float inertiaDuration_T20_Season_Winner = 0.1f;
    public Vector2 scrollPosition_T20_Season_Winner = Vector2.zero;
    public Vector2 playerScrollPosition_T20_Season_Winner;
    public int numRows_T20_Season_Winner;
    public Vector2 rowSize_T20_Season_Winner;
    public Vector2 windowMargin_T20_Season_Winner;
    public Vector2 listMargin_T20_Season_Winner;
    public float Yposition_T20_Season_Winner = 850f;
    public bool isgatchGame = false;

   public bool isAllowContinue;

    
    public static string jSonOutput;
    public static string js;
    public static string jsonoutput;
    public static bool isLoadIPLDATA = false;
    public float T20_FIXTURE_SCREEN_YPos;
    private bool isQuickMatch = false;
    private bool isQuickChallnege = false;
    private bool isChampionsCup = false;
    private bool isplaynearn = false;
    /// <summary>
    /// Static, so the current popup type is shared by all instances and kept across scene loads.
    /// </summary>
    private static POP_TYPE _currentPopUp;
    
    public ToggleAction[] buttonList;
    private ToggleAction toggleBtn;
    private int purchasedBalls;
    private int currentIndex;
    public static bool isPop = false;
    public static string pushMessage;
    private float incrementWelcomePos = 0f;
    private float incPosy = 0f;
    private GameObject starObject;

    public int TotalStar=0;
    private int primaryCoins =  0;
    private int secondary1Coins = 0;
    private int secondary2Coins = 0;
    /// <summary>
    /// Static map from an integer key to team name lists. Awake replaces it with a new empty
    /// dictionary every time any instance wakes.
    /// </summary>
    static Dictionary<int, System.Collections.Generic.List<string>> groupTeams;
    string todayTeam;
    string prevDayTeam;
    public string name = string.Empty;
    bool isUserGotReward = false;
    Vector2 scrollPosition_leaderboard=new Vector2();  
    public string faceBookPostMsg = string.Empty;
    private float setX = -723f;
    public int moveOut = -1;
    
    #region UI Requirements

    

    public int playerTeamIndex = 3;//3
    
    public int opponentTeamIndex = 4;//4

    static string isUserRegistered;
    public ArrayList Group_A = new ArrayList ();
    public ArrayList Group_B = new ArrayList ();

    public static bool isUserAllowToLogOut;

    public string Bat0;
    public string Bat1;
    public string Bat2;
    public int BatPowerMultiplier;
    public int BatNo;
    public int StarCount;
    public bool isLiveButton = false;
    public float x1;
    public float x2;
    public float x3;
    public float x4;


    public static int UserPrevious = 0;

    
    public int InGameGroundIndex=0;

    public bool SaveGamedataFlag=false;
    public bool IngameFlag=false;
    public bool isSureFlag=false;
    public string lastPlayedString;
    
    public bool ResetIpl=false;
	public int ballsRemaining;

    #region For GUI Position offset calculation.   
    public int TimeChecker = 0;
    public int sizeoffont = 0;
    public float Ypos1;
    public float a = 0f;
    public float b = 0f;
    public float c = 0f;
    public float d = 0f;
    public int size = 0;
    public string about;
    public float x6;
    public float x5;
    public float dayindicatorx;
    public float dayindicatory;
    public float timestatusPosX;
    public float timestatusPosY;
    public GameObject GroundObject;
    #endregion

    public bool isactivated = false;
    public bool isLoading = false;
    public bool isDisplayMessage;
    public bool isAddsFree_Clicked;

    #endregion

    /// <summary>
    /// Unity calls Awake once when the component loads, before Start. Other components can read
    /// current only after this has run.
    /// </summary>
    public void Awake ()
    {
        // Public arrays are serialized by Unity, so values saved in the scene override the field
        // initializers. Reassigning them here forces the code's text for these four arrays. Arrays
        // Three to Five of the sub-challenge icons are not reset here.
        QuickChallengeIconsDetail = new string[]{"Rule The Nation \nLeague", "Super Slogger \nLeague", "Get a Lob On \nLeague", "The Champions \nLeague", "Ultimate Winner \nLeague"};
        SubChallengeOneIconsDetail = new string[]{"ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND", "ROUND"};
        SubChallengeOneIcons = new string[]{"01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "15"};
        SubChallengeTwoIcons = new string[]{"16", "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28", "29", "30"};
        // These statics are reset on every Awake, including on a duplicate that is about to
        // destroy itself.
        IsIPLRewarded = false;
        isUserAllowToLogOut = false;
        version = 1;
        // Replaces the shared dictionary, so any team lists stored by an earlier instance are
        // dropped.
        groupTeams = new Dictionary<int, System.Collections.Generic.List<string>> ();
        isallowFbshare = false;
        isFBShare = false;
        dayindicatorx = 514.9f;
        isAllowWeeklyTornament = false;
        // PlayerPrefs.GetInt returns 0 when the key is missing, so this flag is false on a fresh
        // install until a non-zero value is saved.
        isLoginAsFacebookUser = PlayerPrefs.GetInt ("isLoginAsFacebookUser") != 0;
        Input.multiTouchEnabled = false;
        myRewardStyle = new GUIStyle ();
        myRewardStyle.wordWrap = true;
        // The first instance passes this check and keeps itself. A second instance, for example
        // one from reloading the starting scene, finds a different current and removes its own
        // object.
        if (current != null && current != this) {
            // Destroy is deferred until the end of the frame, and Awake does not return here. The
            // calls after this if statement still run on the duplicate.
            Destroy (gameObject);
        } else {
            // Keeps this object, along with the GUIManager on it, alive across scene loads, so its
            // fields act as state for the whole session.
            DontDestroyOnLoad (gameObject);
            current = this;
            myTransform = transform;
            // Adds a GUIManager only if none is present, so a prefab that already has one does not
            // get a second.
            if (myTransform.gameObject.GetComponent<GUIManager> () == null) {
                myTransform.gameObject.AddComponent<GUIManager> ();
            }
        }
        // A sleep timeout of -1 is Unity's never-sleep value, so the screen stays on while the
        // game runs.
        Screen.sleepTimeout = -1;
        // Multi-touch is disabled a second time here, so it is off once Awake finishes whichever
        // branch ran.
        Input.multiTouchEnabled = false;
        // These two calls run on every Awake, whether the instance keeps itself or is a duplicate.
        PushWeekly_TournamentMessage ();
        GetRewardCoinsInfo ();
        // Because the guard is static, the timetable request is started only by the first Awake in
        // the app run.
        if (!IsLoadIPlDataOnce) {
            IsLoadIPlDataOnce = true;
            GetTimeTableOfIPL ();
        }
        // Runs on every Awake, after the timetable request has been started.
        UpdateTimeFromServer ();
    }

}
