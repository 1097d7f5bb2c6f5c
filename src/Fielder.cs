using UnityEngine;

/// <summary>
/// One fielder, on an object tagged "Fielder_Body". Once the ball has left the Fielder_DeadZone
/// ring (fieldingActivated), the fielder nearest to it (activate, set by
/// InGamecontroller.ActivateNearFielder) runs to it, takes it and lobs it back to the wicket
/// keeper. BallScript flies the lob to the keeper's gloves, and the keeper either ends the
/// delivery or runs out a batsman who is short of his crease. A ball taken before it has touched
/// the ground after leaving the bat is a catch. The bowler's own fielder (Bowler set) goes after a
/// ball that stays inside the ring, while MoveBowlerTowardBall is set.
/// Clips are cross-faded by name on this object's Animation: IDLE, RUN, CATCH and THROW.
/// </summary>
public class Fielder : MonoBehaviour
{
	/// <summary>
	/// Sends the bowler's fielder after the ball. BallScript clears it once the other fielders take
	/// over or the ball is dead.
	/// </summary>
	public static bool MoveBowlerTowardBall;

	/// <summary>
	/// Set by BallScript when the ball leaves the Fielder_DeadZone ring during a live ball.
	/// </summary>
	public static bool fieldingActivated;

	/// <summary>
	/// Set only on the fielder that stands in for the bowler after his delivery. It has no fielding
	/// position and is never chosen as the nearest fielder.
	/// </summary>
	public BowlerScript Bowler;

	[HideInInspector]
	public Vector3 IdlePosition;

	[HideInInspector]
	public bool activate;

	// Units per second, a little slower than the batsmen run.
	const float runSpeed = 30f;
	// The ball is taken within this distance on the ground and below catchHeight.
	const float reach = 3f;
	const float catchHeight = 5f;
	const float handHeight = 2f;

	Animation fielderAnimation;
	bool isRunning;
	bool hasBall;
	bool isCatch;

	/// <summary>
	/// Called for every new ball (InGamecontroller.spawnFielders): back to the fielding position,
	/// facing the pitch, with nothing pending. The bowler's own fielder hands back to the bowler,
	/// who switched himself off when he became the fielder (BowlerScript FIELDER).
	/// </summary>
	public void StartFielder()
	{
		if (Bowler == null)
		{
			transform.position = IdlePosition;
			// The pitch lies along z through the origin.
			transform.rotation = Quaternion.LookRotation(new Vector3(-IdlePosition.x, 0, -IdlePosition.z));
		}
		else
		{
			gameObject.SetActive(false);
			Bowler.gameObject.SetActive(true);
		}
		MoveBowlerTowardBall = false;
		activate = false;
		isRunning = false;
		hasBall = false;
		play("IDLE");
	}

	void Update()
	{
		if (GameStates.currentState != GAME_STATE.INGAME)
		{
			return;
		}
		BallScript ball = BallScript.SharedInstance;
		if (hasBall)
		{
			holdBall(ball);
			return;
		}
		// Only the fielder sent after a live ball goes, and only while nobody has it.
		bool isSent = Bowler == null ? activate && fieldingActivated : MoveBowlerTowardBall;
		if (!isSent || InGamecontroller.SharedInstance.currentState != INGAME_STATES.READY_TO_PLAY ||
			ball.isBallInFielderHand || ball.isBallThrownAtWeeketKeeper || ball.isBallAtWicketKeeper || ball.isHitToBoundaryLine)
		{
			stand();
			return;
		}
		chase(ball);
	}

	void play(string clipName)
	{
		if (fielderAnimation == null)
		{
			fielderAnimation = GetComponent<Animation>();
		}
		fielderAnimation.CrossFade(clipName);
	}

	void stand()
	{
		if (isRunning)
		{
			isRunning = false;
			play("IDLE");
		}
	}

