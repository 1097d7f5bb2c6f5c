/*
 * Drives the on-field batsman as a state machine. setCurrentStateTo stores a BATSMAN_STATES value,
 * puts that state's tick method into the _currentState delegate, and cross-fades the clip whose
 * position in InGamecontroller's BatsmanAnimationClips equals the state's numeric value.
 * FixedUpdate calls the delegate once per physics step while the game is in GAME_STATE.INGAME,
 * then ticks the Runner. A shot can come from four sources: a swipe read in the idle tick, the
 * joystick or arcade buttons drawn by BatsManOnGUI, or, when the computer bats, setopponentState,
 * which maps ball length, spin and the ball cursor's x position to a stroke. Shot ticks scrub the
 * frozen clip in step with the ball, enable the stroke's hit collider, and schedule a return clip
 * when the swing ends. Trigger contacts with the crease markers count completed runs, and
 * StrikeChange swaps the striker and non-striker records and their indices on GameManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BatsmanScript : MonoBehaviour
{
    /// <summary>
    /// Cached singleton. Awake, OnEnable and OnDestroy each set it back to null, so the next
    /// SharedInstance read searches the scene again instead of returning a destroyed or stale
    /// component.
    /// </summary>
    static BatsmanScript _instance = null;
    /// <summary>
    /// Lazy accessor. The first read after a reset runs a scene-wide search and caches the result.
    /// The search is costly, so the cache matters for the many per-frame reads. It returns null
    /// when no active BatsmanScript exists.
    /// </summary>
    public static BatsmanScript SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                // FindObjectOfType considers only active objects and returns the first match it
                // finds. With two batsmen in a scene, which one is returned is not defined.
                _instance = FindObjectOfType(typeof(BatsmanScript)) as BatsmanScript;
            }
            return _instance;
        }
    }

    /// <summary>
    /// Standing spot for the current hand. setBatsManType reassigns it from the
    /// "RH_BatsMan_idle_Pos" or "LH_BatsMan_idle_Pos" tagged object and moves the batsman there.
    /// </summary>
    public Transform batsManIdlePos;
    /// <summary>
    /// Last state stored by setCurrentStateTo, after any player-batting remap to a bounce variant.
    /// Its integer value indexes both BatsmanAnimationClips and shotColliders, so the enum order
    /// must match both tables.
    /// </summary>
    public BATSMAN_STATES currentState;
    public BATSMAN_TYPE batsManType;

    /// <summary>
    /// Tick method for the current state. FixedUpdate invokes it once per physics step. Comparisons
    /// such as `_currentState == new CurrentState(run)` work because C# delegate equality compares
    /// the target object and the method, not the delegate instance.
    /// </summary>
    public CurrentState _currentState;
    /// <summary>
    /// Animation component that plays every batsman clip. If it is not assigned in the Inspector,
    /// StartBatsMan takes it from the first child.
    /// </summary>
    public Animation animation_Child;
    Animation animation_Parent;
    /// <summary>
    /// Playback speed written to the new clip on each transition. Shot states set it to 0, which
    /// freezes the clip so SetShotspeed can drive normalizedTime by hand. Idle, run and scripted
    /// states use a real speed.
    /// </summary>
    public float animationShotSpeed;
    /// <summary>
    /// Speed used for the idle clips; copied into animationShotSpeed by the IDLE_STAND and IDLE_TAP
    /// setups.
    /// </summary>
    public float idleAnimationSpeed;

    /// <summary>
    /// Input helper. It turns swipes and joystick angles into BATSMAN_STATES values, and each shot
    /// setup writes its laftPower. StartBatsMan creates it on first use with the Shotjoystick
    /// reference.
    /// </summary>
    public SwipeControl objSwipe;
    /// <summary>
    /// Direction sampled from objSwipe on every state change, including non-shot states, so it
    /// always reflects the most recent transition.
    /// </summary>
    public Vector3 shotDirection;
    /// <summary>
    /// One slot per BATSMAN_STATES value (54 in all), filled by loadShotColliders. A slot stays
    /// null when no scene object is named for that state. Every access checks the slot first,
    /// except the dist calculation in setCurrentStateTo.
    /// </summary>
    public Transform[] shotColliders;
    /// <summary>
    /// Index into InGamecontroller.RunPositons. -1 means the batsman is standing at the crease. The
    /// first RUN turns it into a start slot; later runs flip it between the two ends.
    /// </summary>
    public int currentRunIndex;

    /// <summary>
    /// True when the current run is heading to, or has reached, the keeper-end crease line. RUN and
    /// the two crease-line triggers update it.
    /// </summary>
    public bool isBatsmanAtKeeperEnd;
    public bool isBatsManOut;
    /// <summary>
    /// Striker's record. StrikeChange swaps it with RunnerObject. RunComplete adds each completed
    /// run here, and StartBatsMan reads it for the 50 and 100 milestones.
    /// </summary>
    public Player_Details BatsmanObject;
    /// <summary>
    /// Non-striker's record. setBatsManDetailsObject loads it only when BatsmanObject is still
    /// null; after that only StrikeChange moves it.
    /// </summary>
    public Player_Details RunnerObject;
    /// <summary>
    /// Runs completed on the current ball. RunComplete increments it, every IDLE_TAP tick resets it
    /// to 0, and a RUN request is ignored once it reaches 4.
    /// </summary>
    public int RunningRuns;

    public GameObject JoystickControlObj;
    public GameObject Batsman_SlowMotionObj;

    public UMJDemo_Joystick Shotjoystick;
    /// <summary>
    /// Angle passed to objSwipe.getJoyStickShot together with minForceToHit when a joystick shot
    /// button is pressed.
    /// </summary>
    public int Tempangle = 90;
    /// <summary>
    /// Striker's run total captured at the previous StartBatsMan. Comparing it with the current
    /// total detects a ball on which the striker crossed 50 or 100.
    /// </summary>
    int myOldScore;

    public float SideMin;
    public float SideMax;
    /// <summary>
    /// Direction code set by each arcade button just before ArcadeModeControls. The value is chosen
    /// per button and per mode; nothing in this class reads it back.
    /// </summary>
    public int CurrenShotDirection;
    /// <summary>
    /// Gate for the arcade buttons. setCurrentStateTo clears it on every transition, and the idle
    /// states and the idle tick set it again. A tap therefore starts at most one shot until the
    /// batsman is back at idle.
    /// </summary>
    public bool isShotButtonVisible;
    /// <summary>
    /// Set after a stroke or loft button starts a joystick shot. While it is true, both buttons
    /// ignore further presses.
    /// </summary>
    public bool isJoystickShotPlayed;
    public int Xpos;
    public int Ypos;
    /// <summary>
    /// When true, BatsManOnGUI draws the left and right arrows that step the batsman sideways.
    /// </summary>
    public bool isBattingPos;
    /// <summary>
    /// Stays false on every transition and is set only by the shot setups. It decides whether
    /// setCurrentStateTo runs the shot bookkeeping: accuracy, AI roll, start point and scrub
    /// distance.
    /// </summary>
    public int TempW;
    public int TempH;
    bool isShotState;
    /// <summary>
    /// Mirrored mesh used for left-handers, paired with a z scale of -1. NormalMesh is restored for
    /// right-handers and for the entry and exit walks.
    /// </summary>
    public Mesh FlipMesh;
    public Mesh NormalMesh;
    public SkinnedMeshRenderer skinnedMeshRenderer;
    /// <summary>
    /// State applied by setCurrentStateAfter, and only while a shot is still scrubbing.
    /// </summary>
    public BATSMAN_STATES TempState;
    public bool isEnableSwipeHandler;
    public float minForceToHit;
    /// <summary>
    /// Outcome of setAIAccuracyMode's roll for the current shot. When the computer bats, a false
    /// value keeps the stroke's collider disabled, so the swing cannot make contact.
    /// </summary>
    public bool isAIShotColliderEnable;
    public bool isPlayJoyStickShot;
    /// <summary>
    /// Set on every scrubbing tick of the bigShot, hookBounce, legGlance, upperCut, scoop and both
    /// front-foot strokes. This class never clears it.
    /// </summary>
    public bool isShowSlowMotionShot;
    /// <summary>
    /// Set when a run is turned back. The next crease-line contact then does not count a run, and
    /// that contact clears it again.
    /// </summary>
    bool runCancel;
    /// <summary>
    /// True from a shot's setup until playReturnAnimationAfter begins. Shot ticks scrub only while
    /// it is true. It is cleared on every transition, so a non-shot state never scrubs.
    /// </summary>
    public bool setShotSpeed;
    /// <summary>
    /// Set true on every transition. It is cleared only when the player bats and the ball is in the
    /// accuracy zone. While it stays true for a player shot, SetShotspeed plays the clip at 1.2
    /// instead of scrubbing it.
    /// </summary>
    public bool isPlayWithNormalSpeed;
    /// <summary>
    /// Ball position at the moment a shot starts. SetShotspeed measures how far the ball has
    /// travelled from here.
    /// </summary>
    Vector3 startPoint;
    /// <summary>
    /// Normalized clip time the swing should reach when the ball arrives at the stroke's collider;
    /// for example, 0.642 for LEG_GLANCE. SetShotspeed maps ball progress onto 0 to this value.
    /// </summary>
    public float animationLength;
    /// <summary>
    /// Derived from animationLength: each shot setup subtracts 0.15 (PULL_BOUNCE uses a fixed
    /// 0.471), and SetShotspeed rewrites it to animationLength minus 0.1 on every call.
    /// </summary>
    public float batOffLength;
    /// <summary>
    /// Transform tagged "Ball_Cursor", looked up once in StartBatsMan. setopponentState reads its x
    /// position to choose the computer's shot.
    /// </summary>
    Transform BallCursor;
    Transform Ball;
    /// <summary>
    /// When true, SetShotspeed slides the batsman's x toward the ball while scrubbing. BYE_AREA,
    /// PULL_BOUNCE and BIG_SHOT turn it on, and IDLE_TAP turns it off.
    /// </summary>
    bool isAdjustPosition;
    /// <summary>
    /// Distance from the ball's start point to the stroke's collider, measured at shot start. It is
    /// the denominator in SetShotspeed's progress ratio, so a zero value would divide by zero.
    /// </summary>
    float dist;
    public Transform pos;
    /// <summary>
    /// True while the batsman is behind a crease line. RUN sets it false, and a crease-line trigger
    /// sets it true. It blocks CANCEL_RUN and stops a second run being counted on the same contact.
    /// </summary>
    public bool insideCrease;
    /// <summary>
    /// Crease-line marker at the keeper end. RUN enables it only when heading to run slot 0 or 1,
    /// so only the destination line can trigger.
    /// </summary>
    public Transform CreaseLineAtWK;
    /// <summary>
    /// Crease-line marker at the umpire end. RUN enables it only when heading to run slot 2 or 3.
    /// </summary>
    public Transform CreaseLineAtUmpire;
    /// <summary>
    /// Toggled each time a run starts, so it is true after an odd number of run starts. IDLE_STAND
    /// (when not out) and setBatsManDetailsObject then call StrikeChange, which clears it.
    /// </summary>
    public bool isStrikeChanged;
    /// <summary>
    /// True while the batsman stands at a crease end. IDLE_TAP and the CreaseEnd trigger set it,
    /// and starting a run clears it.
    /// </summary>
    public bool isBatsmanAtCreaseEndLine;
    /// <summary>
    /// Set by RunComplete and cleared by StrikeChange.
    /// </summary>
    public bool isLastBallRunComplete;
    /// <summary>
    /// World units moved per repeat-button pass of the side-step arrows.
    /// </summary>
    float sideStepsspeed = 0.3f;
    /// <summary>
    /// Vertical offset subtracted from the front-view arcade button rows. For example, the top row
    /// moves from 185 to 125.
    /// </summary>
    int tempX = 60;
    /// <summary>
    /// False from a shot's setup until disableShotColliders first runs. That first run flips it to
    /// true and starts the return clip, so the return clip starts once per shot even though the
    /// tick calls it every step.
    /// </summary>
    public bool isReturnAnimSet = true;

    /// <summary>
    /// Signature shared by every per-state tick method that _currentState can hold.
    /// </summary>
    public delegate void CurrentState();

    /// <summary>
    /// Clears the singleton cache and starts the batsman inside the crease with no pending strike
    /// change.
    /// </summary>
    private void Awake()
    {
        _instance = null;
        insideCrease = true;
        isStrikeChanged = false;
    }
    private void OnDestroy()
    {
        _instance = null;
    }
    /// <summary>
    /// Looks up the joystick controller object by name. StartBatsMan repeats the lookup if this one
    /// finds nothing.
    /// </summary>
    void Start()
    {
        JoystickControlObj = GameObject.Find("Controllers_MJ");
    }
    /// <summary>
    /// Per-entry and per-ball setup. It rebuilds the collider table and fills in any missing
    /// components. It then picks the opening state from the match state: walking in, a fun-mode
    /// leave, a milestone celebration, or taking guard. Finally it marks the batsman as standing at
    /// the crease.
    /// </summary>
    public void StartBatsMan()
    {
        // Runs on every call. It rebuilds the collider table from the scene and disables every
        // collider it finds, so no stroke collider stays active from the previous ball.
        loadShotColliders();

        if (JoystickControlObj == null)
        {
            JoystickControlObj = GameObject.Find("Controllers_MJ");
        }

        if (objSwipe == null)
        {
            // Created once and then reused. Later calls keep the same SwipeControl and with it the
            // same joystick reference.
            objSwipe = new SwipeControl(false, Shotjoystick);
        }
        if (animation_Parent == null)
        {
            animation_Parent = GetComponent<Animation>();
        }

        if (animation_Child == null)
        {
            // Clips play on the first child's Animation, so the child order in the prefab matters.
            animation_Child = gameObject.transform.GetChild(0).GetComponent<Animation>();
        }
        // A batsman walking in always starts with the entry walk, whatever his previous state was.
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND)
        {
            setCurrentStateTo(BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1);
        }
        else if (GameManager.SharedInstance.isFunMode || InGamecontroller.SharedInstance.currentState != INGAME_STATES.MATCH_END && InGamecontroller.SharedInstance.currentState != INGAME_STATES.INNING_END && InGamecontroller.SharedInstance.currentState != INGAME_STATES.BATSMAN_ENTERING_GROUND && InGamecontroller.SharedInstance.currentState != INGAME_STATES.START_BATSMAN_SELECT_SCREEN)
        {
            // && binds tighter than ||, so the branch is entered in fun mode regardless of match
            // state. Otherwise it is entered only when the match is not at a match end, innings
            // end, entry walk or batsman selection. The target is SKIP_SHOT in fun mode and
            // IDLE_STAND_TO_TAP otherwise.
            BATSMAN_STATES tempState = GameManager.SharedInstance.isFunMode ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.IDLE_STAND_TO_TAP;
            // Leaves the state alone if the batsman is already in the target state or still
            // celebrating, so a repeat call cannot restart either clip.
            if (currentState != tempState && currentState != BATSMAN_STATES.CENTURY)
            {
                // Milestone check against the score from the previous call. For example,
                // myOldScore 48 and BatsmanRuns 52 crosses 50; 97 and 101 crosses 100. Either case
                // starts the CENTURY state, whose tick returns to IDLE_STAND when its clip ends.
                if (!GameManager.SharedInstance.isFunMode && BatsmanObject != null && (myOldScore < 50 && BatsmanObject.BatsmanRuns >= 50 || myOldScore < 100 && BatsmanObject.BatsmanRuns >= 100))
                {
                    setCurrentStateTo(BATSMAN_STATES.CENTURY);
                }
                else
                {
                    setCurrentStateTo(GameManager.SharedInstance.isFunMode ? BATSMAN_STATES.SKIP_SHOT : BATSMAN_STATES.IDLE_STAND_TO_TAP);
                }
                // Records the score only after the check, so the next call compares against this
                // ball's total and a milestone triggers once.
                if (!GameManager.SharedInstance.isFunMode && BatsmanObject != null)
                {
                    myOldScore = BatsmanObject.BatsmanRuns;
                }
            }
        }

        if (BallCursor == null)
        {
            // The lookup runs only while the field is null. It expects a "Ball_Cursor" tagged
            // object to exist; with none, FindGameObjectWithTag returns null and .transform
            // throws.
            BallCursor = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
        }
        // Marks the batsman as standing at the crease, so the next RUN picks a fresh start slot
        // from the bowler's side.
        currentRunIndex = -1;
    }

    /// <summary>
    /// Loads the striker, and the non-striker the first time, from the batting team list by
    /// GameManager's indices. It then marks both as "Not out" and unavailable, applies the
    /// striker's handedness and position, and applies any pending strike change.
    /// </summary>
    public void setBatsManDetailsObject()
    {
        isBatsManOut = false;
        // On the first call both ends are filled. On later calls, such as a new batsman after a
        // wicket, only the striker slot is reloaded and the non-striker is kept.
        if (BatsmanObject == null)
        {
            if (InGamecontroller.SharedInstance.isPlayerBatting)
            {
                BatsmanObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex];
                RunnerObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.RunnerIndex];
            }
            else
            {
                BatsmanObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex];
                RunnerObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.RunnerIndex];
            }
        }
        else
        {
            if (InGamecontroller.SharedInstance.isPlayerBatting)
            {
                BatsmanObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BatsManIndex];
            }
            else
            {
                BatsmanObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BatsManIndex];
            }
        }
        setOutStatus();
        // Also moves the batsman to his idle spot and respawns the fielders for the new hand.
        setBatsManType(BatsmanObject.batsManType);
        // A pending change from an odd number of runs is applied after the striker is loaded. The
        // swap then moves the freshly loaded batsman to the non-striker slot and the kept runner
        // to strike.
        if (isStrikeChanged)
        {
            StrikeChange();
        }
    }

    /// <summary>
    /// Writes the flags through the team list using each record's PlayerId as the list index. It
    /// relies on every PlayerId matching that player's position in the list.
    /// </summary>
    void setOutStatus()
    {
        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            GameManager.SharedInstance.PlayerTeam[BatsmanObject.PlayerId].outStatus = "Not out";
            GameManager.SharedInstance.PlayerTeam[BatsmanObject.PlayerId].isAvailable = false;
            GameManager.SharedInstance.PlayerTeam[RunnerObject.PlayerId].outStatus = "Not out";
            GameManager.SharedInstance.PlayerTeam[RunnerObject.PlayerId].isAvailable = false;
        }
        else
        {
            GameManager.SharedInstance.OpponentTeam[BatsmanObject.PlayerId].outStatus = "Not out";
            GameManager.SharedInstance.OpponentTeam[BatsmanObject.PlayerId].isAvailable = false;
            GameManager.SharedInstance.OpponentTeam[RunnerObject.PlayerId].outStatus = "Not out";
            GameManager.SharedInstance.OpponentTeam[RunnerObject.PlayerId].isAvailable = false;
        }
    }
    void OnEnable()
    {
        _instance = null;
    }
    /// <summary>
    /// Runs at the physics rate. The batsman's tick goes first, so the Runner's update sees any
    /// state change the batsman made in the same step.
    /// </summary>
    void FixedUpdate()
    {
        // Nothing runs until a state has been set, and nothing runs outside the INGAME game state.
        // This also stops ticks once EnterGround switches to the bowler selection screen.
        if (_currentState == null || GameStates.currentState != GAME_STATE.INGAME)
        {
            return;
        }
        _currentState();
        if (Runner.SharedInstance != null)
        {
            Runner.SharedInstance.RunnerUpdate();
        }
    }
    /// <summary>
    /// Draws and polls the batting HUD on each call: joystick visibility, side-step arrows,
    /// joystick stroke and loft buttons, and the arcade shot buttons for each hand and camera view.
    /// Clicks go straight to setCurrentStateTo through joystickHandler or ArcadeModeControls.
    /// </summary>
    public void BatsManOnGUI()
    {
        // First visibility pass. The pass after the joystick buttons may switch the joystick again
        // using stricter conditions, and that second result is the one left in place.
        if (!GameManager.SharedInstance.isFunMode)
        {
            if (objSwipe != null)
            {
                if (GameManager.SharedInstance.isJoyStickMode && InGamecontroller.SharedInstance.isPlayerBatting)
                {
                    objSwipe.joystick.setJoyStick_ON();
                }
                else
                {
                    objSwipe.joystick.setJoyStick_OFF();
                }
            }
        }
        // Side-step arrows. Each repeat-button pass moves the batsman sideways by sideStepsspeed,
        // and x stays within about ±5.3 in either view.
        if (isBattingPos)
        {
            // In the back view screen left is world +x, so the left arrow increases x and the
            // right arrow decreases it.
            if (GameManager.SharedInstance.isBackview)
            {
                if (gui.RepeatButton(100, 290, 90, 90, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE))
                {
                    // -x > -5 is the same test as x < 5. For example, from x = 4.9 one step gives
                    // 5.2, and further presses stop there.
                    if (this.transform.position.x * -1 > -5)
                    {
                        this.transform.position = new Vector3(this.transform.position.x + sideStepsspeed, this.transform.position.y, this.transform.position.z);
                    }
                }
                if (gui.RepeatButton(742, 290, 90, 90, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE))
                {
                    // -x < 5 is the same test as x > -5, which stops the right arrow at the -5
                    // side.
                    if (this.transform.position.x * -1 < 5)
                    {
                        this.transform.position = new Vector3(this.transform.position.x - sideStepsspeed, this.transform.position.y, this.transform.position.z);
                    }
                }
            }
            else
            {
                // In the front view the arrows follow world x directly: left decreases x while x >
                // -5, and right increases it while x < 5.
                if (gui.RepeatButton(100, 290, 90, 90, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE))
                {
                    if (this.transform.position.x > -5)
                    {
                        this.transform.position = new Vector3(this.transform.position.x - sideStepsspeed, this.transform.position.y, this.transform.position.z);
                    }
                }
                if (gui.RepeatButton(742, 290, 90, 90, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE))
                {
                    if (this.transform.position.x < 5)
                    {
                        this.transform.position = new Vector3(this.transform.position.x + sideStepsspeed, this.transform.position.y, this.transform.position.z);
                    }
                }
            }
        }
        // Joystick-mode buttons, shown only while the player is batting.
        if (GameManager.SharedInstance.isJoyStickMode && InGamecontroller.SharedInstance.isPlayerBatting)
        {
            // The ternary draws the stroke button only when showStrokeButton is set. Otherwise the
            // condition is false and the button is neither drawn nor clickable.
            if (InGamecontroller.SharedInstance.showStrokeButton ? gui.Button(862, 552, 82, 84, IMAGE_TYPE.BTN_HUD_PLAY_SHOT_NORMAL, IMAGE_TYPE.BTN_HUD_PLAY_SHOT_ACTIVE) : false)
            {
                // One joystick shot per button press cycle. The press is also ignored unless the
                // match is in READY_TO_PLAY.
                if (!isJoystickShotPlayed)
                {
                    if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
                    {
                        // The flags are set even if joystickHandler finds no shot, in which case
                        // the button stays blocked with no swing played.
                        joystickHandler();
                        isJoystickShotPlayed = true;
                        isPlayJoyStickShot = true;
                    }
                }
            }
            // The last alternative already passes whenever coins are 500 or more, or general
            // power-ups are above 0. So the IPL and weekly clauses add only the case where their
            // own power-up count is above 0 while coins are under 500 and no general power-ups
            // remain.
            if (GameManager.SharedInstance.isPlayingIPL && (GameManager.SharedInstance.IPL_Total_PowerUp > 0 || GameManager.SharedInstance.Total_Coins >= 500) || GameManager.SharedInstance.isPlayingWeekly_Tournament && (GameManager.SharedInstance.Weekly_Total_PowerUp > 0 || GameManager.SharedInstance.Total_Coins >= 500) || (GameManager.SharedInstance.Total_Coins >= 500 || GameManager.SharedInstance.Total_PowerUp > 0))
            {
                // The loft button appears only when InGamecontroller.showLaftButton is set.
                if (InGamecontroller.SharedInstance.showLaftButton ? gui.Button(790, 552, 82, 84, IMAGE_TYPE.BTN_LOFT_NORMAL, IMAGE_TYPE.BTN_LOFT_ACTIVE) : false)
                {
                    if (!isJoystickShotPlayed)
                    {
                        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
                        {
                            // The loft flag is raised before the shot state is chosen, so code
                            // that reads isLaftShot during the swing sees it. Unlike the stroke
                            // button, this path leaves isPlayJoyStickShot unchanged.
                            InGamecontroller.SharedInstance.isLaftShot = true;
                            joystickHandler();
                            isJoystickShotPlayed = true;
                        }
                    }
                }
            }
        }

        if (!GameManager.SharedInstance.isFunMode)
        {
            // Second visibility pass. It also hides the joystick during the umpire's decision and
            // whenever the HUD is hidden.
            if (GameManager.SharedInstance.isJoyStickMode && InGamecontroller.SharedInstance.isPlayerBatting && InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION && InGamecontroller.SharedInstance.isDisplayHud)
            {
                objSwipe.joystick.setJoyStick_ON();
            }
            else
            {
                objSwipe.joystick.setJoyStick_OFF();
            }
        }

        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            // Arcade buttons are used in both fun mode and button mode, and only while the player
            // is batting.
            if (GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isButtonMode)
            {
                // No buttons are drawn while the fun-mode info is showing, during the umpire's
                // decision or pitch display, or after the ball has touched the bat.
                if (!GameManager.SharedInstance.showstartfunmodeinfo && InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION && InGamecontroller.SharedInstance.currentState != INGAME_STATES.SHOW_PITCH && !BallScript.SharedInstance.isHitToBat)
                {
                    // Each hand has its own layout for the back and front camera views. Every
                    // button maps to a fixed stroke, or to a random or ball-length choice between
                    // two strokes.
                    switch (batsManType)
                    {
                        case BATSMAN_TYPE.RH_BATSMAN:
                            if (GameManager.SharedInstance.isBackview)
                            {
                                // Each button is drawn twice over the same rectangle: an invisible
                                // GUIStyle.none button and the image button. A click on either one
                                // counts as a press.
                                if (gui.Button(600, 140, 120, 110, "", GUIStyle.none) || gui.Button(600, 140, 120, 110, IMAGE_TYPE.BTN_RH_TOP_NORMAL, IMAGE_TYPE.BTN_RH_TOP_ACTIVE, true))
                                {
                                    // The press counts only while isShotButtonVisible is set, that
                                    // is, while the batsman is idle and no other shot has started.
                                    if (isShotButtonVisible)
                                    {
                                        // Fun mode and normal mode use different direction codes
                                        // for the same button.
                                        CurrenShotDirection = (GameManager.SharedInstance.isFunMode ? 0 : 6);
                                        ArcadeModeControls(BATSMAN_STATES.COVER_DRIVE);
                                    }
                                }
                                if (gui.Button(650, 280, 120, 110, "", GUIStyle.none) || gui.Button(650, 280, 120, 110, IMAGE_TYPE.BTN_RH_MID_NORMAL, IMAGE_TYPE.BTN_RH_MID_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        CurrenShotDirection = (GameManager.SharedInstance.isFunMode ? 1 : 5);
                                        ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
                                    }
                                }
                                // The bottom pair of buttons exists only outside fun mode.
                                if (!GameManager.SharedInstance.isFunMode)
                                {
                                    if (gui.Button(580, 415, 120, 110, "", GUIStyle.none) || gui.Button(580, 415, 120, 110, IMAGE_TYPE.BTN_RH_BTM_NORMAL, IMAGE_TYPE.BTN_RH_BTM_ACTIVE, true))
                                    {
                                        if (isShotButtonVisible)
                                        {
                                            // Random.Range with int arguments excludes the upper
                                            // bound, so the roll is 0 to 9. Values 0 to 3 (40%)
                                            // give SCOOP and 4 to 9 (60%) give LATE_CUT.
                                            int randScoopOrCover2 = UnityEngine.Random.Range(0, 10);
                                            if (randScoopOrCover2 < 4)
                                            {
                                                CurrenShotDirection = 12;
                                                ArcadeModeControls(BATSMAN_STATES.SCOOP);
                                            }
                                            else
                                            {
                                                CurrenShotDirection = (GameManager.SharedInstance.isFunMode ? 6 : 4);
                                                // The isFunMode test can only pick 4 here, because
                                                // this block runs only outside fun mode.
                                                // setCurrentStateTo may still turn LATE_CUT into
                                                // UPPER_CUT for shorter balls.
                                                ArcadeModeControls(BATSMAN_STATES.LATE_CUT);
                                            }
                                        }
                                    }
                                }
                                if (gui.Button(215, 140, 120, 110, "", GUIStyle.none) || gui.Button(215, 140, 120, 110, IMAGE_TYPE.BTN_LFT_TOP_NORMAL, IMAGE_TYPE.BTN_LFT_TOP_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // Both arms of the conditional are 8, so the direction is
                                        // 8 in either mode.
                                        CurrenShotDirection = (GameManager.SharedInstance.isFunMode ? 8 : 8);
                                        ArcadeModeControls(BATSMAN_STATES.BIG_SHOT);
                                    }
                                }
                                if (gui.Button(170, 280, 120, 110, "", GUIStyle.none) || gui.Button(170, 280, 120, 110, IMAGE_TYPE.BTN_LFT_MID_NORMAL, IMAGE_TYPE.BTN_LFT_MID_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        CurrenShotDirection = (GameManager.SharedInstance.isFunMode ? 8 : 9);
                                        // PULL becomes PULL_BOUNCE inside setCurrentStateTo when
                                        // the ball length compares at or above SHORT_PITCHED.
                                        ArcadeModeControls(BATSMAN_STATES.PULL);
                                    }
                                }
                                if (!GameManager.SharedInstance.isFunMode)
                                {
                                    if (gui.Button(230, 415, 120, 110, "", GUIStyle.none) || gui.Button(230, 415, 120, 110, IMAGE_TYPE.BTN_LFT_BTM_NORMAL, IMAGE_TYPE.BTN_LFT_BTM_ACTIVE, true))
                                    {
                                        if (isShotButtonVisible)
                                        {
                                            // Roll 0 to 3 (40%) gives SCOOP with direction 0; 4 to
                                            // 9 (60%) gives LEG_GLANCE with direction 10 outside
                                            // fun mode.
                                            int randSweepOrLegbye = UnityEngine.Random.Range(0, 10);
                                            if (randSweepOrLegbye < 4)
                                            {
                                                CurrenShotDirection = 0;
                                                ArcadeModeControls(BATSMAN_STATES.SCOOP);
                                            }
                                            else
                                            {
                                                CurrenShotDirection = (GameManager.SharedInstance.isFunMode ? 9 : 10);
                                                ArcadeModeControls(BATSMAN_STATES.LEG_GLANCE);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Front-view layout. Rows sit tempX higher than their base y; for
                                // example, the top row is at 185 - 60 = 125.
                                if (gui.Button(225, (185 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(225, (185 - tempX), 120, 110, IMAGE_TYPE.BTN_LFT_TOP_NORMAL, IMAGE_TYPE.BTN_LFT_TOP_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // The top-left stroke depends on the indicator's ball
                                        // length: a BOUNCER gives UPPER_CUT with direction 5, and
                                        // any other length gives LATE_CUT with direction 4.
                                        switch (BallIndicatorScript.SharedInstance.ballLenghtType)
                                        {
                                            case BALL_LENGTH_TYPES.BOUNCER:
                                                CurrenShotDirection = 5;
                                                ArcadeModeControls(BATSMAN_STATES.UPPER_CUT);
                                                break;
                                            default:
                                                CurrenShotDirection = 4;
                                                ArcadeModeControls(BATSMAN_STATES.LATE_CUT);
                                                break;
                                        }
                                    }
                                }
                                if (gui.Button(160, (312 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(160, (312 - tempX), 120, 110, IMAGE_TYPE.BTN_LFT_MID_NORMAL, IMAGE_TYPE.BTN_LFT_MID_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        CurrenShotDirection = 5;
                                        ArcadeModeControls(BATSMAN_STATES.FRONTFOOT_COVER_DRIVE);
                                    }
                                }
                                if (gui.Button(230, (440 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(230, (440 - tempX), 120, 110, IMAGE_TYPE.BTN_LFT_BTM_NORMAL, IMAGE_TYPE.BTN_LFT_BTM_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // 40% STRAIGHT_DRIVE with direction 7, otherwise OFF_DRIVE
                                        // with direction 6.
                                        int randSweepOrOffDrive = UnityEngine.Random.Range(0, 10);
                                        if (randSweepOrOffDrive < 4)
                                        {
                                            CurrenShotDirection = 7;
                                            ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
                                        }
                                        else
                                        {
                                            CurrenShotDirection = 6;
                                            ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
                                        }
                                    }
                                }

                                if (gui.Button(600, (185 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(600, (185 - tempX), 120, 110, IMAGE_TYPE.BTN_RH_TOP_NORMAL, IMAGE_TYPE.BTN_RH_TOP_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // 40% SCOOP with direction 0, otherwise LEG_GLANCE with
                                        // direction 10. LEG_GLANCE may turn into LEG_GLANCE_BOUNCE
                                        // for a ball at BOUNCER length or above.
                                        int randScoopOrFlick = UnityEngine.Random.Range(0, 10);
                                        if (randScoopOrFlick < 4)
                                        {
                                            CurrenShotDirection = 0;
                                            ArcadeModeControls(BATSMAN_STATES.SCOOP);
                                        }
                                        else
                                        {
                                            CurrenShotDirection = 10;
                                            ArcadeModeControls(BATSMAN_STATES.LEG_GLANCE);
                                        }
                                    }
                                }
                                if (gui.Button(650, (312 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(650, (312 - tempX), 120, 110, IMAGE_TYPE.BTN_RH_MID_NORMAL, IMAGE_TYPE.BTN_RH_MID_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        CurrenShotDirection = 9;
                                        ArcadeModeControls(BATSMAN_STATES.PULL);
                                    }
                                }
                                if (gui.Button(580, (440 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(580, (440 - tempX), 120, 110, IMAGE_TYPE.BTN_RH_BTM_NORMAL, IMAGE_TYPE.BTN_RH_BTM_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // 40% STRAIGHT_DRIVE with direction 7, otherwise BIG_SHOT
                                        // with direction 8.
                                        int randCoverOrBigShot = UnityEngine.Random.Range(0, 10);
                                        if (randCoverOrBigShot < 4)
                                        {
                                            CurrenShotDirection = 7;
                                            ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
                                        }
                                        else
                                        {
                                            CurrenShotDirection = 8;
                                            ArcadeModeControls(BATSMAN_STATES.BIG_SHOT);
                                        }
                                    }
                                }
                            }
                            break;
                        // Left-hander layouts. The same screen positions map to strokes and
                        // direction codes suited to the other hand. These buttons take no
                        // isFunMode branches, but setBatsManType forces a right-hander in fun
                        // mode.
                        case BATSMAN_TYPE.LH_BATSMAN:
                            if (GameManager.SharedInstance.isBackview)
                            {
                                // Back view for a left-hander: the top-left button plays
                                // STRAIGHT_DRIVE with direction 8.
                                if (gui.Button(225, 140, 120, 110, "", GUIStyle.none) || gui.Button(225, 140, 120, 110, IMAGE_TYPE.BTN_LFT_TOP_NORMAL, IMAGE_TYPE.BTN_LFT_TOP_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        CurrenShotDirection = 8;
                                        ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
                                    }
                                }
                                if (gui.Button(160, 270, 120, 110, "", GUIStyle.none) || gui.Button(160, 270, 120, 110, IMAGE_TYPE.BTN_LFT_MID_NORMAL, IMAGE_TYPE.BTN_LFT_MID_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        CurrenShotDirection = 9;
                                        ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
                                    }
                                }
                                if (gui.Button(230, 400, 120, 110, "", GUIStyle.none) || gui.Button(230, 400, 120, 110, IMAGE_TYPE.BTN_LFT_BTM_NORMAL, IMAGE_TYPE.BTN_LFT_BTM_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // 40% SCOOP with direction 12, otherwise LATE_CUT with
                                        // direction 10.
                                        int randScoopOrLateCut2 = UnityEngine.Random.Range(0, 10);
                                        if (randScoopOrLateCut2 < 4)
                                        {
                                            CurrenShotDirection = 12;
                                            ArcadeModeControls(BATSMAN_STATES.SCOOP);
                                        }
                                        else
                                        {
                                            CurrenShotDirection = 10;
                                            ArcadeModeControls(BATSMAN_STATES.LATE_CUT);
                                        }
                                    }
                                }
                                if (gui.Button(600, 140, 120, 110, "", GUIStyle.none) || gui.Button(600, 140, 120, 110, IMAGE_TYPE.BTN_RH_TOP_NORMAL, IMAGE_TYPE.BTN_RH_TOP_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // Top-right button for a left-hander in back view:
                                        // BIG_SHOT with direction 6.
                                        CurrenShotDirection = 6;
                                        ArcadeModeControls(BATSMAN_STATES.BIG_SHOT);
                                    }
                                }
                                if (gui.Button(650, 280, 120, 110, "", GUIStyle.none) || gui.Button(650, 280, 120, 110, IMAGE_TYPE.BTN_RH_MID_NORMAL, IMAGE_TYPE.BTN_RH_MID_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        CurrenShotDirection = 5;
                                        ArcadeModeControls(BATSMAN_STATES.PULL);
                                    }
                                }
                                if (gui.Button(580, 415, 120, 110, "", GUIStyle.none) || gui.Button(580, 415, 120, 110, IMAGE_TYPE.BTN_RH_BTM_NORMAL, IMAGE_TYPE.BTN_RH_BTM_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // 40% STRAIGHT_DRIVE with direction 8, otherwise
                                        // LEG_GLANCE with direction 4.
                                        int randSquarcutcOrFlick = UnityEngine.Random.Range(0, 10);
                                        if (randSquarcutcOrFlick < 4)
                                        {
                                            CurrenShotDirection = 8;
                                            ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
                                        }
                                        else
                                        {
                                            CurrenShotDirection = 4;
                                            ArcadeModeControls(BATSMAN_STATES.LEG_GLANCE);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Front view for a left-hander. The top-right button uses the
                                // ball-length rule: BOUNCER gives UPPER_CUT with direction 9,
                                // anything else gives LATE_CUT with direction 8.
                                if (gui.Button(600, (185 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(600, (185 - tempX), 120, 110, IMAGE_TYPE.BTN_RH_TOP_NORMAL, IMAGE_TYPE.BTN_RH_TOP_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        switch (BallIndicatorScript.SharedInstance.ballLenghtType)
                                        {
                                            case BALL_LENGTH_TYPES.BOUNCER:
                                                CurrenShotDirection = 9;
                                                ArcadeModeControls(BATSMAN_STATES.UPPER_CUT);
                                                break;
                                            default:
                                                CurrenShotDirection = 8;
                                                ArcadeModeControls(BATSMAN_STATES.LATE_CUT);
                                                break;
                                        }
                                    }
                                }
                                if (gui.Button(650, (312 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(650, (312 - tempX), 120, 110, IMAGE_TYPE.BTN_RH_MID_NORMAL, IMAGE_TYPE.BTN_RH_MID_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        CurrenShotDirection = 9;
                                        ArcadeModeControls(BATSMAN_STATES.FRONTFOOT_COVER_DRIVE);
                                    }
                                }
                                if (gui.Button(580, (440 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(580, (440 - tempX), 120, 110, IMAGE_TYPE.BTN_RH_BTM_NORMAL, IMAGE_TYPE.BTN_RH_BTM_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // 40% STRAIGHT_DRIVE with direction 7, otherwise OFF_DRIVE
                                        // with direction 10.
                                        int randCoverOrSquareCut = UnityEngine.Random.Range(0, 10);
                                        if (randCoverOrSquareCut < 4)
                                        {
                                            CurrenShotDirection = 7;
                                            ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
                                        }
                                        else
                                        {
                                            CurrenShotDirection = 10;
                                            ArcadeModeControls(BATSMAN_STATES.OFF_DRIVE);
                                        }
                                    }
                                }

                                if (gui.Button(225, (185 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(225, (185 - tempX), 120, 110, IMAGE_TYPE.BTN_LFT_TOP_NORMAL, IMAGE_TYPE.BTN_LFT_TOP_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // Top-left button for a left-hander in front view:
                                        // LEG_GLANCE with direction 6, which may become
                                        // LEG_GLANCE_BOUNCE for a ball at BOUNCER length or above.
                                        CurrenShotDirection = 6;
                                        ArcadeModeControls(BATSMAN_STATES.LEG_GLANCE);
                                    }
                                }
                                if (gui.Button(160, (312 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(160, (312 - tempX), 120, 110, IMAGE_TYPE.BTN_LFT_MID_NORMAL, IMAGE_TYPE.BTN_LFT_MID_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        CurrenShotDirection = 5;
                                        ArcadeModeControls(BATSMAN_STATES.PULL);
                                    }
                                }
                                if (gui.Button(230, (440 - tempX), 120, 110, "", GUIStyle.none) || gui.Button(230, (440 - tempX), 120, 120, IMAGE_TYPE.BTN_LFT_BTM_NORMAL, IMAGE_TYPE.BTN_LFT_BTM_ACTIVE, true))
                                {
                                    if (isShotButtonVisible)
                                    {
                                        // 40% STRAIGHT_DRIVE with direction 7, otherwise BIG_SHOT
                                        // with direction 4.
                                        int randFrontfootSquarecutOrBigShot = UnityEngine.Random.Range(0, 10);
                                        if (randFrontfootSquarecutOrBigShot < 4)
                                        {
                                            CurrenShotDirection = 7;
                                            ArcadeModeControls(BATSMAN_STATES.STRAIGHT_DRIVE);
                                        }
                                        else
                                        {
                                            CurrenShotDirection = 4;
                                            ArcadeModeControls(BATSMAN_STATES.BIG_SHOT);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Empty constructor. Unity creates MonoBehaviours itself, so setup belongs in Awake, Start and
    /// StartBatsMan rather than here.
    /// </summary>
    public BatsmanScript()
    {
    }
    /// <summary>
    /// Entry point for arcade buttons. It stops the accuracy-ball movement before the shot state is
    /// set, the same order used by SwipeHandler and joystickHandler.
    /// </summary>
    public void ArcadeModeControls(BATSMAN_STATES state)
    {
        BallScript.SharedInstance.moveAccuracyBall = false;
        setCurrentStateTo(state);
    }
    /// <summary>
    /// Applies TempState only while a shot is still scrubbing. The string overload of CancelInvoke
    /// then cancels any pending or repeating Invoke of this name, so the state is applied once.
    /// </summary>
    public void setCurrentStateAfter()
    {
        if (setShotSpeed)
        {
            setCurrentStateTo(TempState);
            CancelInvoke("setCurrentStateAfter");
        }
    }

    /// <summary>
    /// Coroutine overload: waits the given number of seconds, then switches to the given state
    /// whatever the batsman is doing at that moment.
    /// </summary>
    IEnumerator setCurrentStateAfter(BATSMAN_STATES state, float sec)
    {
        yield return new WaitForSeconds(sec);
        setCurrentStateTo(state);
    }

    /// <summary>
    /// Marks the batsman as out of his crease, which allows CANCEL_RUN and lets the next
    /// crease-line contact count a run.
    /// </summary>
    void creaseDeley()
    {
        insideCrease = false;
    }

    /// <summary>
    /// Central transition. It stores the state and resets the per-shot flags, remaps player strokes
    /// to bounce variants, and runs the state's own setup. It then plays the state's clip, does the
    /// shot bookkeeping for strokes, and enables the hit collider when contact is allowed. Both the
    /// RUN and CANCEL_RUN setups can return early, which skips the clip change but keeps the stored
    /// state and the reset flags.
    /// </summary>
    public void setCurrentStateTo(BATSMAN_STATES state)
    {
        currentState = state;
        // These resets happen on every transition. Shot setups set them again; AI branches in
        // setopponentState clear isUsedBatPos after the call, because this line would undo an
        // earlier clear.
        isShotState = false;
        isShotButtonVisible = false;
        BallScript.SharedInstance.isUsedBatPos = true;
        setShotSpeed = false;
        // Only player strokes are remapped. The computer's choices in setopponentState already
        // name the bounce variants directly.
        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            switch (currentState)
            {
                case BATSMAN_STATES.HOOK:
                    // For example, a player HOOK against a ball whose length compares at or above
                    // BOUNCER plays HOOK_BOUNCE; a shorter comparison keeps HOOK.
                    currentState = (BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.BOUNCER ? BATSMAN_STATES.HOOK_BOUNCE : BATSMAN_STATES.HOOK);
                    break;
                case BATSMAN_STATES.PULL:
                    currentState = (BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.SHORT_PITCHED ? BATSMAN_STATES.PULL_BOUNCE : BATSMAN_STATES.PULL);
                    break;
                case BATSMAN_STATES.LEG_GLANCE:
                    currentState = (BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.BOUNCER ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.LEG_GLANCE);
                    break;
                case BATSMAN_STATES.SQUARE_CUT:
                    currentState = (BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.SHORT_PITCHED ? BATSMAN_STATES.SQUARE_CUT_BOUNCE : BATSMAN_STATES.SQUARE_CUT);
                    break;
                case BATSMAN_STATES.LATE_CUT:
                    // LATE_CUT has its own mapping: at SHORT_PITCHED or above it becomes
                    // UPPER_CUT, not LATE_CUT_BOUNCE.
                    currentState = (BallIndicatorScript.SharedInstance.GetBallLengthType() >= BALL_LENGTH_TYPES.SHORT_PITCHED ? BATSMAN_STATES.UPPER_CUT : BATSMAN_STATES.LATE_CUT);
                    break;
            }
        }
        switch (currentState)
        {
            // Neutral stance used after a celebration. It applies a pending strike change unless
            // the striker is out, then reapplies handedness, which also returns him to his idle
            // spot and respawns the fielders.
            case BATSMAN_STATES.IDLE_STAND:
                _currentState = new CurrentState(idle);
                animationShotSpeed = idleAnimationSpeed;
                if (isStrikeChanged && !isBatsManOut)
                {
                    StrikeChange();
                }
                if (BatsmanObject != null)
                {
                    setBatsManType(BatsmanObject.batsManType);
                }
                // A y angle of 270 restores the batting facing, which a run's LookAt may have
                // changed.
                transform.eulerAngles = new Vector3(0, 270, 0);
                disableShotCollidersOnIdle();
                break;
            // Taking guard for a new ball. It resets the run bookkeeping, stands the Runner,
            // reopens the shot buttons and clears any leftover stroke colliders.
            case BATSMAN_STATES.IDLE_TAP:
            case BATSMAN_STATES.IDLE_STAND_TO_TAP:
                _currentState = new CurrentState(idle);
                animationShotSpeed = idleAnimationSpeed;
                currentRunIndex = -1;
                isBatsmanAtCreaseEndLine = true;
                insideCrease = true;
                Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
                isEnableSwipeHandler = false;
                isShotButtonVisible = true;
                isAdjustPosition = false;
                disableShotCollidersOnIdle();
                break;
            // Stroke setup pattern, repeated for each stroke below. Speed 0 freezes the clip so
            // SetShotspeed drives it. animationLength is the normalized time to reach when the
            // ball arrives, and batOffLength is that value minus 0.15; for example, 0.678 - 0.15 =
            // 0.528. laftPower is the stroke's loft level on objSwipe.
            case BATSMAN_STATES.BYE_AREA:
                _currentState = new CurrentState(byeArea);
                isShotState = true;
                animationLength = 0.678f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                // The batsman slides toward the ball's x while this stroke is scrubbed.
                isAdjustPosition = true;
                objSwipe.laftPower = LAFT_POWER.LOW;
                break;
            case BATSMAN_STATES.LEG_GLANCE:
                _currentState = new CurrentState(legGlance);
                isShotState = true;
                animationLength = 0.642f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.LOW;
                break;
            // Bounce variant of the leg glance: a shorter swing window (0.547) and high loft,
            // compared with the plain glance's 0.642 and low loft.
            case BATSMAN_STATES.LEG_GLANCE_BOUNCE:
                _currentState = new CurrentState(legGlanceBounce);
                isShotState = true;
                animationLength = 0.547f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            case BATSMAN_STATES.HOOK:
                _currentState = new CurrentState(hook);
                isShotState = true;
                animationLength = 0.81f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            case BATSMAN_STATES.HOOK_BOUNCE:
                _currentState = new CurrentState(hookBounce);
                isShotState = true;
                animationLength = 0.484f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            case BATSMAN_STATES.PULL:
                _currentState = new CurrentState(pull);
                isShotState = true;
                animationLength = 0.81f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            // PULL_BOUNCE uses a fixed batOffLength of 0.471 rather than the length minus 0.15.
            // SetShotspeed still overwrites it with animationLength - 0.1 once scrubbing starts.
            case BATSMAN_STATES.PULL_BOUNCE:
                _currentState = new CurrentState(pullBounce);
                isShotState = true;
                animationLength = 0.502f;
                batOffLength = (0.471f);
                animationShotSpeed = 0;
                isAdjustPosition = true;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            // BIG_SHOT also slides toward the ball's x during the scrub, and its tick raises
            // isShowSlowMotionShot.
            case BATSMAN_STATES.BIG_SHOT:
                _currentState = new CurrentState(bigShot);
                isShotState = true;
                animationLength = 0.663f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                isAdjustPosition = true;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            case BATSMAN_STATES.ON_DRIVE:
                _currentState = new CurrentState(onDrive);
                isShotState = true;
                animationLength = 0.509f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.MEDIUM;
                break;
            case BATSMAN_STATES.STRAIGHT_DRIVE:
                _currentState = new CurrentState(straightDrive);
                isShotState = true;
                animationLength = 0.575f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            case BATSMAN_STATES.OFF_DRIVE:
                _currentState = new CurrentState(offDrive);
                isShotState = true;
                animationLength = 0.435f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.LOW;
                break;
            case BATSMAN_STATES.COVER_DRIVE:
                _currentState = new CurrentState(coverDrive);
                isShotState = true;
                animationLength = 0.525f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.MEDIUM;
                break;
            case BATSMAN_STATES.FRONTFOOT_COVER_DRIVE:
                _currentState = new CurrentState(frontFootCoverDrive);
                isShotState = true;
                animationLength = 0.704f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            case BATSMAN_STATES.FRONTFOOT_OFF_DRIVE:
                _currentState = new CurrentState(frontFootOffDrive);
                isShotState = true;
                animationLength = 0.689f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            // SCOOP is chosen either by the 40% arcade rolls or directly by the computer.
            case BATSMAN_STATES.SCOOP:
                _currentState = new CurrentState(scoop);
                isShotState = true;
                animationLength = 0.536f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            case BATSMAN_STATES.SQUARE_CUT:
                _currentState = new CurrentState(squareCut);
                isShotState = true;
                animationLength = 0.718f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.LOW;
                break;
            case BATSMAN_STATES.SQUARE_CUT_BOUNCE:
                _currentState = new CurrentState(squareCutBounce);
                isShotState = true;
                animationLength = 0.565f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            case BATSMAN_STATES.UPPER_CUT:
                _currentState = new CurrentState(upperCut);
                isShotState = true;
                animationLength = 0.549f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            // Plain LATE_CUT keeps low loft and the longest window among the cuts (0.809).
            // Player-chosen late cuts may already have become UPPER_CUT above.
            case BATSMAN_STATES.LATE_CUT:
                _currentState = new CurrentState(lateCut);
                isShotState = true;
                animationLength = 0.809f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.LOW;
                break;
            case BATSMAN_STATES.LATE_CUT_BOUNCE:
                _currentState = new CurrentState(lateCutBounce);
                isShotState = true;
                animationLength = 0.561f;
                batOffLength = (animationLength - 0.15f);
                animationShotSpeed = 0;
                objSwipe.laftPower = LAFT_POWER.HIGH;
                break;
            // Delegate equality makes the first test true only while already running. That case is
            // never the crease delegate, so the second test changes nothing. Result: a RUN request
            // is ignored while running, or once 4 runs are done on this ball.
            case BATSMAN_STATES.RUN:
                if ((_currentState == new CurrentState(run)) && _currentState != new CurrentState(creaseBatAction) || RunningRuns >= 4)
                {
                    return;
                }
                isBatsmanAtCreaseEndLine = false;
                // Undoes a left-hander's mirrored z scale while running.
                transform.localScale = new Vector3(1, 1, 1);
                _currentState = new CurrentState(run);
                animationShotSpeed = Runner.SharedInstance.runAnimationspeed;
                // First run from the crease: the start slot is 0 for a left-side bowler and 1
                // otherwise, and the batsman jumps to that slot's position.
                if (currentRunIndex == -1)
                {
                    currentRunIndex = (InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 1);
                    transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
                }
                // The target is found by reflecting the index. A left-side bowler uses 2 - i
                // (0↔2), and a right-side one uses 4 - i (1↔3). For example, right side: -1 → 1 →
                // 3 on the first run, then 1 on the second.
                if (InGamecontroller.SharedInstance.isLeftSideBowler)
                {
                    currentRunIndex = 2 - currentRunIndex;
                }
                else
                {
                    currentRunIndex = 4 - currentRunIndex;
                }
                transform.LookAt(InGamecontroller.SharedInstance.RunPositons[currentRunIndex]);
                insideCrease = false;
                // Only the destination end's crease line is enabled, so only arriving at the far
                // end can count a run.
                CreaseLineAtWK.gameObject.SetActive((currentRunIndex == 0 || currentRunIndex == 1 ? true : false));
                CreaseLineAtUmpire.gameObject.SetActive((currentRunIndex == 2 || currentRunIndex == 3 ? true : false));
                isBatsmanAtKeeperEnd = (currentRunIndex == 0 || currentRunIndex == 1 ? true : false);
                Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
                CameraManager.SharedInstance.BatsManRunningCamera.enabled = true;
                // Starts the bowler moving toward the ball once a run begins, if fielding has not
                // started that already.
                if (!Fielder.fieldingActivated && !Fielder.MoveBowlerTowardBall)
                {
                    Fielder.MoveBowlerTowardBall = true;
                }
                // Toggled once per run start. Two runs leave it unchanged, and one or three leave
                // a pending strike change.
                isStrikeChanged = !isStrikeChanged;
                break;
            case BATSMAN_STATES.RUNNER_STAND:
                _currentState = new CurrentState(runnerStand);
                animationShotSpeed = Runner.SharedInstance.idleAnimationSpeed;
                Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
                // Stopping the clip here is followed by the generic Stop and CrossFade below, so
                // the RUNNER_STAND clip starts from its beginning.
                animation_Child.Stop();
                break;
            // Allowed only while running and outside the crease. The cancelRun tick re-enters RUN
            // on the next step. The early-return test there passes because the delegate is now
            // cancelRun, and the index flip turns the batsman back. Example: heading to slot 3, he
            // turns to slot 1, and isStrikeChanged toggles back to its value before the run.
            case BATSMAN_STATES.CANCEL_RUN:
                if ((_currentState != new CurrentState(run)) || insideCrease)
                {
                    return;
                }
                _currentState = new CurrentState(cancelRun);
                animationShotSpeed = Runner.SharedInstance.cancelAnimationSpeed;
                // Stops the arrival back at the starting line from counting as a run.
                runCancel = true;
                Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
                break;
            case BATSMAN_STATES.SKIP_SHOT:
                // SKIP_SHOT plays its clip at normal speed. Its tick keeps the colliders off and, in
                // fun mode, takes guard when the clip ends.
                animationShotSpeed = 1;
                _currentState = new CurrentState(skipShot);
                break;
            // Entered when the batsman reaches a CreasePoint while running. He keeps moving
            // forward under creaseBatAction, and the Runner is told the same state.
            case BATSMAN_STATES.CREASE_BAT:
                _currentState = new CurrentState(creaseBatAction);
                Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CREASE_BAT);
                break;
            // After a dismissal: faces the usual hand, plays the clip at normal speed and restarts
            // the Runner. The tick moves the match to BATSMAN_EXIT_GROUND when the clip ends.
            case BATSMAN_STATES.DISSAPOINTMENT:
                _currentState = new CurrentState(dissapointMent);
                animationShotSpeed = 1;
                setBatsManType(BatsmanObject.batsManType);
                Runner.SharedInstance.StartRunner();
                break;
            // Jumps to the exit point with the normal mesh and unmirrored scale, then walks
            // forward under ExitGround. selectBatsman lets the next batsman be chosen.
            case BATSMAN_STATES.EXIT_GROUND:
                _currentState = new CurrentState(ExitGround);
                animationShotSpeed = 1;
                skinnedMeshRenderer.sharedMesh = NormalMesh;
                transform.localScale = new Vector3(1, 1, 1);
                transform.position = InGamecontroller.SharedInstance.ExitPosition.position;
                transform.rotation = InGamecontroller.SharedInstance.ExitPosition.rotation;
                Runner.SharedInstance.StartRunner();
                GameManager.SharedInstance.selectBatsman = true;
                break;
            // Loads the batsman records first; that call moves him to the idle spot, and the lines
            // after it place him at the entry point. The walk clip plays at normal speed with the
            // joystick hidden.
            case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
                setBatsManDetailsObject();
                transform.position = InGamecontroller.SharedInstance.BatsManEnterPosition.position;
                transform.eulerAngles = InGamecontroller.SharedInstance.BatsManEnterPosition.eulerAngles;
                _currentState = new CurrentState(EnterGround);
                animationShotSpeed = 1;
                skinnedMeshRenderer.sharedMesh = NormalMesh;
                transform.localScale = new Vector3(1, 1, 1);
                objSwipe.joystick.setJoyStick_OFF();
                break;
            // Same setup as entry type 1; only the state value differs, so a different clip index
            // plays.
            case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
                setBatsManDetailsObject();
                transform.position = InGamecontroller.SharedInstance.BatsManEnterPosition.position;
                transform.eulerAngles = InGamecontroller.SharedInstance.BatsManEnterPosition.eulerAngles;
                _currentState = new CurrentState(EnterGround);
                animationShotSpeed = 1;
                skinnedMeshRenderer.sharedMesh = NormalMesh;
                transform.localScale = new Vector3(1, 1, 1);
                objSwipe.joystick.setJoyStick_OFF();
                break;
            // Only the tick is set. animationShotSpeed keeps the value left by the previous state.
            case BATSMAN_STATES.CENTURY:
                _currentState = new CurrentState(century);
                break;
        }
        // The clip index is the state's enum value. A clip is added to the child Animation the
        // first time it is needed, under its own name, so later lookups find it.
        string clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name;
        if (animation_Child[clipName] == null)
        {
            animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState], clipName);
        }
        // Stop halts and rewinds every clip, so the new clip starts from its beginning at the
        // speed chosen above.
        animation_Child.Stop();
        animation_Child[clipName].speed = animationShotSpeed;
        animation_Child.CrossFade(clipName);
        shotDirection = objSwipe.getSwipeDirection();
        // Stroke bookkeeping. The accuracy type is fixed and the computer rolls for contact. The
        // ball's position becomes the scrub start, and dist is measured to this stroke's collider.
        // For example, with the ball 10 units from the collider, dist = 10.
        if (isShotState)
        {
            BallScript.SharedInstance.setShotAccuracyType();
            if (!InGamecontroller.SharedInstance.isPlayerBatting)
            {
                setAIAccuracyMode();
            }
            isEnableSwipeHandler = false;
            startPoint = BallScript.SharedInstance.transform.position;
            setShotSpeed = true;
            isReturnAnimSet = false;
            // Indexes shotColliders without a null check, so every stroke state needs its collider
            // object in the scene.
            dist = Vector3.Distance(shotColliders[(int)currentState].position, startPoint);
        }
        // The default is normal-speed playback; only the contact branch below clears it, and only
        // for the player.
        isPlayWithNormalSpeed = true;
        if (_currentState != new CurrentState(idle))
        {
            // Contact is allowed for the computer when its roll succeeded, and for the player when
            // the ball is in the accuracy zone. A player swing outside the zone keeps normal speed
            // and no collider, so it plays through without touching the ball.
            if (!InGamecontroller.SharedInstance.isPlayerBatting && isAIShotColliderEnable || InGamecontroller.SharedInstance.isPlayerBatting && BallScript.SharedInstance.isInAccuracyZone)
            {
                if (InGamecontroller.SharedInstance.isPlayerBatting)
                {
                    isPlayWithNormalSpeed = false;
                }
                enableShotCollider(currentState);
            }
        }
    }
    /// <summary>
    /// Fun mode always uses a right-hander. A left-hander is mirrored with a z scale of -1 and
    /// FlipMesh. Either hand is then moved to its tagged idle spot, and the fielders are respawned.
    /// </summary>
    public void setBatsManType(BATSMAN_TYPE type)
    {
        batsManType = GameManager.SharedInstance.isFunMode ? BATSMAN_TYPE.RH_BATSMAN : type;
        switch (batsManType)
        {
            case BATSMAN_TYPE.RH_BATSMAN:
                transform.localScale = new Vector3(1, 1, 1);
                batsManIdlePos = GameObject.FindGameObjectWithTag("RH_BatsMan_idle_Pos").transform;
                skinnedMeshRenderer.sharedMesh = NormalMesh;
                break;
            case BATSMAN_TYPE.LH_BATSMAN:
                transform.localScale = new Vector3(1, 1, -1);
                batsManIdlePos = GameObject.FindGameObjectWithTag("LH_BatsMan_idle_Pos").transform;
                skinnedMeshRenderer.sharedMesh = FlipMesh;
                break;
        }
        transform.position = batsManIdlePos.position;
        InGamecontroller.SharedInstance.spawnFielders();
    }
    void SwipeHandler()
    {
        // objSwipe returns NONE until it recognises a swipe, and NONE leaves the state untouched.
        BATSMAN_STATES state = objSwipe.GetSwipe();
        if (state != BATSMAN_STATES.NONE)
        {
            BallScript.SharedInstance.moveAccuracyBall = false;
            setCurrentStateTo(state);
        }
    }
    void joystickHandler()
    {
        // Builds a shot from Tempangle and minForceToHit. A NONE result, such as a push below the
        // force limit, plays nothing.
        BATSMAN_STATES state = objSwipe.getJoyStickShot(Tempangle, minForceToHit);
        if (state != BATSMAN_STATES.NONE)
        {
            BallScript.SharedInstance.moveAccuracyBall = false;
            setCurrentStateTo(state);
        }
    }
    /// <summary>
    /// Rolls whether the computer's stroke may make contact. Random.Range(0, 100) gives 0 to 99.
    /// Difficulty 0 passes 96 of 100 rolls, difficulty 1 passes 99, and difficulty 2 always passes.
    /// Any other stored index leaves contact disabled.
    /// </summary>
    void setAIAccuracyMode()
    {
        isAIShotColliderEnable = false;
        switch (PlayerPrefs.GetInt("DifficultyIndex"))
        {
            case 0:
                if (UnityEngine.Random.Range(0, 100) <= 95)
                {
                    isAIShotColliderEnable = true;
                }
                break;
            case 1:
                if (UnityEngine.Random.Range(0, 100) <= 98)
                {
                    isAIShotColliderEnable = true;
                }
                break;
            case 2:
                if (UnityEngine.Random.Range(0, 100) <= 100)
                {
                    isAIShotColliderEnable = true;
                }
                break;
        }
    }
    /// <summary>
    /// Tick shared by the idle states. It moves from the stance clip to the tap clip, can
    /// auto-start fun-mode play, resets per-ball run state, and reads swipes when swipe control is
    /// active.
    /// </summary>
    public void idle()
    {
        switch (currentState)
        {
            case BATSMAN_STATES.IDLE_STAND:
                break;
            case BATSMAN_STATES.IDLE_STAND_TO_TAP:
                // Waits for the stance clip to finish before taking guard.
                if (!animation_Child.isPlaying)
                {
                    setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
                }
                break;
            case BATSMAN_STATES.IDLE_TAP:
                // In fun mode, a batsman who is not out starts play himself during the pitch
                // display, once InGamecontroller allows it and moveOut is negative.
                if (GameManager.SharedInstance.isFunMode && !isBatsManOut && InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH && InGamecontroller.SharedInstance.isStartPlayingFunMode && GameManager.SharedInstance.moveOut < 0)
                {
                    setBatsManType(batsManType);
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_GAMEPLAY);
                }
                // Reset on every IDLE_TAP step, so each ball starts with no computer run decision
                // and no runs completed.
                InGamecontroller.SharedInstance.AIRunDecision = false;
                RunningRuns = 0;
                break;
        }
        if (!GameManager.SharedInstance.isButtonMode)
        {
            if (!GameManager.SharedInstance.isJoyStickMode)
            {
                if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
                {
                    // A swipe counts only if it starts outside five HUD rectangles (x, y, width,
                    // height), so taps on buttons there do not trigger shots.
                    if (InGamecontroller.SharedInstance.isPlayerBatting && BallScript.SharedInstance != null && !gui.Contains(0, 0, 150, 150) && !gui.Contains(893, 533, 150, 150) && !gui.Contains(10, 228, 83, 66) && !gui.Contains(496, 155, 317, 57) && !gui.Contains(175, 561, 83, 66))
                    {
                        SwipeHandler();
                    }
                }
            }
        }
        // Set on every idle step, so a shot button press stays accepted as long as the batsman
        // idles.
        isShotButtonVisible = true;
    }

    /// <summary>
    /// Plays the follow-through clip after a stroke. Bounce variants and UPPER_CUT use the clip one
    /// place after their own, and every other stroke uses the clip 22 places after. In fun or
    /// button mode, if the ball missed bat and body, the batsman takes guard again once the clip
    /// ends.
    /// </summary>
    IEnumerator playReturnAnimationAfter(float sec)
    {
        int clipOffset = 0;
        switch (currentState)
        {
            case BATSMAN_STATES.HOOK_BOUNCE:
                clipOffset = 1;
                break;
            case BATSMAN_STATES.PULL_BOUNCE:
                clipOffset = 1;
                break;
            case BATSMAN_STATES.LEG_GLANCE_BOUNCE:
                clipOffset = 1;
                break;
            case BATSMAN_STATES.SQUARE_CUT_BOUNCE:
                clipOffset = 1;
                break;
            case BATSMAN_STATES.LATE_CUT_BOUNCE:
                clipOffset = 1;
                break;
            case BATSMAN_STATES.UPPER_CUT:
                clipOffset = 1;
                break;
            default:
                clipOffset = 22;
                break;
        }
        string clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState + clipOffset].name;
        if (animation_Child[clipName] == null)
        {
            animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState + clipOffset], clipName);
        }
        // Cleared before the wait, so shot ticks stop scrubbing and SetShotspeed does not fight
        // the return clip during the delay.
        setShotSpeed = false;
        yield return new WaitForSeconds(sec);
        animation_Child[clipName].speed = 1;
        animation_Child.CrossFade(clipName);
        // Sample applies the pose immediately rather than on the next animation update.
        animation_Child.Sample();
        if ((GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isButtonMode) && (InGamecontroller.SharedInstance.isPlayerBatting && !BallScript.SharedInstance.isHitToBat) && !BallScript.SharedInstance.isHitToBody)
        {
            // Waits the clip length plus 0.2 seconds. For a 1.0 s clip, IDLE_TAP follows 1.2 s
            // after the return clip starts.
            yield return new WaitForSeconds(animation_Child[clipName].length + 0.2f);
            setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
        }
    }
    /// <summary>
    /// Shot tick pattern used by every stroke below. While the stroke is scrubbing and its clip is
    /// playing, SetShotspeed drives it. Otherwise disableShotColliders turns off every stroke
    /// collider and, on its first call, starts the return clip.
    /// </summary>
    void straightDrive()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void onDrive()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    /// <summary>
    /// Also raises the slow-motion flag on each scrubbing step.
    /// </summary>
    void bigShot()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            isShowSlowMotionShot = true;
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void pull()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void hook()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    /// <summary>
    /// Raises the slow-motion flag while scrubbing; the plain HOOK tick does not.
    /// </summary>
    void hookBounce()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            isShowSlowMotionShot = true;
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void pullBounce()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    /// <summary>
    /// The plain leg glance raises the slow-motion flag; its bounce variant does not.
    /// </summary>
    void legGlance()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            isShowSlowMotionShot = true;
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void legGlanceBounce()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void byeArea()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void lateCut()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    /// <summary>
    /// UPPER_CUT raises the slow-motion flag and, in playReturnAnimationAfter, takes the +1 return
    /// clip like the bounce variants.
    /// </summary>
    void upperCut()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            isShowSlowMotionShot = true;
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void lateCutBounce()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    /// <summary>
    /// SCOOP raises the slow-motion flag while scrubbing.
    /// </summary>
    void scoop()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            isShowSlowMotionShot = true;
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void squareCut()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void squareCutBounce()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void coverDrive()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    /// <summary>
    /// Both front-foot drives raise the slow-motion flag while scrubbing.
    /// </summary>
    void frontFootCoverDrive()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            isShowSlowMotionShot = true;
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void frontFootOffDrive()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            isShowSlowMotionShot = true;
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void offDrive()
    {
        if (setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
        {
            SetShotspeed();
        }
        else
        {
            disableShotColliders();
        }
    }
    void skipShot()
    {
        // Keeps every hit collider off while the leave clip plays. In fun mode the batsman waits
        // out this clip before each ball, then takes guard (IDLE_TAP) for the idle tick to start it.
        disableShotColliders();
        if (GameManager.SharedInstance.isFunMode && !animation_Child.isPlaying)
        {
            setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
        }
    }
    /// <summary>
    /// Moves forward along the facing set by LookAt at runMoveSpeed units per second, until a
    /// crease trigger changes the state.
    /// </summary>
    void run()
    {
        transform.Translate(Runner.SharedInstance.runMoveSpeed * Vector3.forward * Time.deltaTime);
    }
    /// <summary>
    /// One-step state: on the next physics step it re-enters RUN, whose index flip sends the
    /// batsman back toward the end he left.
    /// </summary>
    void cancelRun()
    {
        setCurrentStateTo(BATSMAN_STATES.RUN);
    }
    /// <summary>
    /// Same movement as run, under a separate delegate, so the CreasePoint check, which compares
    /// against run, does not fire again.
    /// </summary>
    void creaseBatAction()
    {
        transform.Translate(Runner.SharedInstance.runMoveSpeed * Vector3.forward * Time.deltaTime);
    }
    /// <summary>
    /// Holds position; any movement resumes only when a later state is set.
    /// </summary>
    void runnerStand()
    {
    }
    void dissapointMent()
    {
        // When the dismissal clip ends, the match moves to BATSMAN_EXIT_GROUND.
        if (!animation_Child.isPlaying)
        {
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
        }
    }
    void ExitGround()
    {
        // Walks off at a fixed 8 units per second along the exit point's facing.
        transform.Translate(8 * Vector3.forward * Time.deltaTime);
    }
    /// <summary>
    /// Walks in at 7 units per second. When the walk clip ends, the game and match both move to
    /// bowler selection. FixedUpdate then stops calling ticks, because GameStates is no longer
    /// INGAME.
    /// </summary>
    void EnterGround()
    {
        if (GameStates.currentState != GAME_STATE.BOWLER_SELECT_SCREEN)
        {
            transform.Translate(7 * Vector3.forward * Time.deltaTime);
        }
        if (!animation_Child.isPlaying)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
        }
    }
    /// <summary>
    /// Allocates 54 slots and looks up "Collider - " plus each value's enum name. Values with no
    /// enum member format as their number. Found colliders start disabled, and the array size must
    /// exceed every state value used as an index.
    /// </summary>
    void loadShotColliders()
    {
        shotColliders = new Transform[54];
        for (int i = 0; i < shotColliders.Length; i++)
        {
            var temp = GameObject.Find("Collider - " + (BATSMAN_STATES)i);
            if (temp)
            {
                shotColliders[i] = temp.transform;
                shotColliders[i].GetComponent<Collider>().enabled = false;
            }
        }
    }
    /// <summary>
    /// No collider is enabled while idling, and a state with no collider object is skipped.
    /// </summary>
    void enableShotCollider(BATSMAN_STATES state)
    {
        if (_currentState == new CurrentState(idle))
        {
            return;
        }
        if (shotColliders[(int)state])
        {
            shotColliders[(int)state].GetComponent<Collider>().enabled = true;
        }
    }
    void disableShotColliders()
    {
        // Starts the return clip 0.2 s later on the first call after a stroke starts.
        // isReturnAnimSet blocks repeat starts from later ticks.
        if (!isReturnAnimSet && _currentState != new CurrentState(idle))
        {
            isReturnAnimSet = true;
            StartCoroutine(playReturnAnimationAfter(0.2f));
        }

        for (int i = 0; i < shotColliders.Length; i++)
        {
            if (shotColliders[i])
            {
                shotColliders[i].GetComponent<Collider>().enabled = false;
            }
        }
    }
    /// <summary>
    /// Same sweep as disableShotColliders without starting a return clip, so idle setups can clear
    /// colliders safely.
    /// </summary>
    void disableShotCollidersOnIdle()
    {
        for (int i = 0; i < shotColliders.Length; i++)
        {
            if (shotColliders[i])
            {
                shotColliders[i].GetComponent<Collider>().enabled = false;
            }
        }
    }
    /// <summary>
    /// Scrubs the frozen stroke clip in step with the ball. progress = distance travelled / dist,
    /// and time = progress × animationLength. For example, 4 of 10 units with length 0.642 gives
    /// 0.2568. Clamp with the current time as its minimum means the clip never moves backward.
    /// </summary>
    void SetShotspeed()
    {
        batOffLength = (animationLength - 0.1f);
        float distCurr = Vector3.Distance(BallScript.SharedInstance.transform.position, startPoint);
        float normalizedDist = distCurr / dist;
        string clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name;
        // Stops scrubbing and plays on at 1.2 speed once the ball has passed the collider
        // distance, hit the bat or body, or the clip has reached its target time. A player swing
        // without contact takes the same path.
        if (distCurr > dist || BallScript.SharedInstance.isHitToBat || BallScript.SharedInstance.isHitToBody || (animation_Child[clipName].normalizedTime >= animationLength) || (InGamecontroller.SharedInstance.isPlayerBatting && isPlayWithNormalSpeed))
        {
            animation_Child[clipName].speed = 1.2f;
            return;
        }
        float normalizedTime = normalizedDist * animationLength;
        animation_Child[clipName].normalizedTime = Mathf.Clamp(normalizedTime, animation_Child[clipName].normalizedTime, normalizedTime);
        animation_Child.Sample();
        if (isAdjustPosition)
        {
            // Moves x toward the ball by deltaTime times the gap each step; with a 0.02 s step
            // that is 2% of the remaining gap.
            transform.position = Vector3.Lerp(transform.position, new Vector3(BallScript.SharedInstance.transform.position.x, transform.position.y, transform.position.z), Time.deltaTime * 1);
        }
    }

    /// <summary>
    /// Chooses the computer's stroke. It branches on ball length, then spin direction −2 to 2, then
    /// the cursor's x, tested from the highest threshold down; the first match wins. Many branches
    /// include a random chance to leave the ball. Spin values or ball lengths without a case leave
    /// the state unchanged.
    /// </summary>
    public void setopponentState()
    {
        int spinDirection = BallIndicatorScript.SharedInstance.getSpinDirection();
        float posX = BallCursor.transform.position.x;

        // Negating spin and x for a left-hander lets one right-hander table serve both hands. For
        // example, a cursor at x = 2 for a left-hander is looked up as −2.
        if (batsManType == BATSMAN_TYPE.LH_BATSMAN)
        {
            spinDirection *= -1;
            posX *= -1;
        }

        switch (BallIndicatorScript.SharedInstance.ballLenghtType)
        {
            // Bouncers use only bounce strokes. Most bands leave the ball on a roll of 0 to 20 (21
            // of 100), and anything below −4 is left alone.
            case BALL_LENGTH_TYPES.BOUNCER:
                switch (spinDirection)
                {
                    case -2:
                        if (posX >= 3.5f)
                        {
                            // Roll 0 to 20 (21%) leaves the ball; 21 to 99 (79%) plays
                            // LEG_GLANCE_BOUNCE.
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.LEG_GLANCE_BOUNCE);
                        }
                        else
                        {
                            if (posX >= 2.5f)
                            {
                                setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.HOOK_BOUNCE);
                            }
                            else
                            {
                                if (posX >= 1.7f)
                                {
                                    setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.PULL_BOUNCE);
                                }
                                else
                                {
                                    if (posX >= -0.3f)
                                    {
                                        setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.LATE_CUT_BOUNCE);
                                    }
                                    else
                                    {
                                        if (posX >= -4)
                                        {
                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                        }
                                        else
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case -1:
                        if (posX >= 3.4f)
                        {
                            // The arms are reversed here: 0 to 30 (31%) plays LEG_GLANCE_BOUNCE,
                            // and the other 69% leaves the ball.
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.IDLE_TAP);
                        }
                        else
                        {
                            if (posX >= 2.2f)
                            {
                                setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.HOOK_BOUNCE);
                            }
                            else
                            {
                                if (posX >= 1.2f)
                                {
                                    setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.PULL_BOUNCE);
                                }
                                else
                                {
                                    if (posX >= -0.5f)
                                    {
                                        setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.LATE_CUT_BOUNCE);
                                    }
                                    else
                                    {
                                        if (posX >= -4)
                                        {
                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                        }
                                        else
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 0:
                        if (posX >= 3.2f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.IDLE_TAP);
                        }
                        else
                        {
                            if (posX >= 2.0f)
                            {
                                setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.HOOK_BOUNCE);
                            }
                            else
                            {
                                // With no spin the PULL_BOUNCE band is wide: x from −0.6 up to
                                // 2.0.
                                if (posX >= -0.6f)
                                {
                                    setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.PULL_BOUNCE);
                                }
                                else
                                {
                                    if (posX >= -1.5f)
                                    {
                                        setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.LATE_CUT_BOUNCE);
                                    }
                                    else
                                    {
                                        if (posX >= -4)
                                        {
                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                        }
                                        else
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 1:
                        if (posX >= 3.2f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.IDLE_TAP);
                        }
                        else
                        {
                            if (posX >= 2.3f)
                            {
                                setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.HOOK_BOUNCE);
                            }
                            else
                            {
                                if (posX >= -1.8f)
                                {
                                    setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.PULL_BOUNCE);
                                }
                                else
                                {
                                    if (posX >= -3.2f)
                                    {
                                        setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.LATE_CUT_BOUNCE);
                                    }
                                    else
                                    {
                                        if (posX >= -4)
                                        {
                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                        }
                                        else
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 2:
                        if (posX >= 3f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.LEG_GLANCE_BOUNCE : BATSMAN_STATES.IDLE_TAP);
                        }
                        else
                        {
                            // With spin 2 the HOOK_BOUNCE band is widest, from 0.4 up to 3.0.
                            if (posX >= 0.4f)
                            {
                                setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.HOOK_BOUNCE);
                            }
                            else
                            {
                                if (posX >= -2.1f)
                                {
                                    setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.PULL_BOUNCE);
                                }
                                else
                                {
                                    if (posX >= -3.8f)
                                    {
                                        setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.LATE_CUT_BOUNCE);
                                    }
                                    else
                                    {
                                        if (posX >= -4)
                                        {
                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 20 ? BATSMAN_STATES.IDLE_TAP : BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                        }
                                        else
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
                break;
            // Short-pitched balls pick strokes without random chances, and anything below about
            // −3.8 to −4 is left alone.
            case BALL_LENGTH_TYPES.SHORT_PITCHED:
                switch (spinDirection)
                {
                    case -2:
                        if (posX >= 3.5f)
                        {
                            // With spin −2, the far leg-side band goes to BYE_AREA, which slides
                            // toward the ball while scrubbing.
                            setCurrentStateTo(BATSMAN_STATES.BYE_AREA);
                        }
                        else
                        {
                            if (posX >= 1.8f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                            }
                            else
                            {
                                if (posX >= 1.4f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                }
                                else
                                {
                                    if (posX >= 0.2f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.LATE_CUT_BOUNCE);
                                    }
                                    else
                                    {
                                        if (posX >= -3.8f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                        }
                                        else
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case -1:
                        // A strict > test: exactly 2.2 falls through to HOOK.
                        if (posX > 2.2f)
                        {
                            setCurrentStateTo(BATSMAN_STATES.PULL);
                        }
                        else
                        {
                            if (posX >= 1.8f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                            }
                            else
                            {
                                if (posX >= 1.4f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                }
                                else
                                {
                                    if (posX >= 0.2f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.LATE_CUT_BOUNCE);
                                    }
                                    else
                                    {
                                        if (posX >= -3.8f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                        }
                                        else
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 0:
                        // Spin 0 ends its leg-side bands with LEG_GLANCE rather than HOOK, then
                        // uses ON_DRIVE and COVER_DRIVE toward the off side.
                        if (posX > 3f)
                        {
                            setCurrentStateTo(BATSMAN_STATES.PULL);
                        }
                        else if (posX >= 1.8f)
                        {
                            setCurrentStateTo(BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 1.4f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                            }
                            else
                            {
                                if (posX >= 0.2f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                }
                                else
                                {
                                    if (posX >= -1.2f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                    }
                                    else
                                    {
                                        if (posX >= -3.8f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                        }
                                        else
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 1:
                        if (posX > 3f)
                        {
                            setCurrentStateTo(BATSMAN_STATES.PULL);
                        }
                        else
                        {
                            if (posX >= 1.8f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                            }
                            else
                            {
                                if (posX >= 1.0f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                }
                                else
                                {
                                    if (posX >= 1.4f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                    }
                                    else
                                    {
                                        if (posX >= 0.2f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                        }
                                        else
                                        {
                                            if (posX >= -3.0f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -3.5f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.LATE_CUT_BOUNCE);
                                                }
                                                else
                                                {
                                                    if (posX >= -4)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                                    }
                                                    else
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 2:
                        // Cleared after each call because setCurrentStateTo sets isUsedBatPos back
                        // to true. Bands below −3.0 keep it true.
                        if (posX > 2f)
                        {
                            setCurrentStateTo(BATSMAN_STATES.PULL);
                            BallScript.SharedInstance.isUsedBatPos = false;
                        }
                        else
                        {
                            if (posX >= 1.0f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 0.0f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= -2.0f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -3.0f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -3.5f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -4)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT_BOUNCE);
                                                }
                                                else
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
                break;
            // Good-length balls: the far leg side is a random ON_DRIVE or LEG_GLANCE, then HOOK,
            // PULL and BIG_SHOT as x falls, and cuts or drives on the off side. Most branches
            // clear isUsedBatPos.
            case BALL_LENGTH_TYPES.GOOD_LENGTH:
                switch (spinDirection)
                {
                    case -2:
                        if (posX >= 3.5f)
                        {
                            // 0 to 30 (31%) plays ON_DRIVE; otherwise LEG_GLANCE.
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.8f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.5f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.4f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -2.5f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -4)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
                                                BallScript.SharedInstance.isUsedBatPos = false;
                                            }
                                            else
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case -1:
                        if (posX >= 3f)
                        {
                            // An even split: 0 to 50 (51%) plays ON_DRIVE, 49% LEG_GLANCE.
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 50 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {

                            if (posX >= 2.2f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.0f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.1f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -2.1f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -4)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
                                                BallScript.SharedInstance.isUsedBatPos = false;
                                            }
                                            else
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 0:
                        if (posX >= 3f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 40 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {

                            if (posX >= 2.4f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.5f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.6f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -0.1f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            // The STRAIGHT_DRIVE band leaves isUsedBatPos true,
                                            // unlike its neighbours.
                                            if (posX >= -0.6f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -1.5f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                                    BallScript.SharedInstance.isUsedBatPos = false;
                                                }
                                                else
                                                {
                                                    if (posX >= -2.4f)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                                        BallScript.SharedInstance.isUsedBatPos = false;
                                                    }
                                                    else
                                                    {
                                                        if (posX >= -3.0f)
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
                                                            BallScript.SharedInstance.isUsedBatPos = false;
                                                        }
                                                        else
                                                        {
                                                            // With no spin, anything below −3.0 gets SQUARE_CUT,
                                                            // so spin 0 never leaves the ball at this length.
                                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
                                                            BallScript.SharedInstance.isUsedBatPos = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 1:
                        if (posX >= 3.2f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 40 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {

                            if (posX >= 2.6f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.7f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.8f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -0.3f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -0.8f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -1.8f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                                    BallScript.SharedInstance.isUsedBatPos = false;
                                                }
                                                else
                                                {
                                                    if (posX >= -2.7f)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                                        BallScript.SharedInstance.isUsedBatPos = false;
                                                    }
                                                    else
                                                    {
                                                        // With spin 1, the last two off-side bands keep
                                                        // isUsedBatPos true.
                                                        if (posX >= -3f)
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
                                                        }
                                                        else
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 2:
                        if (posX >= 3.2f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {

                            if (posX >= 2.6f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.7f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.4f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -0.1f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -1.2f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -1.8f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                                    BallScript.SharedInstance.isUsedBatPos = false;
                                                }
                                                else
                                                {
                                                    if (posX >= -3.2f)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                                        BallScript.SharedInstance.isUsedBatPos = false;
                                                    }
                                                    else
                                                    {
                                                        // With spin 2, x from −4 up to −3.2 plays LATE_CUT
                                                        // and anything lower plays SQUARE_CUT.
                                                        if (posX >= -4f)
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
                                                        }
                                                        else
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
                break;
            // Full-pitched balls follow the good-length bands. For spin −2 and −1 the off-side
            // bands add a 31% front-foot drive chance.
            case BALL_LENGTH_TYPES.FULL_PITCHED:
                switch (spinDirection)
                {
                    case -2:
                        if (posX >= 3.5f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.8f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.5f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.4f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -2.5f)
                                        {
                                            // 0 to 30 (31%) plays FRONTFOOT_OFF_DRIVE; otherwise
                                            // LATE_CUT.
                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -4)
                                            {
                                                setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
                                                BallScript.SharedInstance.isUsedBatPos = false;
                                            }
                                            else
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case -1:
                        if (posX >= 3f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.2f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.0f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.1f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -2.1f)
                                        {
                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -4)
                                            {
                                                setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
                                                BallScript.SharedInstance.isUsedBatPos = false;
                                            }
                                            else
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 0:
                        if (posX >= 3f)
                        {
                            // With no spin, the far leg-side split is 51% ON_DRIVE and 49%
                            // LEG_GLANCE.
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 50 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.4f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.5f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.6f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -0.1f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -0.6f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -1.5f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                                    BallScript.SharedInstance.isUsedBatPos = false;
                                                }
                                                else
                                                {
                                                    if (posX >= -2.4f)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                                        BallScript.SharedInstance.isUsedBatPos = false;
                                                    }
                                                    else
                                                    {
                                                        if (posX >= -3f)
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
                                                            BallScript.SharedInstance.isUsedBatPos = false;
                                                        }
                                                        else
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
                                                            BallScript.SharedInstance.isUsedBatPos = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 1:
                        if (posX >= 3.2f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 50 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.6f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.7f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.8f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -0.3f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -0.8f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -1.8f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                                    BallScript.SharedInstance.isUsedBatPos = false;
                                                }
                                                else
                                                {
                                                    if (posX >= -2.7f)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                                        BallScript.SharedInstance.isUsedBatPos = false;
                                                    }
                                                    else
                                                    {
                                                        if (posX >= -3.0f)
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
                                                        }
                                                        else
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 2:
                        if (posX >= 3.2f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.6f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.7f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.4f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -0.1f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -1.2f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -1.8f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                                    BallScript.SharedInstance.isUsedBatPos = false;
                                                }
                                                else
                                                {
                                                    if (posX >= -3.2f)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                                        BallScript.SharedInstance.isUsedBatPos = false;
                                                    }
                                                    else
                                                    {
                                                        if (posX >= -4f)
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
                                                        }
                                                        else
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
                break;
            // Yorkers use the same bands with larger front-foot chances. For example, spin −2
            // gives 51% front-foot drives on the off side, and spin −1 gives 36%.
            case BALL_LENGTH_TYPES.YORKER:
                switch (spinDirection)
                {
                    case -2:
                        if (posX >= 3.5f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 30 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.8f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.5f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.4f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -2.5f)
                                        {
                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 50 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -4)
                                            {
                                                setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 50 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
                                                BallScript.SharedInstance.isUsedBatPos = false;
                                            }
                                            else
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case -1:
                        if (posX >= 3f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 50 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.2f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.0f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.1f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -2.1f)
                                        {
                                            // 0 to 35 (36%) plays FRONTFOOT_OFF_DRIVE; otherwise
                                            // LATE_CUT.
                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 35 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -4)
                                            {
                                                setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 35 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
                                                BallScript.SharedInstance.isUsedBatPos = false;
                                            }
                                            else
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 0:
                        if (posX >= 3f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 50 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.4f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.5f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.6f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -0.1f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -0.6f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -1.5f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                                    BallScript.SharedInstance.isUsedBatPos = false;
                                                }
                                                else
                                                {
                                                    if (posX >= -2.4f)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                                        BallScript.SharedInstance.isUsedBatPos = false;
                                                    }
                                                    else
                                                    {
                                                        if (posX >= -3f)
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.LATE_CUT);
                                                            BallScript.SharedInstance.isUsedBatPos = false;
                                                        }
                                                        else
                                                        {
                                                            setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
                                                            BallScript.SharedInstance.isUsedBatPos = false;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 1:
                        if (posX >= 3.2f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 35 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.6f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.7f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.8f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -0.3f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -0.8f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -1.8f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                                    BallScript.SharedInstance.isUsedBatPos = false;
                                                }
                                                else
                                                {
                                                    if (posX >= -2.7f)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                                        BallScript.SharedInstance.isUsedBatPos = false;
                                                    }
                                                    else
                                                    {
                                                        if (posX >= -3f)
                                                        {
                                                            // With spin 1 the far off side gets a 26% front-foot
                                                            // drive, and LATE_CUT or SQUARE_CUT otherwise.
                                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 25 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
                                                        }
                                                        else
                                                        {
                                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 25 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 2:
                        if (posX >= 3.2f)
                        {
                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 25 ? BATSMAN_STATES.ON_DRIVE : BATSMAN_STATES.LEG_GLANCE);
                        }
                        else
                        {
                            if (posX >= 2.6f)
                            {
                                setCurrentStateTo(BATSMAN_STATES.HOOK);
                                BallScript.SharedInstance.isUsedBatPos = false;
                            }
                            else
                            {
                                if (posX >= 1.7f)
                                {
                                    setCurrentStateTo(BATSMAN_STATES.PULL);
                                    BallScript.SharedInstance.isUsedBatPos = false;
                                }
                                else
                                {
                                    if (posX >= 0.4f)
                                    {
                                        setCurrentStateTo(BATSMAN_STATES.BIG_SHOT);
                                        BallScript.SharedInstance.isUsedBatPos = false;
                                    }
                                    else
                                    {
                                        if (posX >= -0.1f)
                                        {
                                            setCurrentStateTo(BATSMAN_STATES.ON_DRIVE);
                                            BallScript.SharedInstance.isUsedBatPos = false;
                                        }
                                        else
                                        {
                                            if (posX >= -1.2f)
                                            {
                                                setCurrentStateTo(BATSMAN_STATES.STRAIGHT_DRIVE);
                                            }
                                            else
                                            {
                                                if (posX >= -1.8f)
                                                {
                                                    setCurrentStateTo(BATSMAN_STATES.OFF_DRIVE);
                                                    BallScript.SharedInstance.isUsedBatPos = false;
                                                }
                                                else
                                                {
                                                    if (posX >= -3.2f)
                                                    {
                                                        setCurrentStateTo(BATSMAN_STATES.COVER_DRIVE);
                                                        BallScript.SharedInstance.isUsedBatPos = false;
                                                    }
                                                    else
                                                    {
                                                        if (posX >= -4f)
                                                        {
                                                            // With spin 2 the far off side gets a 41% front-foot
                                                            // drive.
                                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 40 ? BATSMAN_STATES.FRONTFOOT_OFF_DRIVE : BATSMAN_STATES.LATE_CUT);
                                                        }
                                                        else
                                                        {
                                                            setCurrentStateTo(UnityEngine.Random.Range(0, 100) <= 40 ? BATSMAN_STATES.FRONTFOOT_COVER_DRIVE : BATSMAN_STATES.SQUARE_CUT);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Reacts to the pitch markers by tag: CreasePoint starts the crease bat action, the two crease
    /// lines complete runs, and CreaseEnd stops the batsman.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "CreasePoint":
                // Only a batsman in the plain run state reacts. The crease bat state and cancelled
                // runs pass through.
                if (_currentState == new CurrentState(run))
                {
                    setCurrentStateTo(BATSMAN_STATES.CREASE_BAT);
                }
                break;
            case "CreaseLine_WK":
                // Counts a run only when it was not cancelled, the batsman was outside the crease,
                // he is not out and the ball has not reached the boundary. Setting insideCrease
                // next prevents a second count until the next RUN clears it.
                if (!runCancel && !insideCrease && !isBatsManOut && !BallScript.SharedInstance.isHitToBoundaryLine)
                {
                    RunComplete();
                }
                insideCrease = true;
                isBatsmanAtKeeperEnd = true;
                // Re-enables the run button for the next run request.
                InGamecontroller.SharedInstance.toggleRunButton = true;
                // Cleared here so only the arrival after a cancel is skipped; the following
                // crossing counts normally.
                runCancel = false;
                break;
            case "CreaseLine_Umpire":
                if (!runCancel && !insideCrease && !isBatsManOut && !BallScript.SharedInstance.isHitToBoundaryLine)
                {
                    RunComplete();
                }
                insideCrease = true;
                isBatsmanAtKeeperEnd = false;
                InGamecontroller.SharedInstance.toggleRunButton = true;
                runCancel = false;
                break;
            // Marks the batsman at the crease end and stops him there with the runner-stand state.
            case "CreaseEnd":
                isBatsmanAtCreaseEndLine = true;
                setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
                break;
        }
    }
    /// <summary>
    /// Adds one run to every tally. RunsSequenceList stores the running count for the ball, so a
    /// two gives entries 1 and then 2.
    /// </summary>
    void RunComplete()
    {
        RunningRuns++;
        InGamecontroller.SharedInstance.CurrentMatchRuns++;
        InGamecontroller.SharedInstance.RunsSequenceList.Add(RunningRuns);
        BatsmanObject.BatsmanRuns++;
        InGamecontroller.SharedInstance.MatchPartnerShip++;
        isLastBallRunComplete = true;
    }
    void removeRuns()
    {
    }
    /// <summary>
    /// Swaps the striker and non-striker records, and their GameManager indices, so both stay in
    /// step. It also clears the pending and last-run flags.
    /// </summary>
    public void StrikeChange()
    {
        isStrikeChanged = false;
        isLastBallRunComplete = false;
        Player_Details temp = BatsmanObject;
        BatsmanObject = RunnerObject;
        RunnerObject = temp;
        int indexValue = GameManager.SharedInstance.BatsManIndex;
        GameManager.SharedInstance.BatsManIndex = GameManager.SharedInstance.RunnerIndex;
        GameManager.SharedInstance.RunnerIndex = indexValue;
    }
    void century()
    {
        // When the celebration clip ends, IDLE_STAND applies any pending strike change and
        // handedness.
        if (!animation_Child.isPlaying)
        {
            setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
        }
    }
}
