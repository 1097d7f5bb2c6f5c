/*
 * Runs the bowling HUD and picks each delivery. For each InGamecontroller state, the game calls
 * setBallCursor, setBowlingSpeed and SetSpinDirection in turn, and each one moves the game on to
 * the next state. When the player bats, length, speed and spin are picked at random; when the
 * player bowls, they come from taps and on-screen buttons. DisplayIndicator draws the speed dial,
 * speed label and spin arrows from the shared fields indicatorCurrentValue and ballSpinDirection.
 * Handlers on the controller's and the bowler's state events show and animate the pitch marker
 * under the ball cursor.
 */
using UnityEngine;


public class BallIndicatorScript : MonoBehaviour {


	
	private static BallIndicatorScript _instance = null;
	
	public static BallIndicatorScript SharedInstance {
		get {
			if(_instance == null)
			{
				_instance = FindObjectOfType( typeof(BallIndicatorScript) ) as BallIndicatorScript;
			}
			return _instance;
		}
	}
	
	public float indicatorCurrentValue;


	public int bowlingMaxSpeed;
	public int bowlingMinSpeed;
	int bowlingSpeedConstant;
	int ballSpinDirection = 0;
	public int indicatorLength = 1;

	public Transform[] BallLengthTypes;
	public Transform BallCursorTrans;

	public BALL_LENGTH_TYPES ballLenghtType;
	
	public float indicatorSpeed = 0.5f;
	
	public Vector2 pos = new Vector2(0,159);
	public Vector2 size;

	public Transform swipeIndicator;

	public bool isNoBall;
	public bool isWideBall;

	public Texture2D dialTex;
	public Texture2D needleTex;
	public Vector2 dialPos;
	public float topSpeed;

	public float stopAngle;
	public float topSpeedAngle;
	public float speed;

	public float xposNeedle;

	private string mRotationanimationName = "Rotation";
	private string mScaleAnimationName = "Scale";
	public GameObject mPitchMarkeRenderObject;


	// Use this for initialization
	void Start () {
		size = new Vector2(15f,(float)indicatorLength);
		// GetBowlingspeed uses this speed span, so bowlingMaxSpeed and bowlingMinSpeed must be set
		// before Start runs.
		bowlingSpeedConstant = bowlingMaxSpeed - bowlingMinSpeed;
		// Needs an object tagged Ball_Cursor with an Animation in its children; the pitch marker
		// starts hidden.
		BallCursorTrans = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
		
		mPitchMarkeRenderObject =BallCursorTrans.GetComponentInChildren<Animation>().gameObject;
		EnablePithchMarkerrender(false);
		xposNeedle = 49.16f;

		topSpeed = 100f;
		stopAngle = -285f;
		topSpeedAngle = -430f;
	}


	public int Xpos;
	public int Ypos;
	public int WD;
	public int HT;

	void OnGUI()
	{
	}

