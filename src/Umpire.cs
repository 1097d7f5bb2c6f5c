/*
 * Drives the umpire character that signals each delivery's outcome and applies that outcome to the
 * match. A decision goes through setUmpireDecisionTo, which updates runs, extras and batsman stats
 * on the shared game singletons, saves progress to PlayerPrefs and cross-fades to the matching
 * clip. Each non-idle decision then polls every 0.1 seconds with InvokeRepeating until the
 * animation stops. The polling handler then moves the game state on or chains a follow-up
 * decision, such as a free hit after a no-ball, four or out. The show* flags and
 * freeHitAfterOutDecision carry the pending follow-up between these calls.
 */
using UnityEngine;
using System.Collections;
using System;

public class Umpire : MonoBehaviour
{
	//	PUBLIC VARS
	public UMPIRE_DECISION currentDecision;
	public Transform IdlePosition;
	/// <summary>
	/// Indexed by the integer value of UMPIRE_DECISION, so clip order must match the enum's
	/// declaration order or the wrong gesture plays.
	/// </summary>
	public AnimationClip[] animationClip;
	Animation animaton;
	public float animationSpeed;
	public float idleAnimationSpeed;
	public bool showFreeHitDecision = false;
	public bool showFourDecision = false;
	public bool showSixDecision = false;
	/// <summary>
	/// When true, a no-ball is scored at once as a one-run extra with no free hit; when false, a
	/// free hit is queued instead.
	/// </summary>
	public bool ShoulderNoBall = false;
	public Material umpireMaterial;
	public static int cnt = 0;
	/// <summary>
	/// Cleared when a delayed decision is scheduled and checked after the delay, so setting it true
	/// meanwhile drops the pending decision.
	/// </summary>
	public bool stopCoroutine;
	//	PRIVATE VARS	
	private static Umpire _instance = null;
	public delegate void CurrentState();
	/// <summary>
	/// Set when a free hit follows an out, so that once the free-hit gesture ends the game moves to
	/// the batsman leaving instead of returning to idle.
	/// </summary>
	public bool freeHitAfterOutDecision;

	//	PUBLIC FUNCTIONS

	public static Umpire SharedInstance {
		get {
			// Lazily located on first access and cached; stays null if no Umpire exists in the
			// scene.
			if (_instance == null)
				_instance = FindObjectOfType(typeof(Umpire)) as Umpire;
			
			return _instance;
		}
	}

    public void UmpireStart () {
        // Loads the shared umpire material and swaps its texture, so weekly-tournament and IPL
        // matches show a different kit.
        umpireMaterial = Resources.Load("Materials/Cricket_Umpire_01") as Material;
        if (GameManager.SharedInstance.isPlayingWeekly_Tournament || GameManager.SharedInstance.isPlayingIPL)
        {
            umpireMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Umpire/Cricket_Umpire_Weekly") as Texture2D;
	    } else {
			umpireMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Umpire/Cricket_Umpire") as Texture2D;
		}

		if (animaton == null)
			animaton = gameObject.GetComponent<Animation> ();
		
		// Starts the idle clip before the umpire is grounded at y = 0; the animation component
		// must be cached first because setUmpireDecisionTo plays through it.
		setUmpireDecisionTo (UMPIRE_DECISION.IDLE);
		transform.position = new Vector3(transform.position.x,0,transform.position.z);
	}

	/// <summary>
	/// Switches the game into the decision state at once, even though the gesture itself only
	/// starts after sec seconds.
	/// </summary>
	public void setUmpireDecisionAfter (UMPIRE_DECISION decision, float sec) {

		if (InGamecontroller.SharedInstance != null && decision != UMPIRE_DECISION.IDLE)
			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.UMPIRE_DECISION);

		// An out is recorded on the batsman and in PlayerPrefs before the delay. The key uses the
		// controller's data prefix in the normal group or IPL, otherwise the weekly key.
		if (decision == UMPIRE_DECISION.OUT) {
			BatsmanScript.SharedInstance.isBatsManOut = true;
			if (PlayerPrefs.GetInt ("GroupNormal") == 1||InGamecontroller.SharedInstance.DataPrefix.Equals("IPL")) {
				PlayerPrefs.SetInt (InGamecontroller.SharedInstance.DataPrefix + "isBatsManOutSET", 1);
			} else {
				PlayerPrefs.SetInt ("WisBatsManOutSET", 1);
			}
		}

