/*
 * Moves a cricket ball through one delivery and the play that follows it, and reports what the
 * ball touches to the shared game singletons. FixedUpdate treats useTranslate as a phase flag: 1
 * moves the ball straight at its target, a collision switches it to 0, and the next physics step
 * applies one velocity impulse and sets -1, after which the rigidbody runs free. Collision and
 * trigger handlers react to tagged objects such as the bat, the batsman's body, the stumps, the
 * ground, the boundary and the keeper. They set shared flags and call out to score runs, give
 * wickets, switch cameras and schedule umpire decisions. The flags stop the same event from being
 * handled twice in a delivery, and resetBallVariables clears them before the next delivery. A
 * throw to the keeper is drawn by LobTrajectory as a sine arc that starts from the latched
 * startPos.
 */
using UnityEngine;
using System.Collections;

public class BallScript : MonoBehaviour
{
    public GameObject Batsman_SlowMotionObj;
    /// <summary>
    /// Filled in Awake only when a TrailRenderer is attached; when it stays null, HandleTrail
    /// returns at once.
    /// </summary>
    TrailRenderer mTrail;
    Rigidbody rb;
    public Transform BallCursor;
    /// <summary>
    /// Read from BallIndicatorScript in Start. It scales both the delivery impulse in FixedUpdate
    /// and every shot force, which is shotPowerPercent * bowlingSpeed.
    /// </summary>
    public int bowlingSpeed;
    /// <summary>
    /// Phase flag read by FixedUpdate: 1 moves the ball toward target by translation, 0 applies the
    /// impulse on the next physics step, and -1 leaves the ball to physics. OnCollisionEnter moves
    /// it from 1 to 0.
    /// </summary>
    public int useTranslate;
    /// <summary>
    /// Start points this at BallCursor, so the translated delivery heads for the cursor.
    /// </summary>
    public Transform target;
    /// <summary>
    /// Set and cleared by the AccuracyZone trigger's enter and exit events.
    /// </summary>
    public bool isInAccuracyZone;

    /// <summary>
    /// Translation speed in units per second, indexed by the bowler type cast to int. It has five
    /// entries.
    /// </summary>
    float[] transLateSpeed = new float[] { 120, 120, 120, 120, 120 };

    /// <summary>
    /// Multiplier on bowlingSpeed for the impulse applied after the first collision, indexed by
    /// bowler type.
    /// </summary>
    float[] BounceSpeed = new float[] { 0.7f, 0.65f, 0.6f, 0.6f, 0.6f };

    /// <summary>
    /// Yaw in degrees per unit of spin direction, indexed by bowler type. It has six entries while
    /// the other two tables have five.
    /// </summary>
    float[] spinOffset = new float[] { 2, 2.5f, 3, 3, 3, 3 };

    /// <summary>
    /// Set by the Ground collision and cleared by the impulse step and by bat contact. It decides
    /// four versus six at the boundary and lets the six poll finish.
    /// </summary>
    public bool isBallGrounded;

    /// <summary>
    /// Cached lazily by SharedInstance.
    /// </summary>
    static BallScript _instance;
    public Transform ballShadow;
    [HideInInspector]
    public Transform Accuracy_Ball;

    /// <summary>
    /// Reused every step by shadowUpdate so no new vector is built for the shadow.
    /// </summary>
    Vector3 shadowPosition = Vector3.zero;
    /// <summary>
    /// Its collider is switched off once the impulse has been applied.
    /// </summary>
    public Transform PitchCollider;
    [HideInInspector]
    public bool moveAccuracyBall;

    public Transform ballPartical;
    [HideInInspector]
    public Transform ballPartical_object;
    /// <summary>
    /// Set only by the Wide trigger, and only when no other event (bat, body, stumps, keeper,
    /// no-ball) has happened yet.
    /// </summary>
    public bool isWideBall;
    [HideInInspector]
    public Transform FireBallHitPoint;
    public bool isActivateBowlerAsFielder = false;
    /// <summary>
    /// Runs scored by this hit. resetBallVariables sets it to 1, and leaving the Run_1 and Run_2
    /// zones raises it to 2 and 3. showRunsEffect adds it to the match runs.
    /// </summary>
    public int runIndex;

    /// <summary>
    /// The index of the nearest entry is cast straight to SHOT_ACCURACY, so the array order must
    /// follow that enum.
    /// </summary>
    public Transform[] shotAccuracyTypes;

    [HideInInspector]
    public SHOT_ACCURACY shotAccuracyType;
    [HideInInspector]
    public string shotAccuracyLabel;

    /// <summary>
    /// Captured from speed in Start. resetBallVariables restores it because
    /// setNearLobTrajectoryVariables overwrites speed.
    /// </summary>
    float initialSpeed;
    public float shotPowerPercent;

    public Transform WicketKeeperGlovesPosition;
    /// <summary>
    /// Once true, FixedUpdate pins the ball to the gloves and hides it every step.
    /// </summary>
    public bool isBallAtWicketKeeper;
    /// <summary>
    /// When true, setInGameState does not change the game state.
    /// </summary>
    public bool throwBallOnStump = false;
    /// <summary>
    /// Marks that the stumps have already been handled this delivery, so the Stumps case runs once.
    /// </summary>
    public bool ishitToStump = false;

    public bool isBallInFielderHand = false;
    public bool isFielderWaitingForBall = false;
    /// <summary>
    /// Marks the first valid bat contact. It also decides which branch the fun-mode stop logic
    /// takes.
    /// </summary>
    public bool isHitToBat = false;
    public bool isHitToBody = false;

    /// <summary>
    /// Set on every entry to the boundary trigger, so boundary scoring runs once per delivery.
    /// </summary>
    public bool isHitToBoundaryLine = false;
    /// <summary>
    /// When true, OnBatHit moves the ball to the batsman's pos transform before pushing it.
    /// </summary>
    public bool isUsedBatPos = false;

    /// <summary>
    /// Offset used to pick the boundary commentary clip. It cycles through 0–3 after fours and 0–2
    /// after sixes.
    /// </summary>
    int FourCommentryIndex;
    int runProbability;
    /// <summary>
    /// While true, FixedUpdate moves the ball along LobTrajectory toward the keeper's gloves.
    /// </summary>
    public bool isBallThrownAtWeeketKeeper;

