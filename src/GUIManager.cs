/*
 * Draws the game's immediate-mode UI in OnGUI: it scales the GUI, runs GameStates' current draw
 * delegate, then handles back requests, pending popups, the exit confirmation and a loading
 * overlay, and finally calls any OnWelcome subscriber. Update turns an Escape press into
 * gui.isBackKeyPressed, which OnGUI consumes later. On the main menu that opens the exit popup and
 * stops time, while on most other screens it opens the main-menu popup. store_popup_exit greys out
 * the rest of the GUI while the exit popup shows.
 */
using System;
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	private static GUIManager _instance = null;
	
	/// <summary>
	/// First access searches the scene with FindObjectOfType and caches the result; it stays null
	/// and is searched again while no GUIManager exists.
	/// </summary>
	public static GUIManager SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GUIManager)) as GUIManager;
			}
			return _instance;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		gui.SetQualityLevel();
	}
	

	
   public bool store_popup_exit = false;
	
	private void PopUp_Exit()
	{
		{
			gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_QUIT_GAME_BG);
			gui.Label(350f, 225f, 500f, 250f, "Do you want to exit \n\n   from the game ? ", 30, Color.white, TextAnchor.UpperLeft);
			// Yes quits; guests (isLoginAsGuest 1) first get their popup, tournament and fun-mode
			// flags zeroed and match prefs reset, and Facebook users are marked as not logged in.
			if (gui.Button(420f, 345f, 152f, 68f, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_NORMAL, false, null, string.Empty))
			{


        if(PlayerPrefs.GetInt("isLoginAsGuest") == 1)
        {
				PlayerPrefs.SetInt ("QisShowGameSaveDataPopup", 0);
				PlayerPrefs.SetInt ("TisShowGameSaveDataPopup", 0);
				PlayerPrefs.SetInt ("HisShowGameSaveDataPopup", 0);
				PlayerPrefs.SetInt ("isPlayingTournamentSET",0);
				PlayerPrefs.SetInt ("isFunModeSET",0);
				
				GameManager.SharedInstance.IngameFlag = false;

				GameManager.SharedInstance.ResetNormalMatchPrefs ();
				GameManager.SharedInstance.ResetWeeklyMatchPrefs ();
		     }
    			
		         if (GameManager.SharedInstance.isLoginAsFacebookUser)
                {
                    PlayerPrefs.SetString("isSucessfulLogin", "no");
                }
				
                Application.Quit();
                store_popup_exit = false;
			}

			// No closes the popup, restarts the back-press count and restores time scale 1.
			if (gui.Button(420f, 415f, 152f, 68f, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty))
			{
				
				
				store_popup_exit = false;
				backkeypresscount = 0;
				
				 if (GameManager.SharedInstance != null)
                {
                    GameManager.SharedInstance.setTimeScale(1f);
                }
			
			}
		}
	}
	
  /// <summary>
  /// Counts main-menu back presses; the interstitial shows only on the first, and reaching 2 closes
  /// the exit popup.
  /// </summary>
  int backkeypresscount = 0;
	void OnGUI()
	{
		
		gui.setGUIScale();
		
		// Disabling GUI before the state delegate draws makes its controls inert while the exit
		// popup is open; it is re-enabled just before PopUp_Exit draws.
		if(store_popup_exit) GUI.enabled = false;
		
		if (GameStates._currentState != null) {
            GameStates._currentState();
        }
		
	
	  if (gui.isBackKeyPressed)
        {
		// On device, back presses on these screens jump to NO_BACK and open nothing; in the editor
		// they fall through to the checks below.
		if (GameStates.currentState == GAME_STATE.MAINMENU_FBLOGIN || GameStates.currentState == GAME_STATE.LOGO_SCREEN || GameStates.currentState == GAME_STATE.TRIBUTE_SCREEN || GameStates.currentState == GAME_STATE.SETTINGS || GameStates.currentState == GAME_STATE.LOADING_SCREEN  ||  GameStates.currentState == GAME_STATE.CUSTOMLOGIN || GameStates.currentState == GAME_STATE.TERMS && GameStates.currentState == GAME_STATE.COMPETITION_DETAILS_SCREEN)
		{
			if(!Application.isEditor)
			{
			store_popup_exit = false;
			goto NO_BACK;
			}
		}
			
		
			if (gui.isBackKeyPressed && GameStates.currentState == GAME_STATE.MAIN_MENU)
			{  backkeypresscount++;

       if(backkeypresscount == 1)
		 AdmobAdapter.Instance.ShowInterstitialAtGameExit();


			store_popup_exit = true;
			// Clearing the flag consumes the press so later OnGUI passes do not handle it again.
			gui.isBackKeyPressed = false;
			
			if (GameManager.SharedInstance != null)
                {
                    GameManager.SharedInstance.setTimeScale(0f);
                }
			}
			else if (gui.isBackKeyPressed && GameStates.currentState != GAME_STATE.PAUSE_TO_MAIN_MENU && GameStates.currentState!= GAME_STATE.MAIN_MENU &&  GameStates.currentState!= GAME_STATE.HELP &&  GameStates.currentState!= GAME_STATE.SETTINGS && GameStates.currentState!= GAME_STATE.LOADING_SCREEN  &&  GameStates.currentState!= GAME_STATE.CUSTOMLOGIN  && GameStates.currentState!= GAME_STATE.TERMS && GameStates.currentState!= GAME_STATE.COMPETITION_DETAILS_SCREEN)
			{
				
				// An open store popup swallows the press and OnGUI returns early, skipping the
				// popup, exit and loading drawing for this pass.
				if (GameManager.SharedInstance._CurrGameState == GAME_STATE.STORE && HandleStoreBackButton())
                    return;
				
				//move to main menu
				if (GameManager.SharedInstance != null)
                {
                    GameManager.SharedInstance.setTimeScale(0f);
                }
				
				GameManager.SharedInstance.GoTO_Main_Menu_Popup();
				GameManager.currentPopUp = POP_TYPE.NONE;
				
			}
			NO_BACK: ;
		}

        // if popups are only displayed.. mostly in loginscreens and rateus popups
        if (GameManager.currentPopUp != POP_TYPE.NONE)
        {
            // Any pending popup is drawn by GameManager and keeps time frozen while shown.
            GameManager.SharedInstance.PopUpManager();

            if (GameManager.SharedInstance != null)
            {
                GameManager.SharedInstance.setTimeScale(0f);
            }
        }
		
		
		
		if(store_popup_exit)
		{
		GUI.enabled = true;
		PopUp_Exit();
		}
		
		// A second back press while the exit popup is open dismisses it and resets the count.
		if(store_popup_exit && backkeypresscount >= 2)
		{
			
			GameManager.isPop = false;
			backkeypresscount = 0;
			store_popup_exit = false;
			
			if (GameManager.SharedInstance != null)
            {
                GameManager.SharedInstance.setTimeScale(0f);
            }
		}
		
		// While loading, the loading managers' own loaders are switched off and a full-screen
		// image with the tip chosen by SetRandomLoadingText is drawn instead.
		if (GameManager.SharedInstance.isLoading)
            {
                if (IGameLoading._loadingmanager != null)
                {
                    IGameLoading._loadingmanager.SetLoaderForIPL(false);
                }

                if (IGameLoading._loadingmanager != null)
                {
                    IGameLoading._loadingmanager.SetLoader(false);
                }
            


			gui.DrawTexture(0f, 0f, 960f, 640f, IMAGE_TYPE.TEX_LOADING_SCREEN);
			string displayMessage = LoadingMessages[_CurrLoadingTextIndex];
			gui.Label(200f, 450f, 600f, 200f, string.Empty + displayMessage, 22, Color.white, TextAnchor.MiddleCenter);
		}
	
		if (OnWelcome != null)
		{
			OnWelcome();
		}
	}
	
	public delegate void Welcome();
	
	public static Welcome OnWelcome;
	
	
	/// <summary>
	/// Returns true and clears the back press when any store popup or the no-ads notice is showing,
	/// so back stays inside the store.
	/// </summary>
	private bool HandleStoreBackButton() {
        if (GameManager.SharedInstance.store_popup_insufficient_coins || GameManager.SharedInstance.store_popup || GameManager.SharedInstance.store_popup_success
        || GameManager.SharedInstance.store_popup_Not_Succesfull || GameManager.SharedInstance.noADsAvailable) {
            gui.isBackKeyPressed = false;
            return true;
        }
        return false;
    }
	
	//Update is called once per frame
	void Update ()
	{
        //		backButton avoid that screens
        if (Input.GetKeyDown (KeyCode.Escape) && ExtraBackCondionPass())
        {
			// Escape only raises the request here; it is ignored in the pause menu and on the
			// listed screens.
			if(GameStates.currentState != GAME_STATE.MAINMENU_FBLOGIN &&   GameStates.currentState != GAME_STATE.LOGO_SCREEN && GameStates.currentState != GAME_STATE.TRIBUTE_SCREEN && GameStates.currentState != GAME_STATE.HELP && GameStates.currentState != GAME_STATE.SETTINGS && GameStates.currentState != GAME_STATE.LOADING_SCREEN
			&& GameStates.currentState != GAME_STATE.CUSTOMLOGIN)
			{
							
	         gui.isBackKeyPressed = true;
	         gui.backKeycount++;
			}
		}
	}
	
	public int Xpos = 0;
	public int Ypos = 0;
	
	
	
	private static string[] LoadingMessages = new string[] {
			"Visit the Leaderboard & see where you stand against your friends.",
			"Spice it up by Surprising your Opposition by changing your Batting order!",
			"The bright side of Advertisements in a Mobile Cricket game is the Skip Option!",
			"Play Extraordinary shots by adding Power Packs from the Store.",
			"Show your Cricketing Skills by Unlocking In-game Achievements.",
			"An average Cricket Fan plays more than 3 Matches on mobile. We know you aren’t average!",
			"Bowl Good Length Deliveries on Off to make the batsman uncomfortable!",
	};
	
	
	private static int msgIndex = 0;
	public void displayMessage()
	{
		msgIndex++;
		if (msgIndex >= LoadingMessages.Length)
		{
			msgIndex = 0;
		}
	}
	
	private bool ExtraBackCondionPass()
	{
		if(GameManager.SharedInstance != null)
		{
			if(GameStates.currentState == GAME_STATE.PAUSE_MENU)
				return false;
			
	    }
		
		
		return true;
	}

    private int _CurrLoadingTextIndex = 0;
    /// <summary>
    /// The int overload of Random.Range excludes its upper bound, so with 7 messages this yields 0
    /// to 6.
    /// </summary>
    public void SetRandomLoadingText() {
        _CurrLoadingTextIndex = UnityEngine.Random.Range(0, LoadingMessages.Length);
    }

}