		stopCoroutine = false;
		StartCoroutine (wait (sec,decision));
	}
	private IEnumerator wait (float sec, UMPIRE_DECISION decision){

		yield return new WaitForSeconds (sec);			

		if (!stopCoroutine) {
			setUmpireDecisionTo (decision);
		}
	}
	
	//	Setting Umpire decision to IDLE, No_Ball, Wide_Ball, Out, Six, Four
	public void setUmpireDecisionTo (UMPIRE_DECISION decision) {
		BatsmanScript.SharedInstance.isLastBallRunComplete = false;

		currentDecision = decision;
		
		// Enters the decision state only if not already there, and moves the camera to the umpire
		// except in fun mode.
		if (decision != UMPIRE_DECISION.IDLE && InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION) {
			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.UMPIRE_DECISION);
			if (!GameManager.SharedInstance.isFunMode)
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION); 
		}

		// Fielders are respawned on every decision unless the innings or match has ended.
		if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.INNING_END && InGamecontroller.SharedInstance.currentState != INGAME_STATES.MATCH_END) {
			InGamecontroller.SharedInstance.spawnFielders ();
		}

		switch (currentDecision)
		{
		case UMPIRE_DECISION.IDLE :
			animationSpeed = idleAnimationSpeed;
			// Idle only polls for completion when reached from a decision, so an idle set at
			// start-up leaves the game state alone.
			if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.UMPIRE_DECISION)
				InvokeRepeating ("OnIdleDecisionComplete", .1f, .1f);	

			// A chase whose target is reached after more than one ball is settled here, unless the
			// innings or match is already over.
			if( InGamecontroller.SharedInstance.NoOfBallsThrown > 1 && InGamecontroller.SharedInstance.CurrentMatchRuns >= InGamecontroller.SharedInstance.TargetRuns
			   && InGamecontroller.SharedInstance.currentState !=  INGAME_STATES.INNING_END && InGamecontroller.SharedInstance.currentState != INGAME_STATES.MATCH_END)
			{	
				InGamecontroller.SharedInstance.CheckGameStatus();
			}
			break;

		case UMPIRE_DECISION.OUT :
			animationSpeed = .8f;

			// The wicket effect shows and the ball is stopped only when the ball hit the stumps.
			if (BallScript.SharedInstance.ishitToStump) {
				Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_OUT);
				BallScript.SharedInstance.setBallVelocitToZero ();
			}

			if (GameManager.SharedInstance.isFunMode) {
				InGamecontroller.SharedInstance.stopCoroutine = true;
				InGamecontroller.SharedInstance.StopAllCoroutines ();
			}

			InGamecontroller.SharedInstance.AIRunDecision = false;
			InGamecontroller.SharedInstance.takeRunDecision = false;

			if (!GameManager.SharedInstance.isFunMode)
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION); 

			
			// An out on a no-ball clears the flag and queues a free hit, unless a shoulder no-ball
			// is being scored directly.
			if (BallIndicatorScript.SharedInstance.isNoBall) {
				BallIndicatorScript.SharedInstance.isNoBall = false;
				if (!ShoulderNoBall) {
					showFreeHitDecision = true;
				}
				Save_UmpireRuns();
			}

			// The partnership resets and a 0 is appended to the run sequence for the wicket. The
			// state is saved before the crowd sound plays.
			InGamecontroller.SharedInstance.MatchPartnerShip = 0;
			InGamecontroller.SharedInstance.RunsSequenceList.Add (0);
			InvokeRepeating ("OutDecisionComplete", .1f, .1f);	
			InGamecontroller.SharedInstance.SaveIngameMatchPrefs();
			MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, transform, false);
			break;

		case UMPIRE_DECISION.NO_BALL :
			animationSpeed = .8f;

			if (!GameManager.SharedInstance.isFunMode)
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION); 

			if (BallScript.SharedInstance.ishitToStump) {
				Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
			}

			if (!ShoulderNoBall) {
				showFreeHitDecision = true;
			} else {
				// Requires NoOfBallsThrown of at least 1, since it marks the latest ball in the
				// list. The extra run is added to the total, the partnership and the bowler's
				// extras.
				InGamecontroller.SharedInstance.BallsTypeList[InGamecontroller.SharedInstance.NoOfBallsThrown - 1]  = BALL_TYPE.NO_BALL;
				BowlerScript.SharedInstance.BowlerObject.BowlerExtras++;
				InGamecontroller.SharedInstance.TotalGameExtras ++;
				InGamecontroller.SharedInstance.CurrentMatchRuns += 1;
				InGamecontroller.SharedInstance.MatchPartnerShip += 1;
			}
			BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Not out";
			// The no-ball does not count against the batsman, so a ball is given back, never going
			// below zero.
			if(BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >=1){
				BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -=1;
			}
			Save_UmpireRuns();
			InvokeRepeating ("NoBallDecisionComplete", .1f, .1f);	
			break;

		case UMPIRE_DECISION.WIDE :
			animationSpeed = .8f;

			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_WIDE);
			// A wide adds one run. If the no-ball flag is also set, a second run is added and the
			// flag cleared, so a total of 50 becomes 52.
			InGamecontroller.SharedInstance.BallsTypeList[InGamecontroller.SharedInstance.NoOfBallsThrown - 1]  = BALL_TYPE.WIDE_BALL;
			
			BowlerScript.SharedInstance.BowlerObject.BowlerExtras ++;
			InGamecontroller.SharedInstance.TotalGameExtras ++;
			InGamecontroller.SharedInstance.CurrentMatchRuns++;
			InGamecontroller.SharedInstance.MatchPartnerShip++;
			if (BallIndicatorScript.SharedInstance.isNoBall) {
				BallIndicatorScript.SharedInstance.isNoBall = false;
				InGamecontroller.SharedInstance.CurrentMatchRuns += 1;
				InGamecontroller.SharedInstance.MatchPartnerShip += 1;
			}
			
			// Marks the ball as wide for other scripts and gives the ball back to the batsman's
			// count, never below zero.
			BallScript.SharedInstance.isWideBall = true;
			if(BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >=1){
				BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -=1;
			}

			Save_UmpireRuns();
			InvokeRepeating ("WideBallDecisionComplete", 0.1f, 0.1f);	
			break;

		// Bye, leg bye and third umpire change nothing here and leave animationSpeed at its
		// previous value.
		case UMPIRE_DECISION.BYE :
			break;

		case UMPIRE_DECISION.FOUR :
			animationSpeed = .8f;

			// Runs already run before the ball reached the rope are removed and replaced by the
			// boundary. With 100 runs that include 2 run, the total becomes 100 - 2 + 4 = 102; the
			// batsman's runs are corrected the same way.
			InGamecontroller.SharedInstance.CurrentMatchRuns -= BatsmanScript.SharedInstance.RunningRuns;
			InGamecontroller.SharedInstance.MatchPartnerShip -= BatsmanScript.SharedInstance.RunningRuns;
			BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= BatsmanScript.SharedInstance.RunningRuns;

			InGamecontroller.SharedInstance.CurrentMatchRuns +=4;
			InGamecontroller.SharedInstance.MatchPartnerShip +=4;
			Save_UmpireRuns();

			// The batsman keeps strike after a boundary.
			BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns += 4;
			BatsmanScript.SharedInstance.BatsmanObject.Fours ++;
			BatsmanScript.SharedInstance.isStrikeChanged = false;

			InGamecontroller.SharedInstance.fourHitCount_serialHitter ++;
			InGamecontroller.SharedInstance.fourHitCount_BoundaryBlaster ++;
			InGamecontroller.SharedInstance.fourHitCount_SC_FIRST ++;
			// Marks the newest entry of the four sequence, which must be non-empty, and then the
			// hat-trick check reads it.
			InGamecontroller.SharedInstance.FourSequenceList[InGamecontroller.SharedInstance.FourSequenceList.Count-1] = 1;
			InGamecontroller.SharedInstance.checkForFoursHatrick();
			InGamecontroller.SharedInstance.RunsSequenceList.Add (4);

			InvokeRepeating ("SixFourDecisionComplete", .1f, .1f);
			break;
		case UMPIRE_DECISION.SIX :
			animationSpeed = .8f;
			// Same run correction as a four, with 6 added: 100 runs that include 1 run become 105.
			InGamecontroller.SharedInstance.CurrentMatchRuns -= BatsmanScript.SharedInstance.RunningRuns;
			InGamecontroller.SharedInstance.MatchPartnerShip -= BatsmanScript.SharedInstance.RunningRuns;
			BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= BatsmanScript.SharedInstance.RunningRuns;
			InGamecontroller.SharedInstance.CurrentMatchRuns +=6;
			InGamecontroller.SharedInstance.MatchPartnerShip +=6;
			Save_UmpireRuns();

			BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns += 6;
			BatsmanScript.SharedInstance.BatsmanObject.Sixes ++;
			InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER ++;
			InGamecontroller.SharedInstance.sixHitCount_ThunderBlade ++;
			InGamecontroller.SharedInstance.sixHitCount_SC_FIRST ++;
			// Marks the newest six-sequence entry, which must exist, before the six hat-trick
			// check.
			InGamecontroller.SharedInstance.SixSequenceList[InGamecontroller.SharedInstance.SixSequenceList.Count-1] = 1;

			InGamecontroller.SharedInstance.RunsSequenceList.Add (6);
			InGamecontroller.SharedInstance.checkForSixHatrick ();

			BatsmanScript.SharedInstance.isStrikeChanged = false;
			InvokeRepeating ("SixFourDecisionComplete", .1f, .1f);
			break;
			
		case UMPIRE_DECISION.NODDING:
			if (!GameManager.SharedInstance.isFunMode)
				CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION); 

			// A nodding decision reverses an out. A pending no-ball still queues a free hit.
			if (BallIndicatorScript.SharedInstance.isNoBall) {
				BallIndicatorScript.SharedInstance.isNoBall = false;
				showFreeHitDecision = true;
				Save_UmpireRuns();

			}
				InvokeRepeating("onNoddingDecisionComplete", .1f, .1f);
				BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Not out";
				// The batsman's stumps are replaced with a fresh copy from the controller's
				// prefab, so knocked stumps are reset.
				DestroyImmediate(GameObject.Find("Stumps_Batsman(Clone)"));
				Instantiate (InGamecontroller.SharedInstance.stumps);
			break;
			
		case UMPIRE_DECISION.LEG_BYE :
			break;
			
		case UMPIRE_DECISION.THIRD_UMPIRE :
			break;

		case UMPIRE_DECISION.POWER_PLAY:
			Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_POWER_PLAY);
			break;

		case UMPIRE_DECISION.FREE_HIT :
			animationSpeed = .8f;

			// Clears the queued free hit and flags the next delivery as a free hit for the
			// controller.
			showFreeHitDecision = false;
			InGamecontroller.SharedInstance.isFreeHit = true;
			InGamecontroller.SharedInstance.isResetFreeHitFlag = false;
			InvokeRepeating ("OnFreeHitDecisionComplete", 0.1f, 0.1f);	
			break;
		}

		// Sets the clip speed before the cross-fade, so the gesture plays at the speed chosen
		// above.
		animaton [animationClip [(int)currentDecision].name].speed = animationSpeed;
		animaton.CrossFade (animationClip [(int)currentDecision].name);

		// The HUD is hidden during any gesture except in fun or button mode.
		if (currentDecision != UMPIRE_DECISION.IDLE && !GameManager.SharedInstance.isFunMode && !GameManager.SharedInstance.isButtonMode){
			InGamecontroller.SharedInstance.isDisplayHud = false;
		}
	}
	
	void OnIdleDecisionComplete () {
		
		// Stops polling and sends the bowler back once the idle clip from a decision has finished.
		if (!animaton.isPlaying) {
			CancelInvoke("OnIdleDecisionComplete");
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
		}		
	}

	void SixFourDecisionComplete () {

		if (!animaton.isPlaying) {
			// Chains a queued free hit or returns to idle, then clears the boundary flags. The
			// game status is checked because the boundary may have settled the match.
			if(showFreeHitDecision){
				Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
				setUmpireDecisionTo (UMPIRE_DECISION.FREE_HIT);
			}
			else
				setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
			showFourDecision = false;
			showSixDecision = false;
			
			InGamecontroller.SharedInstance.CheckGameStatus();
			
			CancelInvoke("SixFourDecisionComplete");
		}		
	}

	void WideBallDecisionComplete () {

		if (!animaton.isPlaying) {
			// After a wide the umpire simply returns to idle.
			setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
			CancelInvoke("WideBallDecisionComplete");
		}		
	}

	void NoBallDecisionComplete () {
		
		if (!animaton.isPlaying) {
			// Follow-ups are checked in this order: four, six, free hit, then shoulder no-ball. If
			// none of them is pending, no new decision is set, but the no-ball flag is still
			// cleared.
			if(showFourDecision)
				setUmpireDecisionTo(UMPIRE_DECISION.FOUR);
			else if(showSixDecision)
				setUmpireDecisionTo(UMPIRE_DECISION.SIX);
			else if(showFreeHitDecision)
				setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
			else if(ShoulderNoBall) {
				ShoulderNoBall = false;
				setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
			}
			BallIndicatorScript.SharedInstance.isNoBall = false;
			CancelInvoke("NoBallDecisionComplete");
		}		
	}

	void OutDecisionComplete() {
		if (!animaton.isPlaying) {
			// A free hit after an out gives the ball back to the batsman and sets
			// freeHitAfterOutDecision, so the free-hit handler later sends the batsman off.
			if(showFreeHitDecision) {
				freeHitAfterOutDecision = true;
				if (BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1) {
					BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -= 1;
				}
				setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
				Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
	
			}		 else {
				// Otherwise the match status is checked first. Only if the match goes on does the
				// camera return to the pitch and the game move to the batsman leaving, or to the
				// start of a ball in fun mode.
				InGamecontroller.SharedInstance.CheckGameStatus ();			
				if (!InGamecontroller.SharedInstance.MatchEnd) {
					if(!GameManager.SharedInstance.isFunMode)
						CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_PITCH); 

					InGamecontroller.SharedInstance.setCurrentInGameStateTo(GameManager.SharedInstance.isFunMode ? INGAME_STATES.BEGIN : INGAME_STATES.BATSMAN_EXIT_GROUND);
				}	
			}
			CancelInvoke ("OutDecisionComplete");
		}
	}

	void onNoddingDecisionComplete () {

		if (!animaton.isPlaying) {
            // A pending free hit gives the ball back and starts the free-hit gesture. The bowler
            // is then sent back, and idle polling is cancelled too.
            if (showFreeHitDecision)
            {
                if (BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1)
                {
					        BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -= 1;
                }
				setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
				Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_FREE_HITS);
			}
			InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.BOWLER_RETURN_BACK);
			CancelInvoke("OnIdleDecisionComplete");
			CancelInvoke("onNoddingDecisionComplete");
		}		
	}

	void OnFreeHitDecisionComplete () {

		if (!animaton.isPlaying) {

			// Chooses between the batsman leaving after an out and a return to idle, consuming the
			// after-out flag.
			if (freeHitAfterOutDecision){
				freeHitAfterOutDecision = false;
				InGamecontroller.SharedInstance.setCurrentInGameStateTo (INGAME_STATES.BATSMAN_EXIT_GROUND);
			}	else{
				setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
			}
			CancelInvoke("OnFreeHitDecisionComplete");
		}		
	}

	private void Save_UmpireRuns() {

		string pre;
		// The key prefix is "W" in weekly tournaments, otherwise the DataPrefix string stored in
		// PlayerPrefs.
		if (GameManager.SharedInstance.isPlayingWeekly_Tournament) {
			pre = "W";
		} else {
			pre = PlayerPrefs.GetString("DataPrefix");
		}

		PlayerPrefs.SetInt(pre+"CurrentMatchRunsSET"	    , InGamecontroller.SharedInstance.CurrentMatchRuns);
		PlayerPrefs.SetInt(pre+"NoOfOversDone"			    , InGamecontroller.SharedInstance.NoOfOversDone);
		PlayerPrefs.SetInt(pre+"goodBallCnt"             	, InGamecontroller.SharedInstance.goodBallCnt);
        PlayerPrefs.SetInt(pre+"NoOfBallsThrown"            , InGamecontroller.SharedInstance.NoOfBallsThrown);

        // Each "SET" key copies the value just written under its live key, so both sets of keys
        // hold the same counts.
        PlayerPrefs.SetInt(pre+"NoOfOversDoneSET"		    , PlayerPrefs.GetInt(pre+"NoOfOversDone"));
		PlayerPrefs.SetInt(pre+"goodBallCntSET"			    , PlayerPrefs.GetInt(pre+"goodBallCnt"));
        PlayerPrefs.SetInt(pre+"NoOfBallsThrownSET"         , PlayerPrefs.GetInt(pre+"NoOfBallsThrown"));
        
	}
}
