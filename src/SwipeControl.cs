/*
 * Turns player input into a batting shot and aims the scene object Swipe_Direction_Indicator,
 * whose forward vector is the shot direction. GetSwipe follows a single touch from Began to Ended
 * or Canceled and maps the swipe angle to a BATSMAN_STATES value in 25-degree sectors.
 * getJoyStickShot does the same from joystick input. getSwipeDirection yaws the indicator from the
 * current shot state, may lift it with setLaftAngle, and returns its forward vector.
 */
using UnityEngine;

public class SwipeControl{
	
	protected Touch[] touch;
	
	protected Vector2 touchStartPos;
	protected Vector2 touchEndPos;
	
	private Transform SwipeIndicator;
	
	public UMJDemo_Joystick joystick;
	int shotAngleConstant;
	public LAFT_POWER laftPower;
	float swipeDeadZone = 10.0f;
	
	public  SwipeControl()
	{	
		SetMultiTouchSupport(true);
		Initialize();
	}

	public SwipeControl(bool multiTouchSupport, UMJDemo_Joystick _joystick)
	{	
		SetMultiTouchSupport(multiTouchSupport);
		Initialize();
		
		if(!GameManager.SharedInstance.isFunMode)
		{
		joystick = _joystick;
		}
	}
	
	void Initialize()
	{
		touchStartPos = Vector2.zero;
		touchEndPos = Vector2.zero;
		
		shotAngleConstant=25;
		
		// GameObject.Find gives null when no object of that name is in the scene, and reading
		// .transform then throws, so both constructors need the indicator present.
		SwipeIndicator = GameObject.Find("Swipe_Direction_Indicator").transform;
	}
	
	public void SetMultiTouchSupport (bool b)
	{
		Input.multiTouchEnabled = b;
	}
	
	public bool GetMultiTouchSupport ()
	{
		return Input.multiTouchEnabled;
	}
	
	public Touch[] GetTouches()
	{
		return touch;
	}
	
	public BATSMAN_STATES GetSwipe()
	{
	
		// The array is kept, so GetTouches returns the touches read by the last GetSwipe call.
		touch = Input.touches;
		
		// Exactly one touch must be down; with a second finger the call returns NONE.
		// touchStartPos stays stored across the frames between Began and the end of the touch.
		if(touch.Length==1)
		{
			if(touch[0].phase == TouchPhase.Began)
			{
				StartSwipe(touch[0]);
			}
			if(IsTouchEnded())
			{
				return GetSwipeType(touch[0]);
			}
		}
		return BATSMAN_STATES.NONE;
	}
	
	
	#region Touch Methods.
	
	//=============================
	//Touch Methods.
	//=============================
	
	void StartSwipe(Touch t)
	{
		touchStartPos = t.position;
		Debug.Log(touchStartPos);
	}
	
	bool IsTouchEnded()
	{
		if(touch[0].phase==TouchPhase.Ended || touch[0].phase ==TouchPhase.Canceled)
		{
			return true;
		}
		
		return false;
	}
	
