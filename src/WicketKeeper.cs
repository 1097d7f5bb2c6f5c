using UnityEngine;

/// <summary>
/// Wicket keeper state machine: setCurrentStateTo and setWicketKeeperState pick a per-state
/// delegate that Update runs every frame, and cross-fade the clip of that name on this object's
/// Animation (IDLE, GET_READY, COLLECT_BALL, DIVE_LEFT, DIVE_RIGHT, APPEAL, STUMPING_LEFT,
/// STUMPING_RIGHT). He crouches for the delivery, takes the ball, dives for a wide and signals it,
/// appeals for a bowled batsman, and runs out a batsman who is out of his crease when the ball
/// reaches him.
/// </summary>
public class WicketKeeper : MonoBehaviour
{
	public CurrentState _currentState;

	/// <summary>
	/// Set while he dives for a wide. BallScript then leaves the end of the delivery to him: the
	/// wide is signalled when the dive ends.
	/// </summary>
	public bool isPlayingDive;

	/// <summary>
	/// Set by BallScript when the ball touches the bat or the batsman, so the batsmen may run. He
	/// then gets up from his crouch to take the return.
	/// </summary>
	public bool runFlag;

	/// <summary>
	/// Which side of him a throw comes in, set by the WK_RightSide and WK_LeftSide triggers. It
	/// picks the stumping clip and CameraManager's stumping camera.
	/// </summary>
	public bool stumpRightSide;

	Animation wkAnimation;

	private static WicketKeeper _instance = null;

	/// <summary>
	/// Found lazily in the scene. OnDestroy clears it, so the next access searches again.
	/// </summary>
	public static WicketKeeper SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(WicketKeeper)) as WicketKeeper;
			}
			return _instance;
		}
	}

	public delegate void CurrentState();

	void OnDestroy()
	{
		_instance = null;
	}

	/// <summary>
	/// Called for every new ball (InGamecontroller.resetPlayers): he stands behind the stumps with
	/// nothing pending.
	/// </summary>
	public void StartWicketKeeper()
	{
		if (wkAnimation == null)
		{
			wkAnimation = GetComponent<Animation>();
		}
		isPlayingDive = false;
		runFlag = false;
		play(idle, "IDLE");
	}

	public void setCurrentStateTo(WICKET_KEEPER_STATES state)
	{
		switch (state)
		{
		case WICKET_KEEPER_STATES.GET_READY:
			// Crouches as the bowler runs in.
			play(getReady, "GET_READY");
			break;
		case WICKET_KEEPER_STATES.APPEAL:
			play(appeal, "APPEAL");
			break;
		}
	}

	/// <summary>
	/// BallScript calls this when the ball reaches him (thrown in or straight through) and when a
	/// ball is called wide on its way past the batsman.
	/// </summary>
	public void setWicketKeeperState()
	{
		BallScript ball = BallScript.SharedInstance;
		if (ball.isBallThrownAtWeeketKeeper || ball.isBallAtWicketKeeper)
		{
			// The ball is in his gloves. A batsman caught short of his crease is run out;
			// otherwise he keeps the ball and BallScript ends the delivery. During a dive the
			// dive goes on.
			if (!BatsmanScript.SharedInstance.insideCrease && !BatsmanScript.SharedInstance.isBatsManOut)
			{
				startStumping();
			}
			else if (!isPlayingDive)
			{
				play(idle, "COLLECT_BALL");
			}
		}
		else if (ball.isWideBall)
		{
			// He faces the bowler (down -z), so a ball on the -x side is on his right.
			isPlayingDive = true;
			play(dive, ball.transform.position.x < transform.position.x ? "DIVE_RIGHT" : "DIVE_LEFT");
		}
	}

	void Update()
	{
		// States advance only while the game state is INGAME.
		if (_currentState == null || GameStates.currentState != GAME_STATE.INGAME)
		{
			return;
		}
		_currentState();
	}

	void play(CurrentState state, string clipName)
	{
		_currentState = state;
		wkAnimation.CrossFade(clipName);
	}

	void idle()
	{
	}

	void getReady()
	{
		// The ball has been played: he stands up to take the return.
		if (runFlag)
		{
			runFlag = false;
			play(idle, "IDLE");
		}
	}

	void dive()
	{
		// The wide is signalled when the dive ends. The umpire's WIDE decision goes on to
		// BOWLER_RETURN_BACK.
		if (!wkAnimation.isPlaying)
		{
			isPlayingDive = false;
			play(idle, "IDLE");
			Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.WIDE);
		}
	}

	void appeal()
	{
		if (!wkAnimation.isPlaying)
		{
			play(idle, "IDLE");
		}
	}

	/// <summary>
	/// The stumping state. BallScript compares _currentState with it, so no bowled decision or
	/// BOWLER_RETURN_BACK is taken while he stumps.
	/// </summary>
	public void stumping()
	{
		if (!wkAnimation.isPlaying)
		{
			play(appeal, "APPEAL");
		}
	}

	/// <summary>
	/// Breaks the stumps and gives the striker run out. The umpire's OUT call marks the batsman
	/// out at once, so a run he completes afterwards does not count.
	/// </summary>
	void startStumping()
	{
		play(stumping, stumpRightSide ? "STUMPING_RIGHT" : "STUMPING_LEFT");
		CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.WK_STUMPING_CAMERA);
		Stumps.SharedInstance.play(STUMPS_ANIMATION.FAST_BALL_1);

		// A run out is a wicket for the fielding side but not for the bowler.
		BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Run out";
		BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
		InGamecontroller.SharedInstance.WicketCount++;
		InGamecontroller.SharedInstance.updateTournamentWicketCount();
		InGamecontroller.SharedInstance.updateTotalWicketCount();
		Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_RUN_OUT);
		Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.OUT, 1.2f);
	}
}
