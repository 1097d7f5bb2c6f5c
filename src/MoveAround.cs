/*
 * Moves and turns a CharacterController player from the keyboard axis or an on-screen joystick,
 * with a 0.1 dead zone. It shares static flags with RightJoystick. While that stick steers
 * (MovePlayer), this script still moves the player but leaves its facing alone. The last facing
 * this script set is kept in tempAngle1 and restored when input stops.
 */
using UnityEngine;

public class MoveAround : MonoBehaviour {

	//Variables general-0
	public bool rotationflag;
	public bool movingflag;
	public float speed=5;
	public float rotateSpeed=3;
	public Joystick moveJoystick;
	public static bool rotatevariable=false;
	CharacterController controller;
	public static Vector3 tempAngle1;
	public float angleinradian;
	public float angleinradian1;
	public Vector3 movement;
	public bool AnimationFlag = false;
	public bool runFlag = true;
	public static bool isMoveAround;

	public Vector3 directionVector;

	private float initX, initY;

	void Start () 
	{
		tempAngle1 = new Vector3 (0, 0, 0);
		Input.multiTouchEnabled = true;
		controller= GetComponent<CharacterController>();
		
	}
	void Update () 
	{	

		if (!AnimationFlag) 
		{
			GetComponent<Animation> ().Play ("idle rifle");
		}
		if (!runFlag) 
		{
			GetComponent<Animation> ().Play ("run");
		}

		// The axis is used when non-zero. Both paths refresh directionVector.
		float hor = 0;
		if (Input.GetAxis ("Horizontal") != 0) 
		{
			hor = Input.GetAxis ("Horizontal");
			directionVector = new Vector3 (0, transform.position.y, hor);
		} else 
		{
			hor = joyStickInput (moveJoystick);
		}

		if (Mathf.Abs (hor) > 0.1) 
		{
			AnimationFlag = true;
			runFlag = false;
			transform.position = new Vector3 (transform.position.x, -2.170614f, transform.position.z);

			rotatevariable = true;
			controller.SimpleMove (directionVector.normalized* Time.deltaTime *400);

			if (!RightJoystick.MovePlayer) {
				transform.localEulerAngles = new Vector3 (0, angleinradian1, 0);
				tempAngle1 = new Vector3 (0, angleinradian1, 0);
				isMoveAround = true;
				RightJoystick.isRight=false;
			}

		} else {
			AnimationFlag = false;
			runFlag = true;

			if (isMoveAround) 
			{
				transform.localEulerAngles = tempAngle1;
			}
			rotatevariable=false;

		}

	}
	private static float MAX_ANGLE = 360f;

	//Taking input from joystick movement function.
	float joyStickInput (Joystick joystick)
	{

		// Joystick y maps to world -x and joystick x maps to world z, while the vector's y copies
		// the player's height.
		directionVector=new Vector3 (-joystick.position.y,transform.position.y,joystick.position.x);
	
		Vector2 absJoyPos= new Vector2 (Mathf.Abs(joystick.position.x), Mathf.Abs(joystick.position.y));
	
		if(Input.touchCount> 0)
		{
			// The facing angle is recomputed only while the first touch is moving, so a stick held
			// still keeps the previous angle.
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				angleinradian1=AngleFromVector (joystick.position.y, joystick.position.x);
			}
		}
	
		// Returns the dominant axis with its sign, so small drift on the other axis does not
		// count. For example, position (0.2, -0.6) gives -0.6.
		float signOfX = joystick.position.x > 0 ? 1 : -1 ;
		float signOfY = joystick.position.y > 0 ? 1 : -1 ;
		return absJoyPos.x > absJoyPos.y ? absJoyPos.x * signOfX : absJoyPos.y * signOfY ; 
	}

	float AngleFromVector(float y, float x)
	{
		// With initX and initY left at 0, this is the clockwise angle in degrees from +x. For
		// example, y=1 and x=0 give -90, which wraps to 270.
		float angle = -Mathf.Atan2 (y - initY, x - initX) / (Mathf.PI / 180);
		if (angle < 0)
		{
			angle = MAX_ANGLE + angle;
		}
		angle = angle;
		if (angle >= MAX_ANGLE)
		{
			angle -= MAX_ANGLE;
		}
		return angle;
	}

}
