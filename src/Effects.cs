/*
 * Draws full-width banners for match events and an animated duck sprite through immediate-mode
 * calls. DisplayEffect records the event and stores a drawing routine in a delegate, which
 * EffectsGUI runs each time it is called from outside. DisplayEffectAfter defers DisplayEffect
 * through a coroutine. Choosing NONE hides the 3D effect, stops crowd sounds, clears the
 * delayed-display flag and stops every coroutine on this component, so pending delayed displays
 * and timers are dropped.
 */
using UnityEngine;
using System.Collections;

public class Effects : MonoBehaviour
{
	private static Effects _instance = null;

	public static Effects SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Effects)) as Effects;
			}
			return _instance;
		}
	}

	private delegate void CurrentState ();

	private CurrentState _currentEffect;

	public EFFECTS currentEffect;
	public bool showEffect;
	/// <summary>
	/// Set by DisplayEffectAfter and cleared by the NONE case; a delayed display fires only while
	/// it is still set.
	/// </summary>
	private bool stopcoroutine;

	//---  duck Section  --
	private int totalcell;
	private float width;
	private float height;
	public Vector2 size = new Vector2 ();
	private Vector2 offset = new Vector2 ();
	private int rowCount = 3;
	private int colCount = 3;
	/// <summary>
	/// Cells per unit of waitTime; waitTime rises by 0.01 per draw call, so the cell advances about
	/// once every 1.5 calls.
	/// </summary>
	private int framePerSeconds = 65;
	private int index;
	private float waitTime;
	private float duck_X;

	public int Xpos, Ypos;

	void Start()
	{
		
	}
	public void EffectsGUI ()
	{
		if (_currentEffect != null) {
			_currentEffect ();
		}
	}
	public void DisplayEffectAfter(EFFECTS effect,float sec)
	{
		stopcoroutine = true;
		StartCoroutine (EffectWait (effect,sec));
	}
	IEnumerator EffectWait(EFFECTS effect,float sec){
	
		yield return new WaitForSeconds (sec);
		if (stopcoroutine) {
			DisplayEffect (effect);
		}
	}
	public void DisplayEffect (EFFECTS effect)
	{
		currentEffect = effect;
		showEffect = true;
	
		switch (currentEffect) {
		case EFFECTS.NONE:
			showEffect = false;
			EffectHandler.SharedInstance.resetEffectVariables();
			InGamecontroller.SharedInstance.stopCrowdSounds();
			stopcoroutine = false;
			StopAllCoroutines();
			break;
		case EFFECTS.DUCK_ANIMATION:
			_currentEffect = duckAnimation;		 
			// The cell size is the duck sheet's size divided into colCount by rowCount cells.
			totalcell = rowCount * colCount;
			width = Images.getTexture (IMAGE_TYPE.TEX_DUCK_SPRITE).width;
			height = Images.getTexture (IMAGE_TYPE.TEX_DUCK_SPRITE).height;
			size = new Vector2 (width / colCount, height / rowCount);			
			duck_X = 0f;
			waitTime = 0;
			break;
		default:
			_currentEffect = diplayEffect;
			// In fun mode, events whose enum value is 2 or less close after 1.5 seconds and return
			// the game to the pitch state.
			if (GameManager.SharedInstance.isFunMode && InGamecontroller.SharedInstance != null && (int)currentEffect <= 2) {
					StartCoroutine (effectWaittime (1.5f));
			}
			break;
		}
	}
	IEnumerator effectWaittime(float sec){
		yield return new WaitForSeconds(sec);
		showEffect = false;
		if( InGamecontroller.SharedInstance!= null && (int)currentEffect <= 2){
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
		DisplayEffect (EFFECTS.NONE);
	}	 

	void duckAnimation ()
	{	
		duck_X += 5;		
		waitTime += 0.01f;
		// Example: after 10 calls waitTime is 0.1, and 0.1 * 65 = 6.5 gives cell 6, which is
		// column 0, row 2, so the offset is (0, -2 * size.y).
		index = (int)(waitTime * framePerSeconds) % (rowCount * colCount);	
		index = index % totalcell;
		offset.x = -(index % colCount) * size.x;
		offset.y = -(index / colCount) * size.y;	
		// The group is one cell in size, and the whole sheet is drawn shifted by the negative
		// offset so that the chosen cell falls inside it.
		gui.BeginGroup (733, 450, size.x, size.y);		
		gui.DrawTexture (offset.x, offset.y, 465, 345, IMAGE_TYPE.TEX_DUCK_SPRITE);
		gui.EndGroup ();
		// The duck moves 5 units per call. Once it has crossed the screen while the batsman is
		// still leaving, the over, innings or match end is checked before the effect clears.
		if (duck_X >= Screen.width &&  InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_EXIT_GROUND) {
			if (GameManager.SharedInstance.OverChange || InGamecontroller.SharedInstance.NoOfOversDone >= InGamecontroller.SharedInstance.TotalOversToPlay || InGamecontroller.SharedInstance.WicketCount >= 10 || (InGamecontroller.SharedInstance.inningChange && InGamecontroller.SharedInstance.CurrentMatchRuns >=InGamecontroller.SharedInstance.TargetRuns) ) {
				if (InGamecontroller.SharedInstance.inningChange && InGamecontroller.SharedInstance.CurrentMatchRuns >=InGamecontroller.SharedInstance.TargetRuns) {
					InGamecontroller.SharedInstance.MatchEnd = false;
				}
				InGamecontroller.SharedInstance.CheckGameStatus ();
			}
			DisplayEffect (EFFECTS.NONE);
			
		} else if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.BATSMAN_EXIT_GROUND) {
			DisplayEffect (EFFECTS.NONE);
		}
	}
	
	void diplayEffect ()
	{
		// Each listed event draws its banner at 960 by 90 from the top-left; NONE, DUCK_ANIMATION
		// and any other value draw nothing.
		switch (currentEffect) {
		
		case EFFECTS.EFFECT_1_RUN:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_1_RUN);
			break;
		
		case EFFECTS.EFFECT_2_RUNS:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_2_RUNS);
			break;
		
		case EFFECTS.EFFECT_3_RUNS:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_3_RUNS);
			break;
		
		case EFFECTS.EFFECT_4_RUNS:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_4_RUNS);
			break;
				
		case EFFECTS.EFFECT_6_RUNS:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_6_RUNS);
			break;
			
		case EFFECTS.EFFECT_50_RUNS:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_50_RUNS);
			break;
		
		case EFFECTS.EFFECT_100_RUNS:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_100_RUNS);
			break;
		
		case EFFECTS.EFFECT_FREE_HITS:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_FREE_HITS);
			break;
		
		case EFFECTS.EFFECT_OUT:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_OUT);
			break;
		
		case EFFECTS.EFFECT_NOT_OUT:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_NOT_OUT);
			break;
		
		case EFFECTS.EFFECT_RUN_OUT:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_RUN_OUT);
			break;
		
		case EFFECTS.EFFECT_NO_BALL:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_NO_BALL);
			break;
		
		case EFFECTS.EFFECT_WIDE:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_WIDE);
			break;
		
		case EFFECTS.EFFECT_POWER_PLAY:
			gui.DrawTexture (0, 0, 960, 90, IMAGE_TYPE.TEX_EFFECT_POWER_PLAY);
			break;
		default:
			break;
		}
	}
}
