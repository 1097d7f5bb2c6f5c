/*
 * Latches onto one finger each frame and follows that finger's phases. In touchPad mode the finger
 * must touch inside touchZone; otherwise a raycast must hit a Player-tagged collider. A touch that
 * neither moves nor sits still between Began and Ended keeps checkTap true. Its Ended phase then
 * schedules SimgleTap after 0.5 s, or DoubleTap after 0.2 s when tapCount is 2. Releasing the
 * finger, or having no touches, clears the latch and the position field.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine;

// Tracks a touch that lands on the player or inside the touch zone and detects taps.
[AddComponentMenu("Categorie/Joystick")]
public class TouchMovement : MonoBehaviour {

    public Transform cam;                                   // A reference to the main camera in the scenes transform
    private Vector3 screenPoint;                            // screen cordinate point
    private Vector3 offset;                                 // offset that hold the difference from mouse
    private Vector3 curPos;                                 // The mouse position
    private RaycastHit hit;
    public bool		touchPad = false;
    public Rect 	touchZone;
    public Vector2  position = Vector2.zero;
    public Vector2 	deadZone = Vector2.zero;
    /// <summary>
    /// -1 means no finger is latched.
    /// </summary>
    int lastFingerId = -1;
	
	public int tapCount;
	
	float tapTimeWindow = 0;
	
	private int PedalFingerId;
	
	public bool checkTap;

   public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;
    public float xMinLimit = -20f;
    public float xMaxLimit = 80f;

    void Awake() {

        cam = Camera.main.transform;
    }

    void Start() {
        if (GetComponent<Rigidbody>()) {
            // Stops physics from rotating the body when the object has a Rigidbody.
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }

	/// <summary>
	/// Because it is named Disable and not OnDisable, Unity does not call it on its own. When
	/// called, it deactivates the whole GameObject.
	/// </summary>
	void Disable() {

		gameObject.SetActive (false); 
	}
	
	void ResetJoystick()
	{
		lastFingerId = -1;
		// Also zeroes position, so position reads zero whenever no finger is latched.
		position = Vector2.zero;
	}
	
	bool IsFingerDown()
	{
		return (lastFingerId != -1);
	}
	
	public void LatchedFinger (int fingerId)
	{
		if (lastFingerId == fingerId) {ResetJoystick();}
	}

	void Update () {
		
		HandleTouchEvent();

	}
	
	public void HandleTouchEvent()
	{
		int TouchCount = Input.touchCount;
		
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
				// touchPad mode uses only the zone test and makes no raycast.
				if(touchPad)
				{
					if(touchZone.Contains(touch.position))
					{
						gotTouch = true;
					}
				}
				else
				{
					if(Physics.Raycast(ray,out hit))
					{
						// Only a Player-tagged hit counts; a raycast miss also leaves gotTouch
						// false.
						if(hit.collider.tag =="Player")
						{
							gotTouch  = true;
						}
						else
						{
							gotTouch = false;
						}
					}
				}
				if(gotTouch)
				{
					// Any qualifying touch takes the latch, so with several in one frame the last
					// one in Input order wins.
					if((lastFingerId == -1) || (lastFingerId != touch.fingerId))
					{
						if(touchPad)
						{	lastFingerId = touch.fingerId;}
						lastFingerId = touch.fingerId;
					}
				}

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
						// tapCount 0 or 1 schedules SimgleTap after 0.5 s and tapCount 2 schedules
						// DoubleTap after 0.2 s. A count of 3 or more schedules nothing.
						if(touch.tapCount <= 1 && checkTap )	// check if single tap
						{	
							StartCoroutine(CheckForSingleTap(0.5f));
						}
						else if(touch.tapCount == 2 && checkTap)	//check for double tap
						{
							StartCoroutine(CheckForDoubleTap(0.2f));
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
		checkTap = true;
	}
	
	public void OnTouchStationary()
	{
		// A finger held still for a frame no longer counts as a tap.
		checkTap = false;
	}
	public void OnTouchMoved (float deltaX,float deltaY)
	{
		checkTap = false;
	}
	
	public void OnTouchReleased()
	{
		ResetJoystick();
	}

	public void SimgleTap()
	{
		
	}
	
	public void DoubleTap()
	{

	}

	IEnumerator CheckForSingleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		SimgleTap();
	}

	IEnumerator CheckForDoubleTap(float sec)
	{
		yield return new WaitForSeconds(sec);
		DoubleTap();
		// Stopping every coroutine here cancels a pending single tap. Example: a first tap ends at
		// t=0 with SimgleTap due at 0.5. A second ends at t=0.2 with tapCount 2, so DoubleTap is
		// due at 0.4. At 0.4 DoubleTap runs and the 0.5 SimgleTap never fires.
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Folds the angle by at most one turn of 360°, then clamps it. For example, 400 with limits
	/// -20 and 80 gives 40.
	/// </summary>
	public float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
			angle += 360f;

		if (angle > 360f)
			angle -= 360f;

		return Mathf.Clamp (angle, min, max);
	}
	
}
