/*
 * Drives the bowler through a delegate-based state machine. `setCurrentStateTo` fires the change
 * event, stores the per-frame handler in `_currentState`, sets speed and side effects, then
 * cross-fades the matching clip on the child `Animation`. `Update` calls that handler only during
 * the `INGAME` game state. A delivery usually moves IDLE, IDLE_TO_RUN_POSE, RUNCYCLE, THROWBALL,
 * BODY_SETTLEMENT_1, FIELDER, and most handlers advance when a clip stops. `StartBowler` must run
 * before any other state change so both cached `Animation` components exist.
 * `SetBowlerDetailsObject` picks the over's bowler and resets per-over counters on
 * `InGamecontroller`.
 */
using UnityEngine;
using System.Collections;
using System;


public class BowlerScript : MonoBehaviour
{
	#region variable declarations
    /// <summary>
    /// Holds the unshifted state; the spin clip offset is applied to a local copy, so this field
    /// never carries the +5.
    /// </summary>
    [HideInInspector]
    public BOWLER_STATES currentState; // main 'state m/c' variable
    /// <summary>
    /// Null until the first state change, and in that case `Update` returns without doing anything.
    /// </summary>
    public CurrentState _currentState; // current acton is executed according to the current state

    [HideInInspector]
    public BOWLER_TYPE bowlerType;
    /// <summary>
    /// Indexed by `(int)BOWLER_STATES` for the child clip. Spin bowlers read the entry 5 further
    /// on, and indices 11 to 14 are the run-up poses played on the parent.
    /// </summary>
    public AnimationClip[] animationClip; // array of all animation clips 

    private Animation animation_Child;
    private Animation animation_Parent;

    public Transform BallToThrow;
    public Transform BallReleasePosition;
    public float animationSpeed; // to alter speed during diff stages of the animation
    public float BallThrowAnimationSpeed;

    public float ballReleaseNormalizedTime; // at which ball should be released

    public float delayForIdealToRun;

    [HideInInspector]
    public Player_Details BowlerObject;

    public GameObject Fielder;

    public SkinnedMeshRenderer SkinMeshRenderer;

    public Transform ReturnBackLeftPosition;
    public Transform ReturnBackRightPosition;

    [Header("CHECK STATUS")]
    public bool releaseBall;

