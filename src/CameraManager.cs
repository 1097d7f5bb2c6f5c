/*
 * Drives every in-game view from one controller: setCurrentCameraTypeTo enables the camera for the
 * requested phase and stores a per-frame handler in _currentState, which LateUpdate invokes until
 * another type is chosen or a handler clears itself. The handlers run after all Update calls, so
 * the ball and batsman positions they read are already final for the frame. Several phases have
 * empty handlers or none, and their motion comes from animation clips instead. Start must run
 * before EXIT_GROUND_CAMERA is requested, because it records the exit camera's starting pose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraManager : MonoBehaviour {
	
	/// <summary>
	/// Filled lazily by SharedInstance; stays null until a lookup finds an active CameraManager,
	/// and a null result makes the next access search again.
	/// </summary>
	private static CameraManager _instance = null;
	public CAMERA_TYPES cameraType;
	public CurrentState _currentState;
	public GameObject[] Cameras;
	public GameObject[] SideCameras;
    //Camera positions and angles
    public Vector3 PitchCameraPosition;
    public Vector3 PitchCameraAngles;
    public Vector3 ExitCameraPosition;
    public Vector3 ExitCameraAngles;

    public static CameraManager SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CameraManager)) as CameraManager;
            }
            return _instance;
        }
    }
	
	void Start(){
        // Collected once by tag, so stadium cameras tagged or spawned later are never considered
        // by the nearest-camera searches.
        Cameras = GameObject.FindGameObjectsWithTag("StadiumCamera");
		SideCameras = GameObject.FindGameObjectsWithTag("sideCamera");
        // ExitCamera is later parented to the batsman and moves with him, so this saved world pose
        // lets each exit sequence restart from the same spot.
        ExitCameraPosition=ExitCamera.transform.position;
        ExitCameraAngles=ExitCamera.transform.eulerAngles;
	}
    public delegate void CurrentState();//“CurrentState” takes the “delagate” modifier
	
	/// <summary>
	/// A null handler means the current phase needs no per-frame work.
	/// </summary>
	void LateUpdate () {
		
		if (_currentState != null)
			_currentState();
		
	}
	
    /// <summary>
    /// Each call starts an independent coroutine, so two pending calls both fire; for example (2,
    /// STEADY) switches to STEADY after two seconds of scaled game time.
    /// </summary>
    public void setCurrentCameraTypeAfter(float sec,CAMERA_TYPES type){
        StartCoroutine(wait(sec,type));
    }

    IEnumerator wait(float sec,CAMERA_TYPES type){
        yield return new WaitForSeconds(sec);
        setCurrentCameraTypeTo(type);
    }

    //Setting current Camera State 
    public void setCurrentCameraTypeTo(CAMERA_TYPES type){
		
		// cameraType is stored before the switch, so it changes even when a case below returns
		// early.
		cameraType = type;
		
		switch (cameraType) {
		
            case CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW:
			_currentState = showEntireGroundView;
			DisabledAllCameras();
			EntireGroundViewCamera.enabled = true;
            // The clip is looked up by name: the ground name at the saved GroundIndex in
            // GameManager.GROUND, plus "_GroundView"; showEntireGroundView then waits for that
            // clip to finish.
            EntireGroundViewCamera.GetComponent<Animation>().Play(EntireGroundViewCamera.GetComponent<Animation>()[GameManager.SharedInstance.GROUND[
                PlayerPrefs.GetInt(InGamecontroller.SharedInstance.DataPrefix+"GroundIndex")]+"_GroundView"].name);
			BatsManRunningCamera.enabled=false;
			break;
			
		case CAMERA_TYPES.TOSS_CAMERA:
			_currentState = null;
			DisabledAllCameras();
			transform.GetComponent<Camera>().enabled = false;
			TossCamera.enabled = true;
			break;
			
		case CAMERA_TYPES.BOWLER_RETURN_BACK:
			_currentState = bowlerReturnBack;
			DisabledAllCameras();
			BowlerReturnBackCamera.enabled = true;
			BowlerReturnBackCamera.GetComponent<Animation>().Play();
			break;

        // In back view the batting player gets the inspector pitch pose at field of view 65, while
        // the bowling player gets a fixed pose at field of view 18; outside back view, the fixed
        // pose at field of view 25 is used for both.
        case CAMERA_TYPES.SHOW_PITCH:
            _currentState = showPitch;
            if (GameManager.SharedInstance.isBackview) {
                transform.position = InGamecontroller.SharedInstance.isPlayerBatting ? PitchCameraPosition:new Vector3(-0.0000235776f, 42.53251f, -126.2274f);
                transform.eulerAngles = InGamecontroller.SharedInstance.isPlayerBatting ? PitchCameraAngles : new Vector3(18.09499f, 0, 0);
                DisabledAllCameras();
                transform.GetComponent<Camera>().enabled = true;
                Camera.main.fieldOfView = InGamecontroller.SharedInstance.isPlayerBatting ? 65 : 18;
                FieldViewCamera.transform.eulerAngles = InGamecontroller.SharedInstance.isPlayerBatting ? new Vector3(90, 180, 0) : new Vector3(90, 0, 0);
                BatsManRunningCamera.transform.eulerAngles = new Vector3(90, 180, 0);
                if (FieldViewCamera.transform.localRotation.y == 0.7071068f) {
                    FieldViewCamera.transform.localPosition = new Vector3(-258.9f, FieldViewCamera.transform.localPosition.y, 95.3f);
                }

                FieldViewCamera.enabled = GameManager.SharedInstance.isFunMode ? false : true;
                BatsManRunningCamera.enabled = false;
                if (InGamecontroller.SharedInstance.isPlayerBatting) {
                    // In fun mode the back-view clip plays only the first time; later requests
                    // jump straight to the fixed pose the clip would end near.
                    GetComponent<Animation>().clip = backViewClip;

                    if (GameManager.SharedInstance.isFunMode) {
                        if (isBackView_Anim_playOnce) {
                            isBackView_Anim_playOnce = false;
                            GetComponent<Animation>().Play();

                        } else {
                            transform.position = new Vector3(-0.02f, 14.5f, 51.5f);
                            transform.eulerAngles = new Vector3(11.53f, 180, 0);
                        }
                    }
                    else {
                        GetComponent<Animation>().Play();
                    }                  
                }      
        	}
		    else {
                // Stopping the clip first keeps a running animation from overwriting the pose set
                // below.
                GetComponent<Animation>().Stop();
                transform.position = new Vector3(-0.0000235776f, 42.53251f, -126.2274f);
                transform.eulerAngles = new Vector3(18.09499f, 0, 0);
                BatsManRunningCamera.transform.eulerAngles = new Vector3(90, 0, 0);
                FieldViewCamera.transform.eulerAngles = InGamecontroller.SharedInstance.isPlayerBatting ? new Vector3(90, 0, 0) : new Vector3(90, 0, 0);
                FieldViewCamera.transform.localPosition = new Vector3(256.4f, FieldViewCamera.transform.localPosition.y, -95.7f);
                DisabledAllCameras();
                transform.GetComponent<Camera>().enabled = true;
                Camera.main.fieldOfView = 25;
                FieldViewCamera.enabled = true;
                BatsManRunningCamera.enabled = false;
			}
            FieldViewCamera.rect = gui.ScaleRect(new Rect(0.79f, 0.10f, 0.3f, 0.3f));
            break;
			
		case CAMERA_TYPES.FOLLOW_BOWLER:
			_currentState = null;
			_currentState = followBowler;
			// followBowler is empty, so the camera's movement in this phase comes entirely from
			// the clip chosen here.
			GetComponent<Animation>().clip = BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER ? spinnerClip : fasterClip;
			GetComponent<Animation>().Play();
			break;
			
		case CAMERA_TYPES.SMOOTH_LOOK_AT_BALL:
			transform.GetComponent<Camera>().enabled = true;
			Camera.main.fieldOfView=40;
			_currentState = smoothLookAtBall;
			target = getBallTransform();
			   
			break;
			
		case CAMERA_TYPES.JUST_LOOK_AT_BALL:
			_currentState=justLookAtBall;
			target=getBallTransform();
			transform.GetComponent<Camera>().enabled = true;
			// Jumps once to the side camera nearest the ball; justLookAtBall only turns it
			// afterwards.
			transform.position=GetSideStadiumCamera().position;
			break;
			
		case CAMERA_TYPES.SMOOTH_FOLLOW_BALL:

			_currentState = SmoothFollowBall;
			target = getBallTransform();
            // Setting both to the same value keeps the follow distance steady until
            // currentDistance is changed from outside.
            currentDistance = distance;
            oldDistance = distance;
			transform.GetComponent<Camera>().enabled = true;
			Camera.main.fieldOfView=40;
			break;
			
		case CAMERA_TYPES.SWITCH_TO_NEAREST_STADIUM_CAMERA:
			// STEADY holds the current view, so requests to switch to the nearest stadium camera
			// are ignored while it is active.
			if(_currentState==steady){
				return;
			}
			_currentState=nearestStadiumCamera;
			target=getBallTransform();
			transform.GetComponent<Camera>().enabled = true;
			Camera.main.fieldOfView=60;
			// Sampled only once, so the camera stays at this spot even as the ball moves closer to
			// another stadium camera.
			nearestTargetPos=GetNearestStadiumCamera().position;
			break;
			
		case CAMERA_TYPES.SHOW_UMPIRE_DECISION:
		    _currentState = null;
			// DisabledAllCameras is not called here, so only the cameras switched off below are
			// turned off.
			transform.GetComponent<Camera>().enabled = false;
			UmpireDecisionCamera.enabled=true;
			FieldViewCamera.enabled=false;
			BatsManRunningCamera.enabled=false;
			break;	
			
		case CAMERA_TYPES.STEADY:
			_currentState=steady;
			break;
			
		case CAMERA_TYPES.WK_STUMPING_CAMERA:
			_currentState=stumpingCamera;
			DisabledAllCameras();
			// The stumping camera is chosen from the keeper's side, as reported by
			// WicketKeeper.stumpRightSide.
			if(WicketKeeper.SharedInstance.stumpRightSide){
				WK_RH_StumpingCamera.enabled=true;
			}else{
				WK_LH_StumpingCamera.enabled=true;
			}
			break;
			
		case CAMERA_TYPES.DISSAPOINTMENT_Camera:
			_currentState=dissappointment;
			transform.GetComponent<Camera>().enabled = false;
			DissapointCamera.enabled=true;
			FieldViewCamera.enabled=false;
			BatsManRunningCamera.enabled=false;
			break;
		case CAMERA_TYPES.EXIT_GROUND_CAMERA:
			_currentState=exitGroundCamera;
			DisabledAllCameras();
			transform.GetComponent<Camera>().enabled = false;
			// Unparenting first makes the saved world position and angles apply exactly;
			// reparenting afterwards makes the camera travel with the batsman.
			ExitCamera.transform.parent=null;
			ExitCamera.transform.position=ExitCameraPosition;
            ExitCamera.transform.eulerAngles=ExitCameraAngles;
			ExitCamera.transform.parent=BatsmanScript.SharedInstance.transform;
			ExitCamera.enabled=true;
			FieldViewCamera.enabled=false;
			BatsManRunningCamera.enabled=false;
			break;
			
		case CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA:
			_currentState=enterGroundCamera;
			target=BatsmanScript.SharedInstance.transform;
			DisabledAllCameras();
			BatsmanEnteringCamera.enabled=true;
			BatsmanEnteringCamera.GetComponent<Animation>().Play();
			break;
		case CAMERA_TYPES.SHOW_CHEERS_GIRLS:
			_currentState=cheerGirls;
			DisabledAllCameras();
			CheerGirlsCamera.enabled=true;
			CheerGirlsCamera.GetComponent<Animation>().Play();
			break;
		}
	}
	
	//Disable all cameras
	public void DisabledAllCameras(){
		// FieldViewCamera, BatsManRunningCamera and EndCamera are left untouched, so each case
		// sets them itself; the animated cameras also have their clips stopped so they restart
		// from the beginning next time.
		transform.GetComponent<Camera>().enabled = false;
		EntireGroundViewCamera.enabled = false;
		EntireGroundViewCamera.GetComponent<Animation>().Stop();
		UmpireDecisionCamera.enabled = false;
		WK_RH_StumpingCamera.enabled = false;
		WK_LH_StumpingCamera.enabled = false;
		DissapointCamera.enabled=false;
		ExitCamera.enabled=false;
		BatsmanEnteringCamera.enabled=false;
		TossCamera.enabled = false;
		BowlerReturnBackCamera.enabled = false;
		BowlerReturnBackCamera.GetComponent<Animation>().Stop();
		CheerGirlsCamera.enabled=false;
		CheerGirlsCamera.GetComponent<Animation>().Stop();
		ShotAccuracyCamera.enabled=false;
	}
	
    //Showing Enitre ground view along with GroundView 
    //Straingt after the animation shown player will be asked to Bat  OR Bowl
    //Auto bowl i.e. Turn for bowling is off
    public void showEntireGroundView(){
		// Polled each frame until the intro clip ends, then the game moves once to the toss screen
		// when isBattingBowling is set, otherwise to the target screen, skipping a state that is
		// already current.
		if(!EntireGroundViewCamera.GetComponent<Animation>().isPlaying){
			EntireGroundViewCamera.GetComponent<Animation>().Stop();
            if (InGamecontroller.SharedInstance.isBattingBowling && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN){
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
            }else if(InGamecontroller.SharedInstance.currentState!=INGAME_STATES.TARGET_SCREEN){
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TARGET_SCREEN);
            }
			// Clearing the handler makes the state change above happen only once.
			_currentState=null;
		}
	}
	
    //Player is bowling
    void bowlerReturnBack(){
        
    }

    //Shows pitch properly
    public void showPitch(){
        FieldViewCamera.rect = GameManager.SharedInstance.isButtonMode && InGamecontroller.SharedInstance.isPlayerBatting? new Rect(0.79f, 0.10f, 0.3f, 0.3f):new Rect(0.79f, 0.10f, 0.3f, 0.3f);
        
    }
	
	
	public float damping=6;
	public float distance=6;
	/// <summary>
	/// Used as a fixed world height in the ball-following handlers, not as an offset from the ball.
	/// </summary>
	float height=55;
	public float heightDamping=5;
	public float distanceDamping=1.5f;
	
	public Transform target;
	public float rotationDamping;
	
	float oldDistance;
	/// <summary>
	/// Public, so setting it from outside lets SmoothFollowBall ease distance toward a new value.
	/// </summary>
	public float currentDistance;
	
    Vector3 nearestTargetPos;
	
	//When bowler bows
    public void followBowler(){
	}

	/// <summary>
	/// Cached by getBallTransform after the first successful tag lookup.
	/// </summary>
	Transform Ball;
	
	//World Cup Stadium Smart Field view(Side On)
	void smoothLookAtBall(){
		Quaternion wantedrotation=Quaternion.LookRotation(target.position-transform.position);
		
		// With t = 4 * deltaTime at 60 fps, about 6.7% of the remaining angle is closed each
		// frame, so the turn eases out.
		transform.rotation=Quaternion.Slerp(transform.rotation,wantedrotation,Time.deltaTime*4);
		
	}
    //Changing camera's direction to ball
	void justLookAtBall(){

		// While a fielder holds the ball the camera keeps its last aim.
		if(BallScript.SharedInstance.isBallInFielderHand){
			return;
		}
		transform.LookAt(target);
		// The rate is slow: from 40 at 60 fps the first frame reaches only about 40.07.
		Camera.main.fieldOfView=Mathf.Lerp(Camera.main.fieldOfView,60,0.2f*Time.deltaTime);
	}

    //Smoothly following the Ball
    void SmoothFollowBall() {
        // Places the camera distance units behind the ball along its own current yaw at height 55;
        // for example, with yaw 180, distance 6 and the ball at (0, 1, 10), it ends at (0, 55, 16)
        // looking at the ball.
        if (!target)
            return;
        float wantedHeight = target.position.y + height;

        float currentYAngle = transform.eulerAngles.y;
        float currentHeight = wantedHeight;

        distance = Mathf.Lerp(oldDistance, currentDistance, distanceDamping * Time.deltaTime);
        Camera.main.fieldOfView=Mathf.Lerp(Camera.main.fieldOfView,55,0.5f*Time.deltaTime);
        
        currentHeight = height;
        Quaternion currentRotation = Quaternion.Euler(0, currentYAngle, 0);
        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        transform.position = new Vector3(transform.position.x,currentHeight, transform.position.z);
        transform.LookAt(target);
    }

    void nearestStadiumCamera() {
        if (!target||BallScript.SharedInstance.isBallInFielderHand)
            return;
        float wantedHeight = target.position.y + height;

        float currentHeight = wantedHeight;

        distance = Mathf.Lerp(oldDistance, currentDistance, distanceDamping * Time.deltaTime);

        currentHeight = height;
        // Stays at the stadium camera's x and z sampled at the switch, raised to height 55, and
        // only turns to follow the ball while easing the field of view toward 30.
        transform.position = new Vector3(nearestTargetPos.x, currentHeight, nearestTargetPos.z);
        Camera.main.fieldOfView=Mathf.Lerp(Camera.main.fieldOfView,30,0.5f*Time.deltaTime);
        transform.LookAt(target);
    }

	/// <summary>
	/// Scans all stadium cameras for the one closest to the ball, skipping destroyed entries; the
	/// strict comparison keeps the first of equally near cameras.
	/// </summary>
	Transform GetNearestStadiumCamera(){
		
		float minimumDist=Mathf.Infinity;
		int index=-1;
        for (int i = 0; i < Cameras.Length; i++) {
            if (Cameras[i] != null) {
                float distance = Vector3.Distance(Cameras[i].transform.position, getBallTransform().position);
                if (distance < minimumDist) {
                    minimumDist = distance;
                    index = i;
                }
            }
        }
		return Cameras[index].transform;
	}
	
	/// <summary>
	/// Same nearest-to-ball search as GetNearestStadiumCamera, over the side cameras.
	/// </summary>
	Transform GetSideStadiumCamera(){
		
		float minimumDist=Mathf.Infinity;
		int index=-1;
		
		for(int i=0;i<SideCameras.Length;i++){
			if(SideCameras[i]!=null){
				float distance=Vector3.Distance(SideCameras[i].transform.position,getBallTransform().position);
				if(distance<minimumDist){
					minimumDist=distance;
					index=i;
				}
			}
		}
		return SideCameras[index].transform;
	}
	
	public Transform getBallTransform(){
        // If no object tagged Ball exists yet, null is returned and the lookup is retried on the
        // next call.
        if (Ball == null) {
            GameObject g = GameObject.FindGameObjectWithTag("Ball");
            if (g != null)
                Ball = g.transform;
        }
        return Ball;
	}

	//Umpire's decision camera
    private void showUmpireDecision(){

    }

	//It has no action
    private void steady()
    {


    }
	

	//Stumping camera
    private void stumpingCamera()
    {


    }

	//Dissappointment camera
    private void dissappointment()
    {


    }

	//Exiting stadium camera
    private void exitGroundCamera()
    {


    }

	//Entering stadium camera
    private void enterGroundCamera()
    {

    }

	//Showing girls
    private void cheerGirls()
    {

    }

    /// <summary>
    /// Cleared after the first fun-mode back-view clip, so later SHOW_PITCH requests use the fixed
    /// pose.
    /// </summary>
    public bool isBackView_Anim_playOnce = true;
    public Camera EntireGroundViewCamera;
    public Camera UmpireDecisionCamera;
    public Camera WK_RH_StumpingCamera;
    public Camera WK_LH_StumpingCamera;
    public Camera DissapointCamera;
    public Camera ExitCamera;
	public Camera BatsmanEnteringCamera;
	public Camera CheerGirlsCamera;
    public Camera TossCamera;
	/// <summary>
	/// Shown as a small rectangle in the screen corner in pitch view and switched off for the
	/// umpire, disappointment and exit phases.
	/// </summary>
	public Camera FieldViewCamera;
	public Camera BatsManRunningCamera;
    public Camera BowlerReturnBackCamera;
    public Camera ShotAccuracyCamera;
    public Camera EndCamera;

	/// <summary>
	/// These clips are assigned onto this object's own Animation component before playing.
	/// </summary>
	public AnimationClip fasterClip;
	public AnimationClip spinnerClip;
	public AnimationClip backViewClip;

    /// <summary>
    /// Follows behind the target's yaw at a distance of 40; locals shadow the fields of the same
    /// names, so the inspector values do not affect it.
    /// </summary>
    void smoothFollowBack(){
		float distance=40;
		float height=5;
		float heightDamping=2;
		float rotationDamping=3;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// With damping 3 at 60 fps, t is 0.05, so yaw and height each close 5% of the remaining
		// gap per frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x,currentHeight, transform.position.z);
		
		transform.LookAt(target);
	}
	
}
