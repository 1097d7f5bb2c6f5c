/*
 * Shows one help overlay at a time. ShowHelpFor1 maps a TUTORIAL value to a drawing method held in
 * the _currentTutorial delegate, and TutorialGUI invokes that method on each call while a tutorial
 * is set. Each help method draws a TEX_TUTORIAL image, a coloured label, or both at fixed
 * coordinates through the gui helper. A static accessor finds the scene instance with
 * FindObjectOfType on first use and caches it.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour 
{
	/// <summary>
	/// Holds the drawing method chosen by ShowHelpFor1; it is null when no tutorial is active.
	/// </summary>
	CurrentState _currentTutorial;
	public TUTORIAL currentTutorial;
	
	void Start () 
	{
		
	}
	
	private static Tutorial _instance = null;//new static reference

	public static Tutorial SharedInstance//this is the static accessor
	{
		get
		{
			if (_instance == null)
			{_instance = FindObjectOfType(typeof(Tutorial)) as Tutorial;}
			return _instance;
		}

	}

	delegate void CurrentState();//delegates
	/// <summary>
	/// An orange-red given as (255, 68, 26) on a 0–255 scale, divided by 255 because Color takes
	/// components from 0 to 1.
	/// </summary>
	Color color = new Color (255f / 255f, 68f / 255f, 26f / 255f);

	public void TutorialGUI()
	{
		// Draws nothing unless a method is set and currentTutorial is not NONE. Otherwise each
		// call draws the overlay once.
		if(_currentTutorial != null && currentTutorial != TUTORIAL.NONE)
		{
			_currentTutorial();
		}
	}

	public bool showTutorial;
	
	/// <summary>
	/// showTutorial is set true first and cleared only for NONE. A value with no case here changes
	/// currentTutorial but keeps the earlier drawing method.
	/// </summary>
	public void ShowHelpFor1(TUTORIAL state)		//called from the buttons to activate the state
	{
		currentTutorial = state;
		showTutorial = true;
		switch(currentTutorial)
		{
		case TUTORIAL.NONE:
			showTutorial = false;
			_currentTutorial = null;	//no state
			break;
		case TUTORIAL.TAP_TO_CONTINUE:
			_currentTutorial = new CurrentState (HelpTapToContinue);
			break;
		case TUTORIAL.BALL_CURSOR:
			_currentTutorial = new CurrentState (HelpBallCursor);
			break;
		case TUTORIAL.BOWLING_SPEED:
			_currentTutorial = new CurrentState(HelpBallSpeed);
			break;
		case TUTORIAL.BOWLING_DIRECTION:
			_currentTutorial = new CurrentState(HelpBallDirection);
			break;
		case TUTORIAL.BOWLING_SIDE_CHANGE:
			_currentTutorial = new CurrentState(HelpSideChange);
			break;
		case TUTORIAL.FIELD_POSITION_LEFT:
			_currentTutorial = new CurrentState(HelpFieldPositionLeft);
			break;
		case TUTORIAL.FIELD_POSITION_RIGHT:
			_currentTutorial = new CurrentState(HelpFieldPositionRight);
			break;
		case TUTORIAL.BATTING_LEFT_ARROW:
			_currentTutorial = new CurrentState(HelpBattingLeftArrow);
			break;
		case TUTORIAL.BATTING_RIGHT_ARROW:
			_currentTutorial = new CurrentState(HelpBattingRightArrow);
			break;
		case TUTORIAL.BATTING_LOFT:
			_currentTutorial = new CurrentState(HelpBattingLoft);
			break;
		case TUTORIAL.BATTING_SWIPE_CONTROL:
			_currentTutorial = new CurrentState(HelpBattingSwipeControl);
			break;
		}
	}
	
	void HelpTapToContinue()	// called to display help 
	{
		// The tap prompt is text only, with no image.
		gui.Label(407, 300, 180, 35, "TAP TO CONTINUE",16,color);
	}
	
	void HelpBallCursor()
	{
		gui.DrawTexture(460, 340, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
		
		// The ball cursor, speed and direction helps share this label position; only their image
		// positions differ.
		gui.Label(407, 316, 350, 50, "Hold and move this cursor to set pitch marker",14, color);
	}
	
	void HelpBallSpeed()
	{
		gui.DrawTexture(3, 513, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
		gui.Label(407, 316, 350, 50, "Tap to set bowling speed",14, color);
	}
	
	void HelpBallDirection()
	{
		gui.DrawTexture(52, 523, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
		gui.Label(407, 316, 350, 50, "Tap to set Spin direction",14, color);
	}
	
	void HelpSideChange()
	{
		// From here on, each help draws only the tutorial image, each at its own fixed position.
		gui.DrawTexture(12, 360, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
	}
	
	void HelpFieldPositionLeft()
	{
		gui.DrawTexture(725, 412, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
	}
	void HelpFieldPositionRight()
	{
		gui.DrawTexture(878, 412, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
	}
	void HelpBattingLeftArrow()
	{
		gui.DrawTexture(152, 250, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
	}
	void HelpBattingRightArrow()
	{
		gui.DrawTexture(740, 250, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
	}
	void HelpBattingSwipeControl()
	{
		gui.DrawTexture(0, 0, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
	}
	void HelpBattingLoft()
	{
		gui.DrawTexture(11, 227, 85, 120,IMAGE_TYPE.TEX_TUTORIAL);
	}
}