	/// <summary>
	/// Runs along the ground toward the ball. Under a ball still too high to take he stops and
	/// waits for it to come down.
	/// </summary>
	void chase(BallScript ball)
	{
		Vector3 toBall = ball.transform.position - transform.position;
		Vector3 onGround = new Vector3(toBall.x, 0, toBall.z);
		if (onGround.magnitude > reach)
		{
			ball.isFielderWaitingForBall = false;
			Vector3 step = onGround.normalized * runSpeed * Time.deltaTime;
			transform.position = new Vector3(transform.position.x + step.x, transform.position.y, transform.position.z + step.z);
			transform.rotation = Quaternion.LookRotation(onGround);
			if (!isRunning)
			{
				isRunning = true;
				play("RUN");
			}
		}
		else if (ball.transform.position.y > catchHeight)
		{
			ball.isFielderWaitingForBall = true;
			stand();
		}
		else
		{
			takeBall(ball);
		}
	}

	void takeBall(BallScript ball)
	{
		hasBall = true;
		isRunning = false;
		ball.isFielderWaitingForBall = false;
		ball.isBallInFielderHand = true;
		ball.setBallVelocitToZero();
		ball.GetComponent<Rigidbody>().isKinematic = true;
		play("CATCH");

		// A ball taken before it has touched the ground since the bat is a catch, except in fun
		// mode. As for a bowled ball (BallScript, "Stumps"), the ball mad umpire power always gives
		// it out, and the bat mad umpire power, a free hit or a no-ball save the batsman.
		isCatch = !GameManager.SharedInstance.isFunMode && ball.isHitToBat && !ball.isBallGrounded &&
			(InGamecontroller.SharedInstance.use_Power_BallMadUmpire ||
			!InGamecontroller.SharedInstance.use_Power_BatMadUmpire &&
			!InGamecontroller.SharedInstance.isFreeHit &&
			!BallIndicatorScript.SharedInstance.isNoBall);
		if (isCatch)
		{
			caught();
		}
	}

	/// <summary>
	/// The ball stays in his hand. After a catch he keeps it; otherwise he throws it in once he has
	/// gathered it (the CATCH clip has ended).
	/// </summary>
	void holdBall(BallScript ball)
	{
		// The ball was reset for the next delivery.
		if (!ball.isBallInFielderHand)
		{
			hasBall = false;
			return;
		}
		ball.transform.position = new Vector3(transform.position.x, transform.position.y + handHeight, transform.position.z);
		if (!isCatch && !fielderAnimation.isPlaying && InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
		{
			throwToKeeper(ball);
		}
	}

	/// <summary>
	/// The lob takes distance / 60 seconds, from a third of a second to one second, and rises an
	/// eighth of its length. BallScript flies it while isBallThrownAtWeeketKeeper is set. The ball
	/// still counts as in a fielder's hand (until the next delivery), so the computer's batsmen do
	/// not set off on another run while it is thrown in (InGamecontroller.readyToPlay).
	/// </summary>
	void throwToKeeper(BallScript ball)
	{
		hasBall = false;
		play("THROW");
		float distance = Vector3.Distance(ball.transform.position, ball.WicketKeeperGlovesPosition.position);
		ball.setNearLobTrajectoryVariables(Mathf.Clamp(60f / distance, 1f, 3f) + 0.2f, distance / 8f);
		ball.isBallThrownAtWeeketKeeper = true;
	}

	/// <summary>
	/// The same tallies as a bowled wicket (BallScript, "Stumps"), with the umpire's OUT call. The
	/// call marks the batsman out at once, so a run he completes afterwards does not count.
	/// </summary>
	void caught()
	{
		BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Caught";
		BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
		InGamecontroller.SharedInstance.WicketCount++;
		BowlerScript.SharedInstance.BowlerObject.Wickets++;
		InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount++;
		InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount++;
		InGamecontroller.SharedInstance.updateTournamentWicketCount();
		InGamecontroller.SharedInstance.updateTotalWicketCount();
		InGamecontroller.SharedInstance.WicketSequenceList[InGamecontroller.SharedInstance.WicketSequenceList.Count - 1] = 1;
		Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
		Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.OUT, 1.2f);
	}
}