	BATSMAN_STATES GetSwipeType(Touch t)
	{
		touchEndPos = t.position;	
		
		Vector2 swipeDelta = (touchEndPos - touchStartPos);
		
		float swipeLength = Vector2.Distance(touchStartPos,touchEndPos);
		
		Debug.Log("Touch swipe Length .............................................."+swipeLength);
		
		// A touch that moves 10 pixels or less while batting is measured from the screen centre
		// instead. In swipe mode, the direction from the centre to the touch then picks the shot;
		// longer swipes draw a trail instead.
		if(InGamecontroller.SharedInstance.isPlayerBatting && swipeLength <= swipeDeadZone)
		{
			touchStartPos = new Vector2((float)(Screen.width / 2), (float)(Screen.height / 2));
			
			if(!GameManager.SharedInstance.isButtonMode && !GameManager.SharedInstance.isFunMode)
			{
				swipeDelta = touchEndPos - touchStartPos;
			}
		}
		else
		{
			SwipeTrail.SharedInstance.setSwipeTrailEffect(touchStartPos, touchEndPos, true);
		}
		
		float rotation = Mathf.Atan2 (swipeDelta.y, swipeDelta.x);
		
		float angle = rotation * Mathf.Rad2Deg;
		
		// Atan2 gives -180..180 degrees, and ClampAngle wraps negative values, so -30 becomes 330.
		angle = ClampAngle(angle, 0.0f, 360.0f);
		
		
		if(GameManager.SharedInstance.isBackview)
		{
			SwipeIndicator.rotation = Quaternion.Euler(0, 270.0f - angle, 0);
		}
		else
		{
			SwipeIndicator.rotation = Quaternion.Euler(0, 70.0f - angle, 0);
		}
		
		
		if(InGamecontroller.SharedInstance.isLaftShot || InGamecontroller.SharedInstance.use_Power_SpringBat)
		{
			if(!InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
				setLaftPower ();
		}
		
		if(GameManager.SharedInstance.isBackview)
		{
			angle += 180.0f;
			
			angle = ClampAngle(angle, 0.0f, 360.0f);
		}
		
		BATSMAN_STATES currentState = BATSMAN_STATES.NONE;
		
		if(BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN)
		{
			// For right-handers, shots fall in 25-degree sectors counted from 0. Example: an
			// upward swipe at 90 degrees gives 90/25 = 3.6, which is state 3.
			currentState = (BATSMAN_STATES)(int)(angle / shotAngleConstant);
		}
		else
		{
			angle = ClampAngle(angle+180.0f, 0.0f, 360.0f);
			
			// Left-handers are mirrored by adding 180 and counting down. Example: 90 becomes 270,
			// and 14 - 10.8 - 1 = 2.2 gives state 2.
			currentState = (BATSMAN_STATES)(int)((14.0f) - (angle / shotAngleConstant)-1.0f);
		}
		
		return currentState;
		
	}
	#endregion
	//===============================END Touch Methods=========================
	
	public Vector3 getSwipeDirection()
	{
		
		if(!InGamecontroller.SharedInstance.isPlayerBatting)
		{
			setSwipeDirection();
			
			switch(PlayerPrefs.GetInt("DifficultyIndex"))
			{
			// Range(0,100) returns 0..99, so the shot is lifted in 31 of 100 cases here, and in 41
			// and 61 for the next two settings.
			case 0 : if(Random.Range (0, 100) <= 30)
					{
						setLaftPower ();
					}
				break;
				
			case 1 : if(Random.Range (0, 100) <= 40)
				{
					setLaftPower ();
				}
				break;
				
			case 2 : if(Random.Range (0, 100) <= 60)
				{
					setLaftPower ();
				}
				break;
			}
			
		}
		else if(GameManager.SharedInstance.isFunMode || GameManager.SharedInstance.isButtonMode)
		{	
			if(GameManager.SharedInstance.isFunMode)
			{
				setButtonSwipeDirection();
				
				if(Random.Range(0, 100) < 20)
				{
					setLaftAngle(335.0f,345.0f);
				}
				else
				{
					setLaftAngle(355.0f,380.0f);
				}
			}
			else
			{
				setSwipeDirection();
				
				if(InGamecontroller.SharedInstance.isLaftShot)
				{
					setLaftPower ();
				}
			}
		}
		
		if(Application.isEditor && InGamecontroller.SharedInstance.isPlayerBatting && !GameManager.SharedInstance.isFunMode)
		{
			if(InGamecontroller.SharedInstance.isLaftShot ||
			   BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP)
			{
				setLaftPower ();
			}
		}
		
		return SwipeIndicator.forward;
	}
	
	
	
	void joystickRotation(float RotateFactor_Y, float RotateFactor_X, float RotateStrength)
	{
		Vector3 v = new Vector3(RotateFactor_X, 0, RotateFactor_Y);
		Quaternion q = Quaternion.LookRotation(v, Vector3.up);
		SwipeIndicator.rotation = q;
	}
	
	public BATSMAN_STATES getJoyStickShot(int angleoffset, float minForceToHit)
	{
		joystickRotation(joystick.JSK_Direction.y,joystick.JSK_Direction.x,joystick.JSK_TouchForce);
		
		// Converts the indicator's yaw into a swipe-style angle: a yaw of 30 gives 50.
		float angle = 80.0f - (SwipeIndicator.eulerAngles.y);
		angle = ClampAngle (angle, 0, 360);
		
		if(GameManager.SharedInstance.isBackview)
		{
			SwipeIndicator.rotation = Quaternion.Euler(0, 180.0f + SwipeIndicator.eulerAngles.y, 0);
		}
		
		if(InGamecontroller.SharedInstance.isLaftShot || 
		   BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP ||
			InGamecontroller.SharedInstance.use_Power_SpringBat)
		{
			if(!InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
				setLaftPower ();
		}
		
		if(GameManager.SharedInstance.isBackview)
		{
			angle -= 180.0f;
			
			angle = ClampAngle(angle, 0.0f, 360.0f);
		}
		
		BATSMAN_STATES currentState=BATSMAN_STATES.NONE;
		
		if(BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN)
		{
			currentState = (BATSMAN_STATES)(int)(angle / shotAngleConstant);
		}
		else
		{
			angle = ClampAngle(angle+180.0f, 0.0f, 360.0f);
			currentState = (BATSMAN_STATES)(int)((14.0f) - (angle / shotAngleConstant));
		}
		
		// Results of 14 or more fall back to PULL.
		if((int)currentState >= 14)
		{
			currentState = BATSMAN_STATES.PULL;
		}
		
		// check if force is above minimum hit force else return skip shot
		currentState = (joystick.JSK_TouchForce > minForceToHit) ? currentState : BATSMAN_STATES.SKIP_SHOT;
		
		return currentState;
		
	}
	
	
	public void setButtonSwipeDirection()
	{
		
		float CurrenShotMinDirection = BatsmanScript.SharedInstance.CurrenShotDirection * shotAngleConstant;
		float CurrenShotMaxDirection = CurrenShotMinDirection + shotAngleConstant;
		float rotation = Random.Range (CurrenShotMinDirection,CurrenShotMaxDirection);
		
		
		if(rotation < 0)
			rotation += 360.0f;
		
		// Fun mode keeps the yaw between 140 and 220 degrees; other modes use 90 minus the random
		// angle.
		SwipeIndicator.rotation = Quaternion.Euler(0, GameManager.SharedInstance.isFunMode ? ClampAngle(270.0f -rotation,140.0f,220.0f) :  90.0f -rotation, 0);
	}
	
	public void setSwipeDirection()
	{
		float CurrenShotMinDirection=0;
		
		// Bounce and special states reuse another shot's sector; all other states use their own
		// enum value times 25. Example: value 2 gives a random angle in 50..75.
		switch(BatsmanScript.SharedInstance.currentState)
		{
		case BATSMAN_STATES.LEG_GLANCE_BOUNCE:
		case BATSMAN_STATES.BYE_AREA:
			CurrenShotMinDirection = shotAngleConstant;
			break;
			
		case BATSMAN_STATES.HOOK_BOUNCE:
			CurrenShotMinDirection =0 * shotAngleConstant;
			break;
			
		case BATSMAN_STATES.PULL_BOUNCE:
			CurrenShotMinDirection = 13 * shotAngleConstant;
			break;
			
		case BATSMAN_STATES.SQUARE_CUT_BOUNCE:
			CurrenShotMinDirection = 5 * shotAngleConstant;
			break;
			
		case BATSMAN_STATES.LATE_CUT_BOUNCE:
		case BATSMAN_STATES.UPPER_CUT:
			CurrenShotMinDirection = 4 * shotAngleConstant;
			break;
			
		default:
			CurrenShotMinDirection = (int)BatsmanScript.SharedInstance.currentState * shotAngleConstant;
			break;
		}
		
		float CurrenShotMaxDirection = CurrenShotMinDirection + shotAngleConstant;
		float rotation = Random.Range (CurrenShotMinDirection,CurrenShotMaxDirection);
		
		
		if(rotation < 0)
			rotation += 360.0f;

		// Left-handers yaw to the angle plus 270, right-handers to 70 minus the angle.
		if(BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN)
		{
			rotation += 270.0f;
			SwipeIndicator.rotation = Quaternion.Euler(0, rotation, 0);
		}
		else
		{
			SwipeIndicator.rotation = Quaternion.Euler(0, 70.0f -rotation, 0);
		}
		
	}
	
	void setLaftPower ()
	{
		// Higher power tilts the shot more steeply upward: HIGH gives 40 to 50 degrees for a scoop
		// and 15 to 30 otherwise, MEDIUM 10 to 22, and LOW 5 to 10.
		switch(laftPower)
		{
		case LAFT_POWER.HIGH :
			if(BatsmanScript.SharedInstance.currentState == BATSMAN_STATES.SCOOP)
			{
				setLaftAngle (310.0f,320.0f);
			}
			else
			{
				setLaftAngle (330.0f,345.0f);
			}
			break;
			
		case LAFT_POWER.MEDIUM :
			setLaftAngle (338.0f,350.0f);
			break;
			
		case LAFT_POWER.LOW :
			setLaftAngle (350.0f,355.0f);
			break;
		}
	}
	
	public void setLaftAngle (float Min, float Max)
	{
		float angle = Random.Range(Min,Max);
		
		// Sets only the pitch and keeps the current yaw, so every caller runs it after the yaw has
		// been set.
		SwipeIndicator.rotation = Quaternion.Euler(angle, SwipeIndicator.rotation.eulerAngles.y, 0);
	}
	
	
	public float ClampAngle (float angle, float min, float max) {
		// Wraps only once: 400 becomes 40, but 800 stays above 360 and is then clamped to max.
		if (angle < 0)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		
		return Mathf.Clamp (angle, min, max);
	}
}