    /// <summary>
    /// Looked up lazily with `FindObjectOfType` and cached. `OnDestroy` clears the cache so the
    /// next access searches the scene again.
    /// </summary>
    public static BowlerScript SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BowlerScript)) as BowlerScript;
            }
			return _instance;
		}
	}
    private static BowlerScript _instance = null;

    void OnDestroy()
    {
        _instance = null;
    }
    #endregion

    public int bowlerRunsAtStartOfOver;
    public float IdleAnimSpeed;
    public float idleToRunPoseAnimSpeed;
    public float RunCycleAnimationSpeed;

    /// <summary>
    /// Raised by `waitToThrowBall` after a fixed delay; `throwBall` needs both this and
    /// `releaseBall` before it creates the ball.
    /// </summary>
    public bool ThrowBall;

    /// <summary>
    /// Null before the first delivery; after that, the instantiated ball is reused.
    /// </summary>
    public Transform ball;

    public Transform FastBowlerPos;
    public Transform SpinBowlerPos;

    // called when ever the state of bowler is changed
    public static event OnStateChaged BowlerScriptOnStateChaged;

    // will be called when a button on start menu ui is clicked  and initializes instance variables accordingly
    public void StartBowler()
    {
        // Both `Animation` components are fetched only once. The child is taken from the first
        // child transform, which `setCurrentStateTo` relies on for every clip.
        if (animation_Parent == null)
      	{
            animation_Parent = GetComponent<Animation>();
        }
        if (animation_Child== null)
      	{
            animation_Child= gameObject.transform.GetChild(0).GetComponent<Animation>( );
        }

        setCurrentStateTo(BOWLER_STATES.IDLE);
    }

    /// <summary>
    /// A left-handed bowler is mirrored by flipping local Z scale and turning 180° about Y. A
    /// right-handed bowler gets identity scale and rotation back.
    /// </summary>
    public void setBowlerHandType(BOWLER_HAND_TYPE type)
    {
        switch (type)
              {
                 case BOWLER_HAND_TYPE.RH_BOWLER:
                    transform.localScale = new Vector3(1, 1, 1);
                    transform.eulerAngles = new Vector3(0, 0, 0);
                    break;
                 case BOWLER_HAND_TYPE.LH_BOWLER:
                    transform.localScale = new Vector3(1, 1, -1);
                    transform.eulerAngles = new Vector3(0, 180, 0);
               
                   break;
              }
    }

    
    /// <summary>
    /// The bowler comes from the opponent team when the player bats, otherwise from the player's
    /// team, indexed by `BowlerIndex`. Depending on which side bats, the method snapshots runs and
    /// wickets as start-of-over values and zeroes the per-over four, six or wicket counters.
    /// </summary>
    public void SetBowlerDetailsObject()
    {
        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            BowlerObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BowlerIndex];
        }
        else
        {
            BowlerObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BowlerIndex];
        }

        SetBowlerType(BowlerObject.BowlerBowlingType);

		InGamecontroller.SharedInstance.RunsAtStartOfOver = InGamecontroller.SharedInstance.CurrentMatchRuns;

		if(InGamecontroller.SharedInstance.isPlayerBatting)
		{
            InGamecontroller.SharedInstance.fourHitCount_serialHitter = 0;
            InGamecontroller.SharedInstance.fourHitCount_BoundaryBlaster = 0;
            // Sixes
            InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER = 0;
            InGamecontroller.SharedInstance.sixHitCount_ThunderBlade = 0;

            InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_20 = InGamecontroller.SharedInstance.CurrentMatchRuns;
			InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_30 = InGamecontroller.SharedInstance.CurrentMatchRuns;

			InGamecontroller.SharedInstance.InitialMatchRuns = InGamecontroller.SharedInstance.CurrentMatchRuns;

			InGamecontroller.SharedInstance.WicketsAtStartOfOver = InGamecontroller.SharedInstance.WicketCount;

            InGamecontroller.SharedInstance.Check_BALL_BLASTER = true;
			InGamecontroller.SharedInstance.Check_GOLDEN_OVER_BAT = true;
		}
		else
		{
            InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount = 0;
            InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount = 0;

			InGamecontroller.SharedInstance.Check_BATSMEN_DILEMMA = true;
			InGamecontroller.SharedInstance.Check_BATSMEN_NIGHTMARE = true;
		}

        bowlerRunsAtStartOfOver = BowlerObject.BowlerRuns;


        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            // `Random.Range` with int bounds excludes the max, so a pattern from 0 to 9 is chosen;
            // fun mode always uses 0.
            InGamecontroller.SharedInstance.FieldingIndex = GameManager.SharedInstance.isFunMode ? 0 : UnityEngine.Random.Range(0, 10); // Get a Random Fielding Pattern.
            InGamecontroller.SharedInstance.spawnFielders();
        }

		BowlerObject.goodBallsThrown = 0;

		GameManager.SharedInstance.OverChange = false;

        setBowlerHandType(BowlerObject.BowlerHandType);
    }
	
	// method for state m/c mechanism
	// changes the state of the bowler and manages it
    public void setCurrentStateTo(BOWLER_STATES state)
    {
        // The event fires before `currentState` is overwritten, so subscribers receive the old and
        // new state.
        if (BowlerScriptOnStateChaged != null)
        {
            BowlerScriptOnStateChaged(currentState, state);
        }

		currentState = state;
        switch (state)
        {
            case BOWLER_STATES.IDLE:
                SpawnBowler();
                _currentState = this.idle;
                animationSpeed = IdleAnimSpeed;
               this.Fielder.gameObject.SetActive(false);
                break;
            case BOWLER_STATES.IDLE_TO_RUN_POSE:
          		
                _currentState = this.idleToRunPose;
                animationSpeed = idleToRunPoseAnimSpeed;

                if (bowlerType == BOWLER_TYPE.SPIN_BOWLER)
                {
                    // Left side adds 0 and right side adds 2: spin uses clip 12 (left) or 14
                    // (right), and other bowlers use 11 or 13. This clip plays on the parent,
                    // separate from the child clip chosen below.
                    animation_Parent.clip =  animationClip[12 + (InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 2)];
                }
                else
                {
                    animation_Parent.clip =  animationClip[11 + (InGamecontroller.SharedInstance.isLeftSideBowler ? 0 : 2)];
                }
				
				animation_Parent.Play();

                SkinMeshRenderer.enabled = true;

                BallReleasePosition.GetComponent<Renderer>().enabled = true;

                BallScript.SharedInstance.setRendererOff();

				InGamecontroller.SharedInstance.isSelectPowerUp = true;
			
				if(InGamecontroller.SharedInstance.isPlayerBatting)
				{
					BatsmanScript.SharedInstance.isBattingPos = true;
				}
				
                break;
            case BOWLER_STATES.RUNCYCLE:
                _currentState = this.runCycle;
                animationSpeed = RunCycleAnimationSpeed;
				
				// The camera follows the bowler unless the player is batting in back view.
				if(!InGamecontroller.SharedInstance.isPlayerBatting || !GameManager.SharedInstance.isBackview)
				{
            		CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.FOLLOW_BOWLER);
				}
                                
				InGamecontroller.SharedInstance.showLaftButton = true;


               MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, transform );

                if (InGamecontroller.SharedInstance.isFreeHit)
                {
			        InGamecontroller.SharedInstance.isResetFreeHitFlag = true;
                }
               
                break;
            case BOWLER_STATES.THROWBALL:
                _currentState = this.throwBall;
                animationSpeed = BallThrowAnimationSpeed;

			  	InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.READY_TO_PLAY);

				Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_RUNUP);
				
				if(GameManager.SharedInstance.isJoyStickMode)
				{ 
					InGamecontroller.SharedInstance.showLaftButton = true;
				}
				else
				{
					InGamecontroller.SharedInstance.showLaftButton = false;
				}

                releaseBall = true;

				BatsmanScript.SharedInstance.isJoystickShotPlayed = false;
                if (bowlerType == BOWLER_TYPE.SPIN_BOWLER)
                {
                   
                    // Spin deliveries release after 0.72 s and others after 0.79 s. These are
                    // scaled `WaitForSeconds` delays, so `Time.timeScale` stretches them.
                    StartCoroutine(waitToThrowBall(0.72f));
                  
                }
                else
                {
                   
                    StartCoroutine(waitToThrowBall(0.79f));
                  
                }

                // With either of these power-ups active, the no-ball flag is cleared before
                // `CreateBall` reads it, so the delivery is logged as a good ball.
                if (InGamecontroller.SharedInstance.use_Power_SpeedBall || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
                {
                    BallIndicatorScript.SharedInstance.isNoBall = false;
                }
                
                InGamecontroller.SharedInstance.isSelectPowerUp = false;
				BatsmanScript.SharedInstance.isBattingPos = false;
		
                break;
            case BOWLER_STATES.BODY_SETTLEMENT_1:
                _currentState = this.bodySettlement;

               
				
                break;
            case BOWLER_STATES.WALKCYCLE:
                _currentState = this.walkCycle;
                animationSpeed = 1.2f;

                transform.localEulerAngles = InGamecontroller.SharedInstance.isLeftSideBowler ? ReturnBackLeftPosition.localEulerAngles : ReturnBackRightPosition.localEulerAngles;
               
                break;
            // The fielder object takes the bowler's pose and this object is deactivated. Returning
            // early skips the clip playback below, and `Update` stops because the object is
            // inactive.
            case BOWLER_STATES.FIELDER:
                
                _currentState = this.fielder;
                this.Fielder.transform.position = transform.position;
                this.Fielder.transform.rotation = transform.rotation;
                this.Fielder.SetActive(true);
                SetBowlerType(bowlerType);
                transform.gameObject.SetActive(false);
                return;
            case BOWLER_STATES.BOWLER_RETURN_BACK:

                _currentState = this.bowlerReturnBack;
                SkinMeshRenderer.enabled = true;
                animationSpeed = 1.8f;
                transform.position = InGamecontroller.SharedInstance.isLeftSideBowler ? ReturnBackLeftPosition.position : ReturnBackRightPosition.position;
            

                break;
            case BOWLER_STATES.BOWLER_CHEERING:

                _currentState = this.bowlerCheering;
                InGamecontroller.SharedInstance.isDisplayHud = false;
                break;
        }

        // Spin bowlers use the clip 5 entries on, except for return-back and cheering. For
        // example, a spin THROWBALL plays `animationClip[(int)THROWBALL + 5]`.
        if (bowlerType == BOWLER_TYPE.SPIN_BOWLER)
        {
            if (currentState != BOWLER_STATES.BOWLER_RETURN_BACK && currentState != BOWLER_STATES.BOWLER_CHEERING)
            {
                state += 5;
            }
        }
		
        // A clip is added to the child `Animation` under its own name on first use, so the name
        // lookups below find a state.
        if (animation_Child[animationClip[(int)state].name] == null)
        {
            animation_Child.AddClip(animationClip[(int)state], animationClip[(int)state].name);
        }
  
        // The child is stopped, then the speed is set on the clip state before the cross-fade, so
        // the new clip starts at this state's speed.
        animation_Child.Stop();
        animation_Child[animationClip[(int)state].name].speed = animationSpeed;

        animation_Child.clip = animationClip[(int)state];
        animation_Child.CrossFade(animationClip[(int)state].name);
    }

    void Update()
    {
        if (_currentState == null || GameStates.currentState != GAME_STATE.INGAME)
        {
            return;
        }
        _currentState();
    }

	// bowler state 
    public void idle()
    {}

	// bowler state 
	// after idle state plays the pose state should be executed
    public void idleToRunPose()
    {
        // Moves on immediately, so the parent pose clip and the child run-cycle clip start in the
        // same frame.
        setCurrentStateTo(BOWLER_STATES.RUNCYCLE);
    }

	// bowler state 
    public void runCycle()
    {
        // The run-up hands on to the delivery once the run cycle's clip has played.
        if (!animation_Child.isPlaying)
        {
            setCurrentStateTo(BOWLER_STATES.THROWBALL);
        }
    }

    public delegate void CurrentState();
    public delegate void OnStateChaged(BOWLER_STATES prevState_, BOWLER_STATES currState_);

    /// <summary>
    /// Only sets the flag; the ball itself is created in `throwBall` on a later frame.
    /// </summary>
    System.Collections.IEnumerator waitToThrowBall(float sec)
    {
        yield return new WaitForSeconds(sec);

        ThrowBall = true;
      
    }

    public void throwBall() //this method is of new throwball animations which is used
    {
        // The ball is created on the first frame both flags are true. Settlement is entered only
        // after the child clip has finished and `releaseBall` is cleared, so it cannot start
        // before the release.
        if (releaseBall && ThrowBall)
        {
            CreateBall();
            releaseBall = false;
            ThrowBall = false;
        }

        if (!animation_Child.isPlaying && !releaseBall)
        {

            setCurrentStateTo(BOWLER_STATES.BODY_SETTLEMENT_1);

        }
    }

    // bowler state 
    // is a dummy state just to stop Infinite interval 
    public void bodySettlement()
    {
        // Checks the parent `Animation`, not the child. The bowler stays here during an umpire
        // decision, and in fun mode it never leaves this state.
        if (!GetComponent<Animation>().isPlaying && !GameManager.SharedInstance.isFunMode)
        {
            if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.UMPIRE_DECISION)
            {
                return;
            }
            setCurrentStateTo(BOWLER_STATES.FIELDER);
        }
    }
    /// <summary>
    /// Only runs if this object is active, since the FIELDER transition deactivates it.
    /// </summary>
    private void fielder()
    {
        SkinMeshRenderer.enabled = false;
        
    }

	// when ball is to be thrown
    void CreateBall()
    {
        // Swipe input is enabled only outside fun mode and button mode.
        if(!GameManager.SharedInstance.isFunMode && !GameManager.SharedInstance.isButtonMode)
        {
            BatsmanScript.SharedInstance.isEnableSwipeHandler = true;
		}
		BallReleasePosition.GetComponent<Renderer>().enabled = false;

        BallScript.SharedInstance.PitchCollider.GetComponent<Collider>().enabled = true;
		
		BallScript.SharedInstance.isInAccuracyZone = true;
        // The first delivery instantiates the ball at the release point. Later ones reposition it,
        // turn physics back on and aim `BallScript` at its target.
        if (ball == null)
        {
            ball = Instantiate(BallToThrow, BallReleasePosition.position, Quaternion.identity) as Transform;
        }
        else
        {
            ball.gameObject.SetActive(true);
            ball.transform.position = BallReleasePosition.position;
            ball.transform.GetComponent<Rigidbody>().isKinematic = false;
            BallScript.SharedInstance.useTranslate = 1;
            
            BallScript.SharedInstance.transform.LookAt( BallScript.SharedInstance.target );
            BallScript.SharedInstance.setRendererON();
        } 

        InGamecontroller.SharedInstance.NoOfBallsThrown++;

        // A no-ball counts unless the umpire's `ShoulderNoBall` is set. It adds one extra run each
        // to the bowler's extras, the game extras, the match runs and the partnership, then saves
        // match prefs.
        if(BallIndicatorScript.SharedInstance.isNoBall && !Umpire.SharedInstance.ShoulderNoBall) 
      	{
			InGamecontroller.SharedInstance.BallsTypeList.Add(BALL_TYPE.NO_BALL);
            SharedInstance.BowlerObject.BowlerExtras++;
			InGamecontroller.SharedInstance.TotalGameExtras++;
            InGamecontroller.SharedInstance.CurrentMatchRuns++;
            InGamecontroller.SharedInstance.MatchPartnerShip++;
			InGamecontroller.SharedInstance.SaveIngameMatchPrefs();
        }
        else
        {
            InGamecontroller.SharedInstance.BallsTypeList.Add(BALL_TYPE.GOOD_BALL);
        }

        if(GameManager.SharedInstance.isFunMode)
		{
			InGamecontroller.SharedInstance.no_FunBallsPlayed++;
        }
    } 

    /// <summary>
    /// Fun mode forces `MEDIUM_BOWLER`, which matches no case below, so the position is left as it
    /// was; for example, a medium bowler is not moved.
    /// </summary>
    public void SetBowlerType(BOWLER_TYPE Type)
    {
        bowlerType = GameManager.SharedInstance.isFunMode ? BOWLER_TYPE.MEDIUM_BOWLER : Type;

		switch (bowlerType)
        {
         case BOWLER_TYPE.FAST_BOWLER:
         case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
            transform.position = FastBowlerPos.position;
             break;
         case BOWLER_TYPE.SPIN_BOWLER:
            transform.position = SpinBowlerPos.position;
             break;
        }
    }
    /// <summary>
    /// Re-applies the stored type, which puts fast and spin bowlers back at their run-up spots.
    /// </summary>
    public void SpawnBowler()
    {
        SetBowlerType(bowlerType);
    }


    void bowlerReturnBack()
    {
       
    }

    /// <summary>
    /// Moves 9 units per second along local forward, scaled by `deltaTime` so the speed does not
    /// depend on frame rate.
    /// </summary>
    void walkCycle()
    {
        transform.Translate(9 * Vector3.forward * Time.deltaTime);
    }
    void bowlerCheering()
    {
		// Once the cheer clip ends, the bowler becomes the fielder and the match moves to fun mode
		// or the shot history state.
		if( !animation_Child.isPlaying)
		{
            setCurrentStateTo(BOWLER_STATES.FIELDER);

			InGamecontroller.SharedInstance.setCurrentInGameStateTo(GameManager.SharedInstance.isFunMode ? INGAME_STATES.FUN_MODE : INGAME_STATES.SHOT_HISTORY);
		}
    }
}
