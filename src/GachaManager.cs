/*
 * Runs a spin-to-win screen. Each spin spends one stored ball, plays a reel animation, and after
 * about four seconds rolls a random cricket-style outcome that adds runs, returns a ball or ends
 * the session with a wicket. OnGUI drives it all: the spin button starts a one-second
 * InvokeRepeating of TextureChange, which settles the roll on its fifth tick, swaps the face
 * textures and starts WaitForTime to unlock spinning. Runs are multiplied by a coin rate fixed in
 * Start from the starting ball count. Balls and runs are kept in PlayerPrefs, and coins reach
 * GameManager when the player leaves through the end popup or the back popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GachaManager : MonoBehaviour
{
	/// <summary>
	/// Filled on first access of SharedInstance by searching the scene; stays null if no
	/// GachaManager exists.
	/// </summary>
	private static GachaManager _instance;
	
	public static GachaManager SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(GachaManager)) as GachaManager;
			}
			
			return _instance;
			
		}	
		
	}
	public Texture currentTexture;
	/// <summary>
	/// Coins paid per run. Only getReward sets it, so it stays 0 when the starting ball count
	/// matches none of its cases.
	/// </summary>
	private int rewardValue;
	public Texture backBG;
	
	public GameObject Fire_Work;
	public GameObject BGSound;
	public GUIStyle SpinBtn ;
	public GUIStyle BTN_BACK;
	public GUIStyle myFont;
	private GUIStyle OkBtnStyle;
	public bool isSpinAgain = false;
	public bool isSpinning;
	public string gachaOutput = string.Empty;
	private bool spinAgain=false;
	/// <summary>
	/// Spins made this session. While it is at most 1, TextureChange narrows both rolls so the
	/// first spin cannot be a wicket.
	/// </summary>
	private int getStartGachaSpin =0; 
	/// <summary>
	/// Runs gathered over all spins this session; the coin payout is this times rewardValue.
	/// </summary>
	private int totlaRunsGains;
	/// <summary>
	/// Static, so the value outlives this component; Start reloads it from PlayerPrefs.
	/// </summary>
	public static int totalBalls = 0;
	/// <summary>
	/// Set by EndPopUp to hide the spin button while the result popup shows; its OK button clears
	/// it.
	/// </summary>
	private bool isPopUpEnable;
	public static int totalCoins = 0;
	/// <summary>
	/// Set on each spin, so the end popup opens when balls reach 0, not just because the screen
	/// opened with 0 balls.
	/// </summary>
	private bool isGameEnd=false;
	/// <summary>
	/// Counts TextureChange ticks, one per second, and is reset to 0 at each spin.
	/// </summary>
	public static float spinningTime=0f;
	public bool isBack=false;
		
	void Awake(){
		setScreenResolution(Screen.width);
		backBG = Resources.Load("TEXTURES/TEX_BLACK") as Texture2D;
		currentTexture=null;
		isSpinAgain=false;
		GameObject.Find("left_Eye").GetComponent<Renderer>().enabled = true;
		GameObject.Find("right_Eye").GetComponent<Renderer>().enabled = true;
		GameObject.Find("Mouth").GetComponent<Renderer>().enabled = true;
		GameObject.Find("SPRITE_REEL").GetComponent<Renderer>().enabled=false;
		GameObject.Find("SPRITE_REEL").GetComponent<GachaSpinAnimation>().enabled=false;
	}
	
	 /// <summary>
	 /// Only these exact widths rescale the background; any other width keeps the scale set in the
	 /// scene.
	 /// </summary>
	 private void setScreenResolution(int width)
	{
		switch(width)
		{		
			case  800:	GameObject.Find ("TEX_BG").transform.localScale=new Vector3(15f,1f,9.051362f);
			               break;
			case  888:	GameObject.Find ("TEX_BG").transform.localScale=new Vector3(13f,1f,9.051362f);
				break;
			case  960:	GameObject.Find ("TEX_BG").transform.localScale=new Vector3(14.5f,1f,9.051362f);
				break;
			
			case  1024:	GameObject.Find ("TEX_BG").transform.localScale=new Vector3(13.36f,1f,9.051362f);
				break;
			
			case  1280:	GameObject.Find ("TEX_BG").transform.localScale=new Vector3(19f,1f,9.051362f);
				break;
		}
	}
	
	
	/// <summary>
	/// Picks the coin rate from the ball count, e.g. 28 balls gives 150 per run; a count outside
	/// the six cases leaves rewardValue as it was.
	/// </summary>
	void getReward(int currentBallCount){
		switch(currentBallCount){
			
			case 5: 
					rewardValue = 100;
					break;
			case 12:
					rewardValue = 100;
					break;
			case 20: 
					rewardValue = 100;
					break;
			case 28: 
					rewardValue = 150;
					break;
			case 36: 
					rewardValue = 150;
					break;
			case 50: 
					rewardValue = 200;
					break;
			
		}
		
	}
	
	void Start () {
	    	spinAgain = false;
		GameManager.SharedInstance.isLoading=false;
		getStartGachaSpin  = 0;
		// GetInt returns 0 when the key is missing, which leaves the spin button disabled.
		totalBalls = PlayerPrefs.GetInt("totalBalls");
		
		// Called only here, so later changes to totalBalls do not change the rate.
		getReward(totalBalls);
		
	}
	
	void OnGUI(){ 
		gui.setGUIScale ();
		
		//screen-1
		gui.DrawTexture(0, 47, 188, 73, IMAGE_TYPE.TEX_TOTAL_SCORE_BG_GACHA);
		gui.DrawTexture(10, 55, 166, 19, IMAGE_TYPE.TEX_COINS_EARNED_GACHA);
		
		// Coins earned so far, e.g. 7 runs at 100 shows 700.
		gui.Label(60, 85, 250, 100, "" +(totlaRunsGains * rewardValue), 24, Color.white);
			
		//screen-2
		gui.DrawTexture(774, 47, 188, 73, IMAGE_TYPE.TEX_TOTAL_SCORE_BG_GACHA);
		gui.DrawTexture(795, 55, 139, 19, IMAGE_TYPE.TEX_TOTAL_RUNS_GACHA);
		
		gui.Label(855, 85, 250, 100, "" +totlaRunsGains, 24, Color.white);
		
		
		
		// With no balls left the spin button below is drawn disabled; the back button gets
		// GUI.enabled restored first.
		GUI.enabled =  (totalBalls > 0)? true : false;
		
		if(!isPopUpEnable)
		{   
			// The button is drawn and tested first and the flags after it, so a click during a
			// spin or with the back dialog open is ignored.
			if (GUI.Button (new Rect (418, 495, 132, 75), "" , SpinBtn) && !isBack &&!isSpinning)
			{
				if(!spinAgain)
				{
					spinAgain=true;
				}
				
				GameObject.Find("left_Eye").GetComponent<Renderer>().enabled = false;
				GameObject.Find("right_Eye").GetComponent<Renderer>().enabled = false;
				GameObject.Find("Mouth").GetComponent<Renderer>().enabled = false;
				GameObject.Find("SPRITE_REEL").GetComponent<Renderer>().enabled=true;
				GameObject.Find("SPRITE_REEL").GetComponent<GachaSpinAnimation>().enabled=true;
					isSpinning=true;
					// The ball is spent and saved before the outcome is known, so leaving mid-spin
					// does not give it back.
					totalBalls--;
					PlayerPrefs.SetInt("totalBalls", totalBalls);
					spinningTime=0;
					
					getStartGachaSpin++;
					isGameEnd=true;
				
				
				MySound.playSound(SOUND_CLIP.GACHA_REEL, transform, false);
				// Ticks at once and then every second; TextureChange settles the roll on its fifth
				// tick, about four seconds in, and cancels the repeat.
				InvokeRepeating("TextureChange", 0f, 1f);
			}
		}
			
		
		GUI.enabled = true;
		if (GUI.Button (new Rect(25, 588, 98, 42), "", BTN_BACK) && !isBack)
		{
			isBack=true;
		}
		
		GUI.Label (new Rect (395, 388, 100, 100), totalBalls.ToString("0"), myFont);
		
		// WaitForTime sets isSpinAgain and clears it again in the same step, so after a spin the
		// popup opens through the second test: no spin running, no balls left and at least one
		// spin made.
		if(isSpinAgain){
			EndPopUp();
		}else if(!isSpinning && totalBalls==0 && isGameEnd){
			EndPopUp();
			
		}
		// Drawn after the other controls so the quit dialog sits on top of them.
		if(isBack )
		{
			BackPopUp();
		}
		
	}
	
	void EndPopUp(){
		// Keeps the spin button from being drawn on later frames.
		isPopUpEnable=true;
		if (backBG != null)
		   { GUI.DrawTexture(new Rect(0,0,960,640), backBG); } 
		
		// The OK style is built once, and that first build also clears currentTexture so the
		// result image is chosen anew.
		if(OkBtnStyle==null){
			OkBtnStyle=new GUIStyle();
			OkBtnStyle.active.background=(Texture2D)Resources.Load("TEXTURES/BTN_OK_D");
			OkBtnStyle.normal.background=(Texture2D)Resources.Load("TEXTURES/BTN_OK");
			currentTexture=null;
		}
		
		// The result image is kept until OK clears it. A wicket with no runs shows the try-again
		// image, a wicket after scoring shows the loss image, and any other last outcome shows the
		// win image.
		if(currentTexture==null)
		{
			if(gachaOutput=="Wicket"){
				if(totlaRunsGains==0)
					currentTexture=(Texture2D)Resources.Load ("TEXTURES/TEX_TRY_AGAIN");
				else
					currentTexture=(Texture2D)Resources.Load ("TEXTURES/TEX_GACHA_LOSE");
			}
			else
				currentTexture=(Texture2D)Resources.Load ("TEXTURES/TEX_GACHA_WIN");
		}
		
		if (currentTexture != null)
			GUI.DrawTexture(new Rect (200, 177, 580, 288), currentTexture);
		
		
		// With runs, shows the total and the payout sum, e.g. "7 x 100 = 700".
		if(totlaRunsGains!=0 ){
			
			gui.Label(470, 364, 250, 100, "" +totlaRunsGains , 24, Color.white);
			gui.Label(470, 398, 250, 100, "" +totlaRunsGains +" x "+rewardValue +" = "+ (totlaRunsGains * rewardValue), 24, Color.white);
			
		}
		
		
		
		if (GUI.Button (new Rect (420, 495, 132, 75), "", OkBtnStyle))
			{   
				currentTexture=null;
				isSpinAgain=false;
				isPopUpEnable=false;
				isGameEnd=false;
			
			    // The payout is added once here; Ecoin below adds it again to the updated total.
			    // With 1000 before and 700 gained, Total_Coins and Scoin are 1700 and Ecoin is
			    // 2400.
			    GameManager.SharedInstance.Total_Coins += totlaRunsGains * rewardValue;
				PlayerPrefs.SetInt ("Initial_coin", GameManager.SharedInstance.Total_Coins);
				int Ecoin=GameManager.SharedInstance.Total_Coins +totlaRunsGains * rewardValue;
				int Scoin=PlayerPrefs.GetInt ("Initial_coin");
				 AnalyticsCheck.Instance.LogEvent ("MATCH_END", "SPIN_TO_WIN", "" , "" , "" ,"", "" , "", "", "", "", "SOURCE", "1", ""+Ecoin,"",""+Scoin);
			
				GameStates.SetCurrent_State_TO(GAME_STATE.HIT_N_SCORE_SUB_MENU);
				Application.LoadLevel("MainMenu");
			}
			
	}
	
	
	
	/// <summary>
	/// Runs once a second while the reel spins. On the fifth tick it rolls an outer and an inner
	/// number with the integer Random.Range, whose upper bound is excluded. It then applies the
	/// outcome to runs, balls and face textures and stops the repeat.
	/// </summary>
	private void TextureChange()
	{   
		
		
		spinningTime++;
		if(spinningTime==5)
		{   
			
			int outerRoll;
			// The first spin rolls 20..79, which always passes the outer test below.
			if(getStartGachaSpin <= 1){
				
				outerRoll  = Random.Range(20,80);
				
			}else{
			    // Later spins roll 1..99. A roll of 1..90 uses the main table, 91..98 the no-ball
			    // table, and 99 is a wicket.
			    outerRoll  =  Random.Range(1,100);
				
			}				
			
			if(outerRoll <=90)
			{   
				
				int innerRoll;
				if(getStartGachaSpin <= 1){
				
				// On the first spin, 20..79 rules out a wicket and leaves 0 to 3 runs, a four or a
				// no-ball.
				innerRoll  = Random.Range(20,80);
				
				
			}else{
			    innerRoll  =  Random.Range(1,100);
				
			}	
				
				// Both eyes default to the win image; the wicket, no-ball and extra-spin branches
				// overwrite it.
				GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_YOU_WIN");
				GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_YOU_WIN");
				
				// Main table for 1..99: 1-5 wicket, 6-30 no run, 31-45 one run, 46-60 two, 61-70
				// three, 71-75 four, 76-85 no-ball, 86-95 extra spin, 96-99 six.
				if(innerRoll<=5)
				{   
					gachaOutput="Wicket";
					// Zero balls ends the session: the spin button is disabled and the end popup
					// opens once the spin finishes.
					totalBalls = 0;
					
					MySound.playCommentary(SOUND_CLIP.GACHA_OUT, transform, false);
					BGSound.GetComponent<AudioSource>().Stop();
				
					PlayerPrefs.SetInt("totalBalls", totalBalls);
					
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_YOU_LOSE");
					
					GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_WICKET");
							
							
							GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_WICKET");					
							
				}
				else if(innerRoll>5 && innerRoll<=30)
				{   
					gachaOutput="0Run";
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_0RUN");
				
				}
				else if(innerRoll>30 && innerRoll<=45)
				{   
					gachaOutput="1Run";
					totlaRunsGains = totlaRunsGains + 1;
					
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_1RUN");
				
				
				}
				else if(innerRoll>45 && innerRoll<=60)
				{   
					gachaOutput="2Runs";
					totlaRunsGains = totlaRunsGains + 2;
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_2RUNS");
		
				}
				else if(innerRoll>60 && innerRoll<=70)
				{   
					gachaOutput="3Runs";
					totlaRunsGains = totlaRunsGains + 3;
					
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_3RUNS");
				
				}
				else if(innerRoll>70 && innerRoll<=75)
				{   
					gachaOutput="Four Runs";
					MySound.playCommentary(SOUND_CLIP.GACHA_FOUR, transform, false);
					totlaRunsGains = totlaRunsGains + 4;
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_4RUNS");
					Instantiate(Fire_Work);
				}
				else if(innerRoll>75 && innerRoll<=85)
				{   
					gachaOutput="TEX_NO_BALL";
					totlaRunsGains = totlaRunsGains +1;
					// A no-ball scores one run and returns the ball spent on this spin.
					totalBalls++;
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/"+gachaOutput);
					
					GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_COIN");
							
							
					GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_COIN");					
							
				}
				else if(innerRoll>85 && innerRoll<=95)
				{   
					gachaOutput="TEX_EXTRA_SPIN";
					
					// An extra spin returns the ball without scoring.
					totalBalls++;
					 
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/"+gachaOutput);

					GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_COIN");
							
							
					GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_COIN");
					
					Instantiate(Fire_Work);
					
				}
				else
				{   
					gachaOutput="Six Runs";
					totlaRunsGains = totlaRunsGains + 6;
					MySound.playCommentary(SOUND_CLIP.GACHA_SIX, transform, false);
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_6RUNS");
					Instantiate(Fire_Work);
				}
			}
			else if(outerRoll>90 && outerRoll<=98)
			{
				// No-ball table for 1..99: 1-85 gives 2 runs, 86-90 gives 3 and 91-97 gives 4,
				// each returning the ball; 98-99 is a wicket.
				int innerRoll  =  Random.Range(1,100);
				GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_COIN");
				GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_COIN");
				
				if(innerRoll<=85)
				{   
					gachaOutput="TEX_NO_BALL_1_RUN";
					totlaRunsGains = totlaRunsGains + 2;
					totalBalls++;
					
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/"+gachaOutput);
					
							
				}
				else if(innerRoll>85 && innerRoll<=90)
				{   
					gachaOutput="TEX_NO_BALL_2_RUN";
					totlaRunsGains = totlaRunsGains + 3;
					totalBalls++;
				
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/"+gachaOutput);
				
				
				}
				else if(innerRoll>90 && innerRoll<=97)
				{   
					gachaOutput="TEX_NO_BALL_3_RUN";
					totlaRunsGains = totlaRunsGains + 4;
					totalBalls++;
					
					GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/"+gachaOutput);
					
					
					
				}
				else
				{   
					gachaOutput="Wicket";
					
					totalBalls = 0;
		
					MySound.playCommentary(SOUND_CLIP.GACHA_OUT, transform, false);
					BGSound.GetComponent<AudioSource>().Stop();
				
					PlayerPrefs.SetInt("totalBalls", totalBalls);
					
					GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_WICKET");
							
							
							GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_WICKET");
							
							
							GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_YOU_LOSE");
				}
			}
			else
			{   
				
				gachaOutput="Wicket";
				totalBalls = 0;
				MySound.playCommentary(SOUND_CLIP.GACHA_OUT, transform, false);
				BGSound.GetComponent<AudioSource>().Stop();
				
				PlayerPrefs.SetInt("totalBalls", totalBalls);
				
				GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_WICKET");
						
						
						GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_WICKET");
						
						
						GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture =(Texture2D)Resources.Load ("TEXTURES/TEX_YOU_LOSE");
			}
			
			// Shows the face again and hides the reel, undoing what the spin button did.
			GameObject.Find("left_Eye").GetComponent<Renderer>().enabled = true;
			GameObject.Find("right_Eye").GetComponent<Renderer>().enabled = true;
			GameObject.Find("Mouth").GetComponent<Renderer>().enabled = true;
			GameObject.Find("SPRITE_REEL").GetComponent<Renderer>().enabled=false;
			GameObject.Find("SPRITE_REEL").GetComponent<GachaSpinAnimation>().enabled=false;
			
			CancelInvoke("TextureChange");
		
			// Keeps the spin locked for 0.75 seconds so the result stays on screen.
			StartCoroutine(WaitForTime(0.75f));
		
		}
		
	}	
	
	/// <summary>
	/// Saves runs and balls before waiting, then clears isSpinning so OnGUI accepts another spin.
	/// Both switch cases reset currentTexture and isSpinAgain the same way.
	/// </summary>
	IEnumerator WaitForTime(float hold)
	{   
		    PlayerPrefs.SetInt("totlaRunsGains",totlaRunsGains);
			PlayerPrefs.SetInt("totalBalls", totalBalls);
			yield return new WaitForSeconds(hold);
		
			isSpinAgain=true;
			isSpinning=false;
		
		switch(gachaOutput )   {
			
				
			case "0Run": 
						currentTexture=null;
						isSpinAgain=false;
						break;
					
			default :	
						currentTexture=null;
						isSpinAgain=false;
						break;
			
		}  
			
	}	
	
	/// <summary>
	/// Quit dialog. Yes pays out the session's coins as the end popup's OK does, but without the
	/// analytics event, and loads the main menu. No only closes the dialog.
	/// </summary>
	void BackPopUp()
    {
      
		gui.DrawTexture(0, 0, 960,640, IMAGE_TYPE.TEX_QUIT_GAME_BG); 
		
		gui.Label(350,220,370,250,"Do you Want to return to \n\n     Previous Menu ?" , 24,Color.white);
             
		
		
        if (gui.Button(420,345,146,59,IMAGE_TYPE.BTN_YES_NORMAL,IMAGE_TYPE.BTN_YES_ACTIVE))
        {
			GameManager.SharedInstance.Total_Coins += totlaRunsGains * rewardValue;
				PlayerPrefs.SetInt ("Initial_coin", GameManager.SharedInstance.Total_Coins);
			
				GameStates.SetCurrent_State_TO(GAME_STATE.HIT_N_SCORE_SUB_MENU);
				Application.LoadLevel("MainMenu");
			
			isBack=false;
	
       }
		
        if (gui.Button(420,415,146,59,IMAGE_TYPE.BTN_NO_NORMAL,IMAGE_TYPE.BTN_NO_ACTIVE))
        {
			isBack=false;
        }
		
	}
	
	
}