	public void DisplayIndicator()
	{
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
		{
			// Resetting to 0 here is what makes setBowlingSpeed pick a new target for the next
			// ball.
			indicatorCurrentValue = 0;
		}

		gui.DrawTexture (0,391,77,141,IMAGE_TYPE.TEX_BALL_INDICATOR_BG);
		
		Rect rotatedRect = gui.ScaleRect(new Rect(-11.16f,461f,0f,0f));
		Vector2 pivotPosition = new Vector2(rotatedRect.x,rotatedRect.y);
		Matrix4x4 graphPointMatrix = GUI.matrix;
		// With topSpeed at 100, speedpct equals indicatorCurrentValue, and Lerp clamps it to 0..1.
		// A value of 0.5 turns the needle to -357.5 degrees, halfway from -285 to -430.
		float speedpct = indicatorCurrentValue * 100/topSpeed;
		
		float _rotationAngles = Mathf.Lerp(stopAngle, topSpeedAngle, speedpct);
		GUIUtility.RotateAroundPivot (_rotationAngles, pivotPosition);
		gui.DrawTexture(-60.32f,445f,128f, 32f, IMAGE_TYPE.TEXT_NIDDLE);
		// Restoring the saved matrix stops the rotation from applying to everything drawn after
		// the needle.
		GUI.matrix = graphPointMatrix;

		gui.DrawTexture (0, 562, 181, 79, IMAGE_TYPE.TEX_BALLBACK);
		
		gui.BeginGroup(17f, 436f, 132f, 195f,"");
		gui.BeginGroup(17f,147,103,38,"");
		
		if(InGamecontroller.SharedInstance.isPlayerBatting)
		{
			// The 515-wide strip holds five 103-wide frames, one for each spin value from -2 to 2.
			// In back view the frame is 2 minus the direction; otherwise it is the direction plus
			// 2, so the arrows are mirrored. For example, direction -2 shows frame 4 (offset -412)
			// in back view and frame 0 otherwise.
			if(GameManager.SharedInstance.isBackview==true)
				gui.DrawTexture(-(103* Mathf.Abs(2-ballSpinDirection)),0,515,38,IMAGE_TYPE.TEX_BALL_SPIN_ARROWS);
			else
				gui.DrawTexture(-(103* Mathf.Abs(-2-ballSpinDirection)),0,515,38,IMAGE_TYPE.TEX_BALL_SPIN_ARROWS);

		}
		else
		{
				gui.DrawTexture(-(103* Mathf.Abs(-2-ballSpinDirection)),0,515,38,IMAGE_TYPE.TEX_BALL_SPIN_ARROWS);
		}
		
		
		gui.EndGroup();
		gui.EndGroup();

		// The label strip holds three 36-wide frames, chosen by value: below 0.35, below 0.65, or
		// higher. A negative value draws no label.
		if(indicatorCurrentValue >=0f && indicatorCurrentValue < 0.35f)
		{
			gui.BeginGroup(3f, 455f, 36f, 13f,"");
			gui.DrawTexture(0f, 0f, 108f, 13f,IMAGE_TYPE.TEX_HUD_BALL_SPEED_TEXT);
			gui.EndGroup();
		}
		else if(indicatorCurrentValue >=0.35f && indicatorCurrentValue < 0.65f)
		{
			gui.BeginGroup(3f, 455f, 36f, 13f,"");
			gui.DrawTexture(-36f, 0f, 108f, 13f,IMAGE_TYPE.TEX_HUD_BALL_SPEED_TEXT);
			gui.EndGroup();
		}
		else if(indicatorCurrentValue >=0.65f)
		{
			gui.BeginGroup(3f, 455f, 36f, 13f,"");
			gui.DrawTexture(-72f, 0f, 108f, 13f, IMAGE_TYPE.TEX_HUD_BALL_SPEED_TEXT);
			gui.EndGroup();
		}



		if(InGamecontroller.SharedInstance.isPlayerBatting==false)
		{
			// A press counts from either the large invisible area or the arrow button. The
			// direction changes only in SET_SPIN_DIR and is clamped to -2..2.
			if(gui.Button(0f, 560f, 100f, 200f, "",GUIStyle.none) || gui.Button(0, 583f,31,27, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE))
			{
				if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_SPIN_DIR)
				{
					ballSpinDirection=ballSpinDirection-1;
					if(ballSpinDirection <= -2)
						ballSpinDirection=-2;
				}
			}
			
			if(gui.Button(120f, 560f, 100f, 200f, "",GUIStyle.none) || gui.Button(139, 583f,31,27, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE))
			{
				if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_SPIN_DIR)
				{
					ballSpinDirection=ballSpinDirection+1;
					if(ballSpinDirection >= 2)
						ballSpinDirection=2;
				}
			}
			
		}
	}

	/// <summary>
	/// Returns the index of the BallLengthTypes marker nearest the cursor, which is the length
	/// type; null slots are skipped. If no marker exists, the result is -1.
	/// </summary>
	public BALL_LENGTH_TYPES GetBallLengthType()
	{				
		float min_dist = Mathf.Infinity;
		int s_id = -1;
		
		for(int i=0;i<BallLengthTypes.Length;i++)
		{
			if(BallLengthTypes[i]!=null)
			{
				float dist = Vector3.Distance(BallLengthTypes[i].transform.position,BallCursorTrans.position);
				
				if(dist < min_dist)
				{
					min_dist = dist;
					s_id = i;
				}
			}
		}
		
		return (BALL_LENGTH_TYPES)s_id;
	}

	public void initCursorPos()
	{
		if(GameManager.SharedInstance.isButtonMode || GameManager.SharedInstance.isFunMode)
		{
			// Random.Range with ints excludes the upper bound, so this gives types 0 to 2.
			ballLenghtType = (BALL_LENGTH_TYPES)(Random.Range(0,3));
		}
		else
		{
			// Spin bowlers get types 0 to 2. Other bowlers get 0 to 3 on about 70 of 100 rolls and
			// 0 to 4 otherwise.
			ballLenghtType = (BALL_LENGTH_TYPES)(Random.Range(0,
			                                                  BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER?3:(4+(Random.Range(0,100) < 70?0:1)))
			                                     );
		}

		Vector3 nextPos;
		
		// Type 0 is scattered within ±2 on x and ±1 on z around its marker; the other types within
		// ±3 and ±2. Height is forced to 0.
		if((int)ballLenghtType == 0)
		{
			nextPos = new Vector3(BallLengthTypes[(int)ballLenghtType].position.x+Random.Range(-2f,2f),0,BallLengthTypes[(int)ballLenghtType].position.z+Random.Range(-1f,1f));
		}
		else
		{
			nextPos = new Vector3(BallLengthTypes[(int)ballLenghtType].position.x+Random.Range(-3f,3f),0,BallLengthTypes[(int)ballLenghtType].position.z+Random.Range(-2f,2f));
		}
		
		
		BallCursorTrans.position = nextPos;
	}
	
	
	
	
	public void setBallCursor()
	{
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,this.transform,true);			
		ballSpinDirection = 0;
		if(InGamecontroller.SharedInstance.isPlayerBatting == true)
		{
			initCursorPos();
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
		}
		else
		{
			BallCursor.SharedInstance.BallCursorUpdate();
			
			// Taps move the cursor only when the pointer is outside every listed HUD rectangle and
			// back is not pressed, so pressing HUD buttons does not shift the pitch target.
			if(gui.Contains(0,20f,100f,100f) == false && gui.Contains(768,403f,110,130f) == false 
			   && gui.Contains(785,550f,350,100f) == false && gui.Contains(0,0,150f,150f) == false
			   && gui.Contains(893,533f,150f,150f) == false && gui.Contains(10, 228, 83, 66) == false && gui.Contains(135, 575, 100, 100) == false 
			   && gui.Contains(0, 562, 181, 79) == false && gui.Contains(700, 581, 250f, 52f) == false && gui.Contains(26, 20, 41, 41) == false
			   && gui.Contains(122, 27, 26, 31) == false && gui.Contains(120f, 560f, 100f, 200f) == false && gui.Contains(0f, 560f, 100f, 200f) == false && gui.isBackKeyPressed == false)
			{
				TapControl.SharedInstance.UpdateTap();
			}

			// In the editor, a press over the lower-left panel confirms the length from the marker
			// nearest the cursor.
			if(Application.isEditor == true)
			{
				if(gui.Button(0,433,153,205, "",GUIStyle.none))
				{
					ballLenghtType = GetBallLengthType();
					InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
				}
			}


		}
	}

	public void setBowlingSpeed()
	{
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,this.transform,true);		
		if(InGamecontroller.SharedInstance.isPlayerBatting == true)
		{
			if(indicatorCurrentValue == 0)
			{
				// Range(1,100) yields 1 to 99. So 94 of 99 rolls, and every roll in fun mode, cap
				// the target at 0.84, below the 0.85 no-ball line; the other rolls may reach 0.92.
				if(Random.Range(1,100) < 95 || GameManager.SharedInstance.isFunMode == true)
				{
					maxValue = Random.Range(0.4f,0.84f);
				}
				else
				{
					maxValue = Random.Range(0.4f,0.92f);
				}
			}
			// The blend factor grows with Time.time, and Lerp clamps it at 1. With indicatorSpeed
			// at 0.5 and over a second of play time, the value lands on maxValue in a single call
			// and the state moves on at once.
			indicatorCurrentValue =  Mathf.Lerp(indicatorCurrentValue, maxValue, 2f * indicatorSpeed * Time.time);
			
			if ( indicatorCurrentValue >= maxValue )
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
			}
		}
		else
		{
			// When the player bowls, the needle swings from 0 to 1 and back every two seconds
			// until a tap in the large area fixes it.
			indicatorCurrentValue = Mathf.PingPong(Time.time,1);
			
			if(gui.Button(0f, 120f, 960, 520,"",GUIStyle.none))
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
			}
		}
		// Recomputed on each call, so it matches the final value when the state moves on.
		isNoBall = indicatorCurrentValue >= 0.85f?true:false;		
	}
	
	public float maxValue;
	
	
	public int GetBowlingspeed()
	{
		// Higher indicator values mean slower balls. For example, with max 150 and min 110, 0
		// gives 150, 0.5 gives 130 and 1 gives 110; the int cast truncates.
		return (int)(bowlingMaxSpeed - bowlingSpeedConstant*indicatorCurrentValue);
	}
	
	public void SetSpinDirection()
	{
		MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,this.transform,true);
		if(InGamecontroller.SharedInstance.isPlayerBatting == true)
		{
			// The computer bowler never spins a length-0 ball; other lengths get a random spin
			// from -2 to 2.
			if((int)ballLenghtType == 0)
			{
				ballSpinDirection = 0;
			}
			else
			{
				ballSpinDirection = UnityEngine.Random.Range(-2,3);
			}
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BOWLING);
		}
		else if(gui.Contains(781,560,179,80))
		{
			// Reached only while the pointer is inside the bottom-right rectangle at 781,560.
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BOWLING);
		}
	}
	
	
	public int getSpinDirection()
	{
		return ballSpinDirection;
	}
	
	
	private void OnEnable()
	{
		// Subscribing here and removing the handlers in OnDisable stops the static events from
		// calling into a disabled or destroyed object.
		InGamecontroller.InGamecontrollerOnStateChanged+=InGamecontroller_InGamecontrollerOnStateChanged;
		BowlerScript.BowlerScriptOnStateChaged+=BowlerScript_BowlerScriptOnStateChaged;
	}
	
	private void OnDisable()
	{
		InGamecontroller.InGamecontrollerOnStateChanged-=InGamecontroller_InGamecontrollerOnStateChanged;
		BowlerScript.BowlerScriptOnStateChaged-=BowlerScript_BowlerScriptOnStateChaged;
	}
	
	private void BowlerScript_BowlerScriptOnStateChaged (BOWLER_STATES prevState_, BOWLER_STATES currState_)
	{
		// The marker is hidden once the bowler leaves THROWBALL. When the bowler enters THROWBALL,
		// the scale clip starts 0.2 seconds later.
		if(prevState_ == BOWLER_STATES.THROWBALL)
		{
			EnablePithchMarkerrender(false);
		}
		
		
		if(currState_ == BOWLER_STATES.THROWBALL)
		{
			Invoke("PlayScaleAnimation",0.2f);
		}
	}
	
	private void InGamecontroller_InGamecontrollerOnStateChanged (INGAME_STATES prevState_, INGAME_STATES currState_)
	{
		// Reads GameManager's batting flag. The rotating marker appears at START_BOWLING when the
		// player bats and at SET_BALL_CURSOR when the player bowls.
		if(GameManager.SharedInstance.isPlayerBatting == true)
		{
			if(currState_ == INGAME_STATES.START_BOWLING)
			{
				EnablePithchMarkerrender(true);
				PlayRotationAnimation();
				
			}	
		}
		else
		{
			if(currState_ == INGAME_STATES.SET_BALL_CURSOR)
			{
				EnablePithchMarkerrender(true);
				PlayRotationAnimation();
				
			}	
			
		}
	}
	
	private void EnablePithchMarkerrender(bool enable_)
	{
		mPitchMarkeRenderObject.GetComponent<Renderer>().enabled = enable_;
	}
	
	private void PlayScaleAnimation()
	{
		// Setting the default clip first makes the parameterless Play run this clip.
		AnimationClip lTempclip = mPitchMarkeRenderObject.GetComponent<Animation>().GetClip(mScaleAnimationName);
		
		mPitchMarkeRenderObject.GetComponent<Animation>().clip = lTempclip;
		
		// Use Play or CrossFade to play an animation.
		mPitchMarkeRenderObject.GetComponent<Animation>().Play();
	}
	
	private void PlayRotationAnimation()
	{
		AnimationClip lTempclip = mPitchMarkeRenderObject.GetComponent<Animation>().GetClip(mRotationanimationName);
		
		mPitchMarkeRenderObject.GetComponent<Animation>().clip = lTempclip;
		
		// Use Play or CrossFade to play an animation.
		mPitchMarkeRenderObject.GetComponent<Animation>().Play();
	}
	
}
