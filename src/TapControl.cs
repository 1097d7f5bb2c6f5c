/*
 * Watches touches while the in-game state is SET_BALL_CURSOR and latches onto one finger that hits
 * the ground, or in touchPad mode the ball cursor or the touch zone. A quick single tap with that
 * finger records the ball length type and moves the state on to SET_BOWLING_SPEED. The class has
 * no Update, so UpdateTap is the entry point and runs only when called. OnTouchBegan opens a short
 * window through checkTap, and the Ended phase must arrive inside that window to count as a tap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TapControl : MonoBehaviour
{
	public Transform cam;                                   // A reference to the main camera in the scenes transform
	RaycastHit hit;
	public bool touchPad = false;
	public Rect touchZone;
	/// <summary>
	/// -1 means no finger is latched.
	/// </summary>
	int lastFingerId = -1;
	
	public int tapCount;
	
	private int PedalFingerId;
	
	public bool checkTap;
	
	private static TapControl _instance = null;//new static reference
	
	/// <summary>
	/// Looks the component up with FindObjectOfType on first access and caches it. It returns null
	/// if the scene has none.
	/// </summary>
	public static TapControl SharedInstance//this is the static accessor
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(TapControl)) as TapControl;
			}
			
			return _instance;
		}
		
	}

	void Awake () 
	{
		
		// Awake needs a camera tagged MainCamera already in the scene. touchZone starts as the
		// full screen at the resolution of that moment.
		cam = Camera.main.transform;

		touchZone = new Rect(0,0, Screen.width, Screen.height);
	}
	
	void Start () 
	{
	
	}

	void ResetJoystick()
	{
		lastFingerId = -1;
	}
	
	bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}
	
	public void LatchedFinger (int fingerId)
	{
		// Lets other code release the latch, but only for the finger currently latched. Any other
		// id is ignored.
		if (lastFingerId == fingerId) {ResetJoystick();}
	}
	
	public void UpdateTap () 
	{
		// Touch handling runs only when a main camera is enabled, the in-game state is
		// SET_BALL_CURSOR, the game is not paused and GameManager.moveOut is -1.
		if(Camera.main != null && Camera.main.enabled)
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR 
		   && GameStates.currentState != GAME_STATE.PAUSE_MENU)
		{
			if(GameManager.SharedInstance.moveOut == -1)
			{
				HandleTouchEvent();
			}
		}
	}

	//-----------------------------------------------------------------------
	// Handle Touch events
	//-----------------------------------------------------------------------
	public void HandleTouchEvent()
	{
		int TouchCount = Input.touchCount;
		
		// With no touches at all the latch is dropped.
		if (TouchCount == 0)
		{
			ResetJoystick();

		}
		else
		{
			for(int i = 0; i< TouchCount; i++)
			{
				Touch touch = Input.GetTouch( i );
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);

				bool  gotTouch = false;
				if(touchPad)
				{
					// In touchPad mode both the zone test and the raycast run. A touch counts if
					// it is inside touchZone or hits a Ground or Ball_Cursor collider.
					if(touchZone.Contains(touch.position))
					{
						gotTouch = true;	
					}
					{
						if(Physics.Raycast(ray,out hit))
						{
							if(hit.collider.tag == "Ground" || hit.collider.tag == "Ball_Cursor" )
							{
								gotTouch= true;
							}
						}
					}
				}
				else
				{
					// Outside touchPad mode only a Ground hit counts; a miss or any other tag
					// leaves gotTouch false.
					if(Physics.Raycast(ray,out hit))
					{
						if(hit.collider.tag == "Ground")
						{
							gotTouch= true;
						}
					}

				}
				
				if(gotTouch)
				{
					// A qualifying touch always takes the latch, so if several touches qualify in
					// one frame, the last one in Input order ends up latched.
					if((lastFingerId == -1) || (lastFingerId != touch.fingerId))
					{
						if(touchPad)
						{	lastFingerId = touch.fingerId;}
						lastFingerId = touch.fingerId;
					}
				}
				
				// Only the latched finger's phase is acted on.
				if(lastFingerId == touch.fingerId)
				{
					switch (touch.phase)
					{
						case TouchPhase.Began: 
							OnTouchBegan();
							break;
							
						case TouchPhase.Moved:  
							OnTouchMoved(Input.GetTouch(i).deltaPosition.x,Input.GetTouch(i).deltaPosition.y);
							break;
							
						case TouchPhase.Stationary: 
							OnTouchStationary();
							break;
							
						case TouchPhase.Ended: 
							// A single tap counts only while the 0.3 s window is open, and
							// clearing checkTap stops it from firing twice. Example: a touch that
							// begins at t=0 and ends at t=0.2 with tapCount 1 calls SigleTap,
							// while one that ends at t=0.4 does nothing.
							if(touch.tapCount == 1 && checkTap )	// check if single tap
							{	
								checkTap=false;
								SigleTap();
							}
							else if(touch.tapCount >=2 && checkTap)	//check for double tap
							{
								DoubleTap();
							}
							OnTouchReleased();
							break;
							
						case TouchPhase.Canceled:   
							OnTouchReleased();
							break;
					}

				}
			}
		}
	}
	
	public void OnTouchBegan()
	{
		// Opens the tap window, keeping checkTap true for 0.3 s after the touch begins.
		StartCoroutine(CheckForSingleTap(0.3f));
	}
	
	public void OnTouchStationary()
	{
		
	}
	public void OnTouchMoved (float deltaX,float deltaY)
	{
	}
	
	public void OnTouchReleased()
	{
		ResetJoystick();
	}
	
	//-----------------------------------------------------------------------
	// SimgleTap event
	//-----------------------------------------------------------------------
	IEnumerator CheckForSingleTap(float sec)
	{
		checkTap = true;
		yield return new WaitForSeconds(sec);
		checkTap = false;
	}
	
	public void SigleTap()
	{
		// Records the ball length type before moving the in-game state to SET_BOWLING_SPEED.
		// Outside SET_BALL_CURSOR the method does nothing.
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR)
		{
			BallIndicatorScript.SharedInstance.ballLenghtType = 
				BallIndicatorScript.SharedInstance.GetBallLengthType();
			
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
		}
	}
	
	public void DoubleTap()
	{	
	}
	
	
	//-----------------------------------------------------------------------
	// Clamp angle called when joystick is moved
	//-----------------------------------------------------------------------
	public float ClampAngle(float angle, float min, float max)
	{
		{
			if (angle < -360f)
				angle += 360f;

			if (angle > 360f)
				angle -= 360f;

			return Mathf.Clamp (angle, min, max);

		}
	}
}