    /// <summary>
    /// Caches the trail and rigidbody and hides the trail; from then on HandleTrail shows it only
    /// during READY_TO_PLAY.
    /// </summary>
    void Awake()
    {
        if (this.GetComponent<TrailRenderer>())
            mTrail = this.GetComponent<TrailRenderer>();

        rb = this.GetComponent<Rigidbody>();

        if (mTrail)
            mTrail.enabled = false;
    }

    // Use this for initialization
    void Start()
    {
        transLateSpeed = new float[] { 120, 120, 120, 120, 120 };

        BounceSpeed = new float[] { 0.7f, 0.65f, 0.6f, 0.6f, 0.6f };

        spinOffset = new float[] { 2, 2.5f, 3, 3, 3, 3 };
        // bowlingSpeed is fixed here once. Any later change has to come from outside this class
        // through the public field.
        bowlingSpeed = BallIndicatorScript.SharedInstance.GetBowlingspeed();

        // An object tagged Ball_Cursor must exist in the scene when Start runs; otherwise reading
        // .transform fails here.
        this.BallCursor = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
        target = BallCursor;
        // -1 keeps FixedUpdate from translating or applying the impulse until the phase is set to
        // 1.
        useTranslate = -1;
        initialSpeed = speed;
    }

    /// <summary>
    /// Looks up the component with FindObjectOfType on first use and keeps it. If several exist,
    /// the first one found is kept; if none exist, null is returned and the lookup is tried again
    /// on the next access.
    /// </summary>
    public static BallScript SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(BallScript)) as BallScript;
            }

            return _instance;
        }
    }

    public Transform getBallTransform()
    {
        return this.transform;
    }

    /// <summary>
    /// Turns the trail on only while the game is in READY_TO_PLAY and sets its length from ball
    /// speed. For example, 80 units/s gives a 0.5 s trail, 30 gives 0.1 s, and 3 gives none.
    /// </summary>
    void HandleTrail()
    {
        if (!mTrail || !rb)
            return;

        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
        {
            if (!mTrail.enabled)
                mTrail.enabled = true;

            if (mTrail.enabled)
            {
                if (rb.velocity.magnitude > 70.0f)
                    mTrail.time = 0.5f;
                else if (rb.velocity.magnitude > 5.0f)
                    mTrail.time = 0.1f;
                else
                    mTrail.time = 0f;  //no trail
            }
        }
        else if (mTrail.enabled)
            mTrail.enabled = false;
    }
    /// <summary>
    /// Runs the delivery phase first, then the fun-mode stop check, the keeper throw or pin, the
    /// fielder activation, and last the shadow and trail updates every step.
    /// </summary>
    void FixedUpdate()
    {
        // The one-shot impulse step. It is reached on the physics step after OnCollisionEnter has
        // switched the phase from 1 to 0.
        if (useTranslate == 0)
        {
            isBallGrounded = false;
            isHitToBoundaryLine = false;

            // With the fire-ball power, the ball is pushed toward the object named
            // FireBallHitPoint. The offset is not normalized, so a target farther away gives a
            // larger push.
            if (InGamecontroller.SharedInstance.use_Power_FireBall)
            {

                // The target is looked up by name each time this branch runs; an object with that
                // name must exist.
                FireBallHitPoint = GameObject.Find("FireBallHitPoint").transform;
                this.transform.LookAt(FireBallHitPoint);

                Vector3 forceDir1 = FireBallHitPoint.position - this.transform.position;
                this.transform.GetComponent<Rigidbody>().AddForce(bowlingSpeed * forceDir1 * Time.deltaTime, ForceMode.VelocityChange);
            }
            else
            {
                // Zeroing the rotation first makes the eulerAngles.z read on the next line come
                // out as 0.
                transform.rotation = Quaternion.Euler(0, 0, 0);
                // Pitch is -19.5 / (5 - length type): length 0 gives -3.9°, 3 gives -9.75° and 4
                // gives -19.5°. Yaw is spin direction times spinOffset; for example, direction 1
                // with bowler type 1 gives 2.5°.
                transform.rotation = Quaternion.Euler(-19.5f / (5 - (int)BallIndicatorScript.SharedInstance.ballLenghtType), BallIndicatorScript.SharedInstance.getSpinDirection() * spinOffset[(int)BowlerScript.SharedInstance.bowlerType], transform.rotation.eulerAngles.z);
                Vector3 forceDir = transform.forward;
                // A velocity change, independent of mass, of bowlingSpeed * BounceSpeed along the
                // new forward. For example, 100 * 0.7 = 70 units/s for bowler type 0.
                this.transform.GetComponent<Rigidbody>().AddForce(bowlingSpeed * forceDir * BounceSpeed[(int)BowlerScript.SharedInstance.bowlerType], ForceMode.VelocityChange);
            }

            // The pitch collider is switched off and the phase set to -1, so the impulse is
            // applied only once per delivery.
            this.PitchCollider.GetComponent<Collider>().enabled = false;
            useTranslate = -1;
        }
        else if (useTranslate == 1)
        {
            // Faces the target and moves at the table speed. At 120 units/s and a 0.02 s step,
            // that is 2.4 units per step, and the move goes through transforms rather than forces.
            this.transform.LookAt(target);
            this.transform.Translate(transLateSpeed[(int)BowlerScript.SharedInstance.bowlerType] * Vector3.forward * Time.deltaTime);
            moveAccuracyBall = true;
        }
        // The vampire power is cleared when the ball's speed passes through the narrow band (0.1,
        // 0.2] as it slows down.
        if (
            useTranslate == -1 &&
            InGamecontroller.SharedInstance.use_Power_VampireBatsMan
        )
        {
            if (
                GetComponent<Rigidbody>().velocity.magnitude > 0.1f &&
                GetComponent<Rigidbody>().velocity.magnitude <= 0.2f
            )
                InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
        }
        // In fun mode the ball is stopped once it has slowed down. Because && binds tighter than
        // ||, isBallInFielderHand alone meets the condition, even for a fast ball.
        if (
            GameManager.SharedInstance.isFunMode &&
            useTranslate == -1
        )
        {
            if (
                GetComponent<Rigidbody>().velocity.magnitude <= 20.0f &&
                isBallGrounded && !isHitToBoundaryLine &&
                !isBallAtWicketKeeper &&
                !BatsmanScript.SharedInstance.isBatsManOut &&
                !isBallThrownAtWeeketKeeper &&
                !ishitToStump &&
                (
                    isHitToBat ||
                    isHitToBody
                ) ||
                isBallInFielderHand
            )
            {
                // Making the body kinematic freezes the ball where it is.
                this.transform.
                GetComponent<Rigidbody>().
                isKinematic = true;

                // Each flag is cleared right after use, so the runs or the pitch view fire once
                // and later steps do nothing.
                if (isHitToBat)
                {
                    showRunsEffect(runIndex);
                    isHitToBat =
                        false;
                }

                else if (isHitToBody)
                {
                    isHitToBody =
                        false;

                    InGamecontroller.
                        SharedInstance.
                        setCurrentInGameStateTo(
                            INGAME_STATES.
                                SHOW_PITCH
                        );
                }
            }
        }

        // Each step advances the lob arc. Coming within 0.2 units of the gloves hands the ball to
        // the keeper once; after that, the guard on the flag stops further calls.
        if (isBallThrownAtWeeketKeeper)
        {
            LobTrajectory(this.transform, WicketKeeperGlovesPosition);

            if (!isBallAtWicketKeeper && Vector3.Distance(this.transform.position, WicketKeeperGlovesPosition.position) <= 0.2f)
                setBallAtWKeeper();

            setRendererON();
        }
        // The ball is held in the gloves and hidden every step while the keeper has it.
        if (isBallAtWicketKeeper)
        {
            this.transform.position = WicketKeeperGlovesPosition.position;
            setRendererOff();
            Fielder.MoveBowlerTowardBall = false;
        }
        else if (Fielder.fieldingActivated && !isBallThrownAtWeeketKeeper)
        {
            InGamecontroller.SharedInstance.ActivateNearFielder();
            Fielder.MoveBowlerTowardBall = false;
        }
        shadowUpdate();
        HandleTrail();
    }

    /// <summary>
    /// Puts the ball with the keeper. It clears the AI run decision, switches to the steady camera
    /// and sets the keeper's state, then schedules BOWLER_RETURN_BACK after 1.3 s unless the keeper
    /// is diving. A plain delivery is handled only once, while a throw-in runs this again on each
    /// call.
    /// </summary>
    void setBallAtWKeeper()
    {
        moveAccuracyBall = false;
        StopCoroutine("AIRunDelay");
        InGamecontroller.SharedInstance.AIRunDecision = false;

        if (!isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper)
        {
            isBallAtWicketKeeper = true;
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
            WicketKeeper.SharedInstance.setWicketKeeperState();
            if (!WicketKeeper.SharedInstance.isPlayingDive)
                SharedInstance.StartCoroutine(SharedInstance.setInGameState(1.3f, INGAME_STATES.BOWLER_RETURN_BACK));
        }

        else if (isBallThrownAtWeeketKeeper)
        {
            WicketKeeper.SharedInstance.setWicketKeeperState();
            isBallAtWicketKeeper = true;
            CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);

            if (!WicketKeeper.SharedInstance.isPlayingDive)
                SharedInstance.StartCoroutine(SharedInstance.setInGameState(1.3f, INGAME_STATES.BOWLER_RETURN_BACK));
        }
    }

    /// <summary>
    /// Used for fun mode. The roll covers 0–99: up to 20 gives 5, up to 50 gives 10, up to 90 gives
    /// 20, and the rest gives 40. The override below then sets 40 in fun mode or on a lofted shot,
    /// so the bat trigger, which calls this only in fun mode, always ends with 80 after the +40.
    /// </summary>
    void setShortPercentFoFunMode()
    {
        int randValue = UnityEngine.Random.Range(0, 100);
        if (randValue <= 20)
        {
            shotPowerPercent = 5;
        }
        else if (randValue <= 50)
        {
            shotPowerPercent = 10;
        }
        else if (randValue <= 90)
        {
            shotPowerPercent = 20;
        }
        else
        {
            shotPowerPercent = 40;
        }
        if (
            InGamecontroller.SharedInstance.isLaftShot ||
            GameManager.SharedInstance.isFunMode
        )
            shotPowerPercent = 40;

        shotPowerPercent += 40;
    }

    /// <summary>
    /// Picks shot power from the difficulty stored in PlayerPrefs. The int Random.Range excludes
    /// its upper bound, so (40, 50) gives 40–49. A difficulty outside 0–2 keeps the previous value,
    /// and a scoop shot replaces the result in every case.
    /// </summary>
    void setShortPercentForNormalMode()
    {
        switch (PlayerPrefs.GetInt("DifficultyIndex"))
        {
            case 0:
                if (InGamecontroller.SharedInstance.isPlayerBatting)
                {
                    if (!InGamecontroller.SharedInstance.isLaftShot)
                        shotPowerPercent = UnityEngine.Random.Range(40, 50);
                    else
                        shotPowerPercent = UnityEngine.Random.Range(40, 60);
                }
                else
                {
                    shotPowerPercent = UnityEngine.Random.Range(30, 40);
                }
                break;
            case 1:
                if (InGamecontroller.SharedInstance.isPlayerBatting)
                {
                    if (!InGamecontroller.SharedInstance.isLaftShot)
                        shotPowerPercent = UnityEngine.Random.Range(35, 45);
                    else
                        shotPowerPercent = UnityEngine.Random.Range(40, 55);
                }
                else
                {
                    shotPowerPercent = UnityEngine.Random.Range(35, 45);
                }
                break;
            case 2:
                if (InGamecontroller.SharedInstance.isPlayerBatting)
                {
                    if (!InGamecontroller.SharedInstance.isLaftShot)
                        shotPowerPercent = UnityEngine.Random.Range(30, 40);
                    else
                        shotPowerPercent = UnityEngine.Random.Range(40, 50);
                }
                else
                {
                    shotPowerPercent = UnityEngine.Random.Range(40, 50);
                }
                break;
        }

        if (BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP)
        {
            if (InGamecontroller.SharedInstance.isLaftShot)
                shotPowerPercent = UnityEngine.Random.Range(35, 40);
            else
                shotPowerPercent = UnityEngine.Random.Range(20, 35);
        }
    }

    /// <summary>
    /// Adds runIndex to the match runs and shows the matching effect, but only for 1, 2, 3, 4 and
    /// 6; any other value does nothing. A 4 or 6 also starts a repeating poll that gives the
    /// umpire's boundary decision.
    /// </summary>
    public void showRunsEffect(int runIndex)
    {
        switch (runIndex)
        {
            case 1:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_1_RUN);
                break;

            case 2:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_2_RUNS);
                break;

            case 3:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_3_RUNS);
                break;

            case 4:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_4_RUNS);
                InvokeRepeating("waitForBallToGround_Four", 0.4f, 0.1f);
                break;

            case 6:
                InGamecontroller.SharedInstance.CurrentMatchRuns += runIndex;
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_6_RUNS);
                InvokeRepeating("waitForBallToGround_Six", 0.1f, 0.1f);
                break;
        }

    }

    /// <summary>
    /// The shadow follows the ball's x and z and keeps its own height. The accuracy marker follows
    /// the shadow's z, clamped to ±29.46.
    /// </summary>
    void shadowUpdate()
    {
        shadowPosition.x = transform.position.x;
        shadowPosition.y = ballShadow.position.y;
        shadowPosition.z = transform.position.z;
        ballShadow.position = shadowPosition;
        if (moveAccuracyBall)
            Accuracy_Ball.position = new Vector3(Accuracy_Ball.position.x, Accuracy_Ball.position.y, Mathf.Clamp(ballShadow.position.z, -29.46f, 29.46f));
    }

    /// <summary>
    /// Finds the marker nearest the accuracy ball and stores its enum value and its object name.
    /// Null entries are skipped, and on equal distances the earlier entry wins because of the
    /// strict &lt;. At least one non-null entry is needed, since index stays -1 otherwise.
    /// </summary>
    public void setShotAccuracyType()
    {
        float distance = float.PositiveInfinity;
        int index = -1;

        for (int i = 0; i < shotAccuracyTypes.Length; i++)
        {
            if (shotAccuracyTypes[i] != null)
            {
                float distComp = Vector3.Distance(shotAccuracyTypes[i].transform.position, Accuracy_Ball.position);
                if (distComp < distance)
                {
                    distance = distComp;
                    index = i;
                }
            }
        }

        shotAccuracyType = (SHOT_ACCURACY)index;
        shotAccuracyLabel = shotAccuracyTypes[index].transform.name;
    }

    /// <summary>
    /// After 1.2 s, if no fielder is active and the ball is not with the keeper, on the stumps, or
    /// part of a dismissal, sends the bowler after the ball and cancels the AI run decision and the
    /// vampire power. If fielding is already active, it only marks the bowler as engaged.
    /// </summary>
    IEnumerator ActivateBowlerAsFielder()
    {
        yield return new WaitForSeconds(1.2f);

        if (!Fielder.fieldingActivated && !isBallAtWicketKeeper && !BatsmanScript.SharedInstance.isBatsManOut &&
            !isBallThrownAtWeeketKeeper && !ishitToStump)
        {
            Fielder.MoveBowlerTowardBall = true;
            isActivateBowlerAsFielder = true;
            StopCoroutine("AIRunDelay");
            InGamecontroller.SharedInstance.AIRunDecision = false;
            InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
        }
        else if (Fielder.fieldingActivated)
        {
            isActivateBowlerAsFielder = true;
        }
    }

    /// <summary>
    /// Clears every per-delivery flag and puts the ball back at the bowler's release point,
    /// kinematic and hidden, ready for the next ball.
    /// </summary>
    public void resetBallVariables()
    {
        isActivateBowlerAsFielder = false;
        isFielderWaitingForBall = false;
        isBallInFielderHand = false;
        isBallThrownAtWeeketKeeper = false;
        isBallAtWicketKeeper = false;
        isBallGrounded = false;
        throwBallOnStump = false;
        isWideBall = false;
        ishitToStump = false;
        isHitToBat = false;
        isHitToBody = false;
        // A zero startPos makes the next LobTrajectory call latch a new starting point.
        startPos = Vector3.zero;

        transform.GetComponent<Rigidbody>().isKinematic = true;
        // The cursor marker is shown only when the player is not batting.
        this.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = InGamecontroller.SharedInstance.isPlayerBatting ? false : true;
        speed = initialSpeed;
        Fielder.fieldingActivated = false;
        // Puts the accuracy marker back at the lower bound of the clamp used in shadowUpdate.
        Accuracy_Ball.position = new Vector3(Accuracy_Ball.position.x, Accuracy_Ball.position.y, -29.46f);
        shotAccuracyType = SHOT_ACCURACY.NONE;
        shotAccuracyLabel = string.Empty;
        runIndex = 1;

        if (BowlerScript.SharedInstance != null)
            transform.position = BowlerScript.SharedInstance.BallReleasePosition.position;
        setRendererOff();
    }

    public void setRendererOff()
    {
        this.transform.GetComponent<Renderer>().enabled = false;
        ballShadow.GetComponent<Renderer>().enabled = false;
    }
    public void setRendererON()
    {
        this.transform.GetComponent<Renderer>().enabled = true;
        ballShadow.GetComponent<Renderer>().enabled = true;
    }
    /// <summary>
    /// The first contact of any kind while translating ends the translated flight. It moves the
    /// phase to 0, hides the cursor and counts a ball played for the batsman.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (useTranslate == 1)
        {
            useTranslate = 0;
            this.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = false;
            BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed++;
        }

        switch (collision.transform.tag)
        {
            case "Fielder_Body":
                break;

            // Landing marks the ball as grounded. In fun mode, a body hit that lands inside the
            // field with the batsman not out goes straight to the pitch view.
            case "Ground":
                isBallGrounded = true;
                ballPartical_object = null;

                if (
                    GameManager.SharedInstance.isFunMode &&
                    !BatsmanScript.SharedInstance.isBatsManOut &&
                    isHitToBody &&
                    !isHitToBoundaryLine
                )
                    InGamecontroller.SharedInstance.setCurrentInGameStateTo(
                        INGAME_STATES.SHOW_PITCH
                    );

                break;

            // Handled once per delivery, and only when the ball is neither with the keeper nor
            // thrown in. It records an out flag in PlayerPrefs under a prefixed key for
            // normal-group or IPL data, and under a fixed key otherwise.
            case "Stumps":
                moveAccuracyBall = false;
                if (!isBallThrownAtWeeketKeeper && !ishitToStump && !isBallAtWicketKeeper)
                {
                    throwBallOnStump = false;
                    transform.GetComponent<Rigidbody>().isKinematic = false;
                    CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
                    if (
                        PlayerPrefs.GetInt("GroupNormal") == 1 ||
                        InGamecontroller.
                            SharedInstance.
                                DataPrefix.Equals("IPL")
                    )
                    {
                        PlayerPrefs.SetInt(
                            InGamecontroller.
                                SharedInstance.
                                    DataPrefix +
                            "isBatsManOutSET",
                            1
                        );
                    }
                    else
                    {
                        PlayerPrefs.SetInt("WisBatsManOutSET", 1);
                    }

                    // Because && binds tighter than ||, the ball-mad-umpire power alone gives an
                    // out. Otherwise an out needs no bat-mad power, no stumping, no free hit and
                    // no no-ball. A free hit gets NOT OUT and a nod, and every other case gets a
                    // NO_BALL decision.
                    if (InGamecontroller.SharedInstance.use_Power_BallMadUmpire ||
                        !InGamecontroller.SharedInstance.use_Power_BatMadUmpire &&
                        WicketKeeper.SharedInstance._currentState != WicketKeeper.SharedInstance.stumping &&
                        !InGamecontroller.SharedInstance.isFreeHit &&
                        !BallIndicatorScript.SharedInstance.isNoBall)
                    {

                        BatsmanScript.SharedInstance.isBatsManOut = true;
                        BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Bowled out";
                        BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
                        InGamecontroller.SharedInstance.WicketCount++;
                        BowlerScript.SharedInstance.BowlerObject.Wickets++;
                        InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount++;
                        InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount++;
                        InGamecontroller.SharedInstance.updateTournamentWicketCount();
                        InGamecontroller.SharedInstance.updateTotalWicketCount();
                        // The last entry of the wicket sequence is marked as a wicket, so the list
                        // must already hold an entry for this ball.
                        InGamecontroller.SharedInstance.WicketSequenceList[InGamecontroller.SharedInstance.WicketSequenceList.Count - 1] = 1;
                        Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.OUT, 1.2f);
                        if (!GameManager.SharedInstance.isFunMode)
                        {
                            // Each of the two wicket commentary clips has a 50% chance.
                            MySound.playCommentary(
                                (
                                    Random.Range(0, 100) < 50
                                    ? SOUND_CLIP.WICKET_COMMENTRY_1
                                    : SOUND_CLIP.WICKET_COMMENTRY_2
                                ),
                                this.transform,
                                false
                            );
                        }
                        else if (GameManager.SharedInstance.isFunMode)
                        {
                            PlayerPrefs.SetInt(
                                InGamecontroller.SharedInstance.DataPrefix +
                                "isBatsManOutSET",
                                BatsmanScript.SharedInstance.isBatsManOut ? 1 : 0);
                        }
                        WicketKeeper.
                            SharedInstance.
                            setCurrentStateTo(
                                WICKET_KEEPER_STATES.
                                    APPEAL
                            );
                    }
                    else if (InGamecontroller.SharedInstance.isFreeHit)
                    {
                        Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_NOT_OUT, 1.2f);
                        Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.NODDING, 1.2f);
                    }
                    else
                    {
                        Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.NO_BALL, 1.2f);
                    }
                    Fielder.fieldingActivated = false;
                    ishitToStump = true;

                    // A spin bowler gets SPIN_TURN_2 on rolls 0–60 of 0–99, about 61% of the time,
                    // and SPIN_TURN_3 otherwise. Other bowlers always get FAST_BALL_1.
                    if (BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER)
                        Stumps.SharedInstance.play(Random.Range(0, 100) <= 60
                            ? STUMPS_ANIMATION.SPIN_TURN_2
                            : STUMPS_ANIMATION.SPIN_TURN_3);
                    else
                        Stumps.SharedInstance.play(STUMPS_ANIMATION.FAST_BALL_1);
                }
                // The Stumps case always stops the bowler from chasing the ball, even when the
                // stumps were handled earlier.
                Fielder.MoveBowlerTowardBall = false;
                break;

            case "BatsMan":

                moveAccuracyBall = false;

                // A body hit is handled only if the bat has not already struck the ball and no
                // throw is under way.
                if (!isBallThrownAtWeeketKeeper && !isHitToBat)
                {
                    InGamecontroller.SharedInstance.takeRunDecision = true;

                    if (!InGamecontroller.SharedInstance.AIRunDecision)
                        StartCoroutine(AIRunDelay());

					// With the vampire power, the ball is stopped and knocked away with power 75
					// on ground index 1 and above, or 65 otherwise, times bowlingSpeed. An idle
					// batsman sends it at a random yaw of 110–249° set on a temporary object;
					// otherwise it goes along shotDirection.
					if (InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
					{
						setBallVelocitToZero ();
						shotPowerPercent =
							PlayerPrefs.GetInt (InGamecontroller.SharedInstance.DataPrefix + "GroundIndex") >= 1
							? 75
							: 65;
						float forceMagnitude = shotPowerPercent * bowlingSpeed;
						if (BatsmanScript.SharedInstance._currentState == BatsmanScript.SharedInstance.idle)
						{
							GameObject randomObject = new GameObject ();
							randomObject.transform.rotation =
								Quaternion.Euler (
									0.0f,
									Random.Range (110, 250),
									0.0f
								);
							GetComponent<Rigidbody> ().AddForce (
								forceMagnitude * randomObject.transform.forward,
								ForceMode.Acceleration
							);
						}
						else
						{
							GetComponent<Rigidbody> ().AddForce (
								forceMagnitude * BatsmanScript.SharedInstance.shotDirection,
								ForceMode.Acceleration);
						}
					}

                    // Marks the body hit, hands the ball to physics and turns off batting input,
                    // then starts the 1.2 s check that sends the bowler to field.
                    isHitToBody = true;

                    this.transform.GetComponent<Rigidbody>().isKinematic = false;

                    BatsmanScript.SharedInstance.isEnableSwipeHandler = false;
                    BatsmanScript.SharedInstance.isShotButtonVisible = false;

                    WicketKeeper.SharedInstance.runFlag = true;
                    StartCoroutine(ActivateBowlerAsFielder());
                }
                break;
        }
    }

    //called when bat collide with ball
    public void OnBatHit()
    {
        float forceMagnitude = shotPowerPercent * bowlingSpeed;

        if (isUsedBatPos)
        {
            transform.position = BatsmanScript.SharedInstance.pos.position;
        }
        transform.GetComponent<Rigidbody>().AddForce(forceMagnitude * BatsmanScript.SharedInstance.shotDirection, ForceMode.Acceleration);
        setRendererON();
        SetBatsmanSlowMotionShot();
    }
    /// <summary>
    /// Only for lofted shots outside fun mode, with a 20% chance (rolls 0–19 of 0–99). It activates
    /// the slow-motion object and sets timeScale to 0, which stops FixedUpdate until something else
    /// resumes time.
    /// </summary>
    void SetBatsmanSlowMotionShot()
    {
        if (InGamecontroller.SharedInstance.isLaftShot && !GameManager.SharedInstance.isFunMode)
        {
            int slowMotionRoll = Random.Range(0, 100);
            if (slowMotionRoll < 20)
            {
                Batsman_Slow_Animation.batsManSlow.SetActive(true);
                BatsmanScript.SharedInstance.isShowSlowMotionShot = false;
                Time.timeScale = 0.0f;
            }
        }
    }
    /// <summary>
    /// Triggers are ignored on the toss and whole-ground views and once the batsman is out.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.TOSS_SCREEN ||
            InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW)
            return;

        if (BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.isBatsManOut)
            return;

        switch (other.tag)
        {
            case "Bat":
                // Contact counts only once the current batting animation has passed batOffLength
                // in normalized time and no body hit has been recorded.
                if (
                    BatsmanScript.
                        SharedInstance.
                            animation_Child[
                                InGamecontroller.
                                    SharedInstance.
                                        BatsmanAnimationClips[
                                            (int)BatsmanScript.
                                                    SharedInstance.
                                                        currentState].
                                            name].
                        normalizedTime >= BatsmanScript.
                                            SharedInstance.
                                                batOffLength && !isHitToBody
                )
                {
                    MySound.playSound(SOUND_CLIP.BALL_HIT, transform, false);
                    moveAccuracyBall = false;
                    isBallGrounded = false;

                    // Only the first valid contact, with the stumps not yet hit, stops the ball,
                    // picks the shot power and applies the shot. Later contacts only replay the
                    // sound and the run and fielding triggers.
                    if (!isHitToBat && !ishitToStump)
                    {
                        setRendererOff();
                        setBallVelocitToZero();
                        if (GameManager.SharedInstance.isFunMode)
                        {
                            setShortPercentFoFunMode();
                        }
                        else
                        {
                            setShortPercentForNormalMode();
                        }
                        OnBatHit();
                        isHitToBat = true;
                        isHitToBody = false;
                    }
                    InGamecontroller.SharedInstance.takeRunDecision = true;
                    WicketKeeper.SharedInstance.runFlag = true;
                    StartCoroutine(ActivateBowlerAsFielder());
                }
                break;

            case "Ball_Cursor":
                break;

            // When the AI is batting and the ball is still being translated, entering this zone
            // makes the opponent batsman choose its shot.
            case "AccuracyZone":
                isInAccuracyZone = true;

                if (!InGamecontroller.SharedInstance.isPlayerBatting && useTranslate == 1)
                    BatsmanScript.SharedInstance.setopponentState();

                break;
            case "Wk_Body":
                // The keeper collects the ball unless it is a throw-in or a scoop that came off
                // the bat, which is left to carry past him.
                if (!isBallThrownAtWeeketKeeper &&
                    !(isHitToBat &&
                      (BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP ||
                       BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP_RETURN)))
                {
                    setBallAtWKeeper();
                }
                break;
            case "WK_catchPos":
                {
                    setBallAtWKeeper();
                }
                break;


            // In fun mode, passing behind schedules the bowler's return after 1.3 s.
            case "BackSide":
                if (GameManager.SharedInstance.isFunMode)
                {
                    SharedInstance.StartCoroutine(SharedInstance.setInGameState(1.3f, INGAME_STATES.BOWLER_RETURN_BACK));
                }
                break;

            // A boundary crossing first stops the AI run decision and the crowd sounds. Scoring
            // happens once per delivery and not after a wicket.
            case "StadiumBoundary":
                InGamecontroller.SharedInstance.AIRunDecision = false;
                InGamecontroller.SharedInstance.stopCrowdSounds();

                if (!isHitToBoundaryLine && !ishitToStump && !BatsmanScript.SharedInstance.isBatsManOut)
                {
                    // A four needs the ball to have landed first without the bat-mad power, or the
                    // ball-mad power, which forces a four. Everything else is a six.
                    if (!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && isBallGrounded ||
                        InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
                    {
                        Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_4_RUNS, 0.4f);
                        // In fun mode the umpire decides at once. Otherwise commentary clips
                        // 13+offset (four) or 17+offset (six) play, and a repeating poll waits for
                        // the ball to land.
                        if (GameManager.SharedInstance.isFunMode)
                        {
                            isBallGrounded = true;
                            waitForBallToGround_Four();
                        }
                        else
                        {
                            MySound.playCommentary((SOUND_CLIP)(13 + FourCommentryIndex), transform, false);
                            InvokeRepeating("waitForBallToGround_Four", 0.4f, 0.1f);
                            FourCommentryIndex++;
                            if (FourCommentryIndex >= 4)
                                FourCommentryIndex = 0;
                        }
                    }
                    else
                    {
                        Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_6_RUNS, 0.2f);
                        if (GameManager.SharedInstance.isFunMode)
                        {
                            isBallGrounded = true;
                            waitForBallToGround_Six();
                        }
                        else
                        {
                            MySound.playCommentary((SOUND_CLIP)(17 + FourCommentryIndex), transform, false);
                            InvokeRepeating("waitForBallToGround_Six", 0.1f, 0.1f);
                            FourCommentryIndex++;
                            if (FourCommentryIndex >= 3)
                                FourCommentryIndex = 0;
                        }


                    }
                    // Outside fun mode, the back view switches to a camera that just looks at the
                    // ball.
                    if (
                        !GameManager.SharedInstance.isFunMode &&
                        GameManager.SharedInstance.isBackview
                    )
                        CameraManager.
                            SharedInstance.
                                setCurrentCameraTypeTo(
                                    CAMERA_TYPES.
                                        JUST_LOOK_AT_BALL
                                );
                }
                // Set even when no runs were scored, so a later entry cannot score again.
                isHitToBoundaryLine = true;
                break;
            // Entering this zone stops fielding; leaving it switches fielding on again.
            case "Fielder_DeadZone":

                Fielder.fieldingActivated = false;
                InGamecontroller.SharedInstance.AIRunDecision = false;
                break;

            // During a throw-in, these side zones tell the keeper which side to take the bails
            // from.
            case "WK_RightSide":
                if (isBallThrownAtWeeketKeeper)
                    WicketKeeper.SharedInstance.stumpRightSide = true;
                break;
            case "WK_LeftSide":
                if (isBallThrownAtWeeketKeeper)
                    WicketKeeper.SharedInstance.stumpRightSide = false;
                break;
            case "NearPointToBall": break;

            // For a right-hander, a wide needs ball x ≥ 1 and at least the batsman's x. For
            // example, with the batsman at 0.5, a ball at 1.2 qualifies. A left-hander mirrors
            // this, with x ≤ -1 and x at most the batsman's negated x. Any earlier event or a
            // no-ball prevents the call.
            case "Wide":
                {
                    if (
                        BatsmanScript.SharedInstance.batsManType ==
                            BATSMAN_TYPE.
                                RH_BATSMAN
                    )
                    {
                        if (
                            transform.position.x >= 1f
                        )
                        {
                            if (
                                transform.position.x >=
                                BatsmanScript.SharedInstance.transform.position.x
                            )
                            {
                                {
                                    if (
                                        !BallIndicatorScript.SharedInstance.isNoBall &&
                                        !ishitToStump &&
                                        !isHitToBat &&
                                        !isHitToBody &&
                                        !InGamecontroller.SharedInstance.use_Power_BallMadUmpire &&
                                        !isBallThrownAtWeeketKeeper &&
                                        !isBallAtWicketKeeper
                                    )
                                    {
                                        // A wide releases the ball to physics and lets the keeper
                                        // react.
                                        isWideBall = true;
                                        transform.GetComponent<Rigidbody>().isKinematic = false;
                                        WicketKeeper.SharedInstance.setWicketKeeperState();
                                    }
                                }
                            }
                        }
                    }
                    if (
                        BatsmanScript.
                                SharedInstance.
                                    batsManType ==
                            BATSMAN_TYPE.
                                LH_BATSMAN
                    )
                    {
                        if (
                            transform.position.x <= -1f
                        )

                        {
                            {
                                if (
                                    transform.position.x <=
                                    -BatsmanScript.SharedInstance.transform.position.x &&
                                    !BallIndicatorScript.SharedInstance.isNoBall &&
                                    !ishitToStump &&
                                    !isHitToBat &&
                                    !isHitToBody &&
                                    !InGamecontroller.SharedInstance.use_Power_BallMadUmpire &&
                                    !isBallThrownAtWeeketKeeper &&
                                    !isBallAtWicketKeeper
                                )
                                {
                                    isWideBall = true;
                                    transform.
                                        GetComponent<Rigidbody>().
                                        isKinematic = false;
                                    WicketKeeper.
                                        SharedInstance.
                                            setWicketKeeperState();
                                }
                            }
                        }
                    }
                }
                break;

            // In fun mode, a run zone hides the ball and stops it.
            case "FunRun":
                setRendererOff();
                setBallVelocitToZero();
                if (runIndex == 2)
                    runIndex = UnityEngine.Random.Range(2, 3);

                break;
        }
    }
    static public bool isHittedOnSlow = false;

    /// <summary>
    /// Polled every 0.1 s and does nothing until the ball lands. It then gives SIX, or NO_BALL with
    /// the six flag set on the umpire, stops the ball, brings the fielders back and cancels its own
    /// repeat.
    /// </summary>
    void waitForBallToGround_Six()
    {
        if (isBallGrounded)
        {
            if (
                BallIndicatorScript.
                    SharedInstance.
                        isNoBall
            )
            {
                Umpire.
                        SharedInstance.showSixDecision =
                    true;
                Umpire.
                    SharedInstance.
                        setUmpireDecisionTo(
                            UMPIRE_DECISION.
                                NO_BALL
                        );
            }
            else
                Umpire.
                    SharedInstance.
                        setUmpireDecisionTo(
                            UMPIRE_DECISION.
                                SIX
                        );
            setBallVelocitToZero();
            InGamecontroller.
                SharedInstance.
                    spawnFielders();
            CancelInvoke("waitForBallToGround_Six");
        }
    }

    /// <summary>
    /// Has no landing check, so the first poll, 0.4 s after it starts, gives FOUR or NO_BALL with
    /// the four flag, stops the ball and cancels the repeat.
    /// </summary>
    void waitForBallToGround_Four()
    {
        if (
            BallIndicatorScript.
                SharedInstance.
                    isNoBall
        )
        {
            Umpire.
                    SharedInstance.showFourDecision =
                true;
            Umpire.
                SharedInstance.
                    setUmpireDecisionTo(
                        UMPIRE_DECISION.
                            NO_BALL
                    );
        }
        else
            Umpire.
                SharedInstance.
                    setUmpireDecisionTo(
                        UMPIRE_DECISION.
                            FOUR
                    );
        setBallVelocitToZero();
        InGamecontroller.
            SharedInstance.
                spawnFielders();
        CancelInvoke("waitForBallToGround_Four");
    }

    /// <summary>
    /// Clears the AI run decision, then sets it again after 0.7 s only if the ball is not with the
    /// keeper, a fielder or a throw-in by then.
    /// </summary>
    IEnumerator AIRunDelay()
    {
        InGamecontroller.SharedInstance.AIRunDecision = false;
        yield return new WaitForSeconds(0.7f);
        if (!isBallThrownAtWeeketKeeper && !isBallAtWicketKeeper && !SharedInstance.isBallInFielderHand)
            InGamecontroller.SharedInstance.AIRunDecision = true;
    }

    void OnTriggerExit(Collider other)
    {
        switch (other.tag)
        {
            case "AccuracyZone":
                isInAccuracyZone = false;
                break;

            // Leaving this zone after a bat hit switches to the camera that follows the ball,
            // unless a keeper or fielder has the ball.
            case "cameraDeadZone":
                {
                    if (
                        isHitToBat &&
                        !isBallAtWicketKeeper &&
                        !isBallThrownAtWeeketKeeper &&
                        !isBallInFielderHand
                    )
                        CameraManager.SharedInstance.setCurrentCameraTypeTo(
                            CAMERA_TYPES.SMOOTH_FOLLOW_BALL
                        );
                }
                break;
            // Outside fun mode, with a fielder chasing a loose ball, the camera switches to the
            // nearest stadium camera while the ball is airborne and to a look-at camera once it
            // has landed.
            case "CameraBoundary":
                {
                    if (
                        Fielder.fieldingActivated &&
                        !GameManager.SharedInstance.isFunMode &&
                        !isBallInFielderHand &&
                        !isFielderWaitingForBall
                    )
                    {
                        if (
                            !isBallGrounded
                        )
                            CameraManager.
                                SharedInstance.
                                    setCurrentCameraTypeTo(
                                        CAMERA_TYPES.
                                            SWITCH_TO_NEAREST_STADIUM_CAMERA
                                    );

                        else

                            CameraManager.
                                SharedInstance.
                                    setCurrentCameraTypeTo(
                                        CAMERA_TYPES.
                                            JUST_LOOK_AT_BALL
                                    );
                    }
                }
                break;

            case "Fielder_DeadZone":

                // Leaving the dead zone during play switches fielding on, unless the bowler is
                // already chasing the ball. FixedUpdate then calls ActivateNearFielder every step.
                // Outside fun mode it may also change the camera and start the AI run delay.
                if (
                    InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY &&
                    !isActivateBowlerAsFielder
                )
                {
                    if (
                        !isBallAtWicketKeeper &&
                        !isBallThrownAtWeeketKeeper &&
                        !GameManager.SharedInstance.isFunMode
                    )
                    {
                        if (!isHitToBat)
                            CameraManager.SharedInstance.setCurrentCameraTypeTo(
                            CAMERA_TYPES.SMOOTH_FOLLOW_BALL
                        );

                        if (!InGamecontroller.SharedInstance.AIRunDecision)
                            StartCoroutine(AIRunDelay());
                    }
                    Fielder.fieldingActivated = true;
                }
                break;

            // Crossing the run zones raises the runs for the hit, which showRunsEffect later adds.
            case "Run_1":
                runIndex = 2;
                break;
            case "Run_2":
                runIndex = 3;
                break;
        }
    }

    /// <summary>
    /// After the delay, the state changes only if play is still in READY_TO_PLAY, the batsman is
    /// inside the crease, the keeper is not stumping and no throw is going at the stumps. A no-ball
    /// shows the free-hit effect and a NO_BALL decision instead.
    /// </summary>
    public IEnumerator setInGameState(float sec, INGAME_STATES state)
    {
        yield return new WaitForSeconds(sec);


        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY &&
            InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION &&
            BatsmanScript.SharedInstance.insideCrease && WicketKeeper.SharedInstance._currentState !=
            WicketKeeper.SharedInstance.stumping && !throwBallOnStump)
        {
            if (BallIndicatorScript.SharedInstance.isNoBall)
            {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
            }
            else InGamecontroller.SharedInstance.setCurrentInGameStateTo(state);
        }
    }

    /// <summary>
    /// Only a non-kinematic body has its velocity cleared; a kinematic one is left as it is.
    /// </summary>
    public void setBallVelocitToZero()
    {
        if (!transform.GetComponent<Rigidbody>().isKinematic)
            this.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    /// <summary>
    /// speed is how much of the lob path is covered per second; trajectoryHeight is the extra
    /// height at the middle of the arc.
    /// </summary>
    public float speed = 1.0f, trajectoryHeight = 10;
    /// <summary>
    /// Zero means no lob is under way; the next LobTrajectory call latches the current position.
    /// </summary>
    Vector3 startPos = Vector3.zero;

    float lerpPos;

    /// <summary>
    /// Each call advances lerpPos by deltaTime * speed, clamped to 0–1, moves along the straight
    /// line to the target and adds a sine bump. With speed 1 the throw takes about 1 s, and at
    /// lerpPos 0.5 the ball is trajectoryHeight above the line. The target is read on each call, so
    /// a moving target is followed.
    /// </summary>
    public void LobTrajectory(Transform objectTrans, Transform target)
    {
        if (startPos == Vector3.zero)
        {
            startPos = objectTrans.position;
            lerpPos = 0.0f;
        }

        lerpPos = Mathf.Clamp(lerpPos + Time.deltaTime * speed, 0, 1);

        objectTrans.position = Vector3.Lerp(startPos, target.position, lerpPos);

        objectTrans.position = new Vector3(objectTrans.position.x, objectTrans.position.y + trajectoryHeight * Mathf.Sin(lerpPos * Mathf.PI), objectTrans.position.z);
    }

    /// <summary>
    /// Sets the lob speed 0.2 below the value given; for example, 1.5 becomes 1.3.
    /// resetBallVariables later restores it from initialSpeed.
    /// </summary>
    public void setNearLobTrajectoryVariables(float Speed, float TrajectoryHeight)
    {
        speed = Speed - 0.2f;
        trajectoryHeight = TrajectoryHeight;
    }
}
