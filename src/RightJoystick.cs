/*
 * Turns the player from the right joystick or keyboard axis without moving it. Input above 0.3
 * faces the player along the stick angle, sets MovePlayer and isRight, and enables the renderer of
 * the object named Fire. MoveAround reads these statics and stops overriding the facing. When
 * input returns to zero, the saved tempAngle is restored.
 */
using UnityEngine;

public class RightJoystick : MonoBehaviour {

	//Variables for Shotmaking
	public float degreeangle;
	public float rotateSpeed=5;
	float rotatePos;
	public static bool touchFlag=false;
	public Joystick rotateJoystick;
	public float angleinradian;
	public float angleinradian1;
	public GameObject gameObj;
	public static Vector3 tempAngle;
	public static bool Movevariable;
	public  bool AnimationFlag = false;
	public static bool isRight;
	public static bool MovePlayer;

	private float initX, initY;
	
	void Start () {
		
		tempAngle = new Vector3 (0, 0, 0);
		Input.multiTouchEnabled = true;
	}

	void Update () 
	{
	
		if(Input.GetAxis("Horizontal")!=0)
			rotatePos = Input.GetAxis("Horizontal");
		else
		{
			rotatePos = joyStickInput(rotateJoystick);	
			
		}

		// Input above 0 and up to 0.3 is a dead zone that changes nothing, so the final else runs
		// only at exactly zero.
		if (Mathf.Abs(rotatePos) > 0 && Mathf.Abs(rotatePos) <= 0.3f) {
		}
		else if(Mathf.Abs(rotatePos) > 0.3f)
		{
			MovePlayer=true;
			transform.position = new Vector3 (transform.position.x, -2.170614f, transform.position.z);
			GameObject.Find ("Fire").GetComponent<Renderer> ().enabled = true;
			MoveAround.isMoveAround=false;
			isRight=true;
			transform.localEulerAngles = new Vector3 (0, angleinradian1, 0);
			tempAngle = new Vector3 (0, angleinradian1, 0);
		
		}
		else 
			{
			// Once MoveAround reports movement, steering is released so that MoveAround's own
			// facing takes over.
			if (!MoveAround.rotatevariable) 
			{
				if (isRight) 
				{
					transform.localEulerAngles = tempAngle;
				}
			} else {
				MovePlayer=false;
			}
		}
	}

	//Taking input from joystick movement function.
	private static float MAX_ANGLE = 360f;
	/// Align vector to x/y axis
	float joyStickInput (Joystick joystick)
	{
		Vector2 absJoyPos= new Vector2 (Mathf.Abs(joystick.position.x), Mathf.Abs(joystick.position.y));

		// Unlike in MoveAround, the angle is recomputed every frame, and AngleFromVector also
		// leaves the same value in degreeangle.
		angleinradian1=AngleFromVector (joystick.position.y, joystick.position.x);

		float signOfX = joystick.position.x > 0 ? 1 : -1 ;
		float signOfY = joystick.position.y > 0 ? 1 : -1 ;
		return absJoyPos.x > absJoyPos.y ? absJoyPos.x * signOfX : absJoyPos.y * signOfY	;         
	}

	public float AngleFromVector(float y, float x)
	{
		degreeangle = -Mathf.Atan2 (y - initY, x - initX) / (Mathf.PI / 180);
		if (degreeangle< 0)
		{
			degreeangle = MAX_ANGLE + degreeangle;
		}
		degreeangle = degreeangle;
		if (degreeangle >= MAX_ANGLE)
		{
			degreeangle -= MAX_ANGLE;
		}
		return degreeangle;
	}

}
