using System;
using UnityEngine;

public class ApplicationManager : MonoBehaviour {
	public static string VendorId = "NULL";
	
	public ApplicationManager()
	{ }
	

	public void applicationDidBecomeActive()
	{
		Debug.Log("UNITY :: applicationDidBecomeActive");
		
	}

	public void applicationWillResignActive()
	{
		
	}

	public void applicationDidReceiveMemoryWarning()
	{
		// Free everything of possible
		Images.ReleaseAllImages();
	}

	public void applicationWillTerminate()
	{
		
	}

	public void applicationWillEnterForeground()
	{		
		// Set orientation
		Screen.orientation = ScreenOrientation.AutoRotation;
		// Enable auto rotation to all supported orientations
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToLandscapeLeft = true;
		
			MySound.SharedInstance.ResumeSound();
		
	// Only a match in play is moved to the pause menu. It is skipped on the toss screens, while
	// the batting tutorial shows, and while an ImageDisplay(Clone) object exists.
	if (GameManager.SharedInstance != null && GameStates.currentState == GAME_STATE.INGAME && InGamecontroller.SharedInstance != null
			&& InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_RESULT && !GameManager.SharedInstance._IsBattingTutorialShown 
			&& GameObject.Find("ImageDisplay(Clone)") == null) {
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
		}
	}

	public void applicationDidEnterBackground()
	{
Screen.orientation = ScreenOrientation.AutoRotation;
		// Enable auto rotation to all supported orientations
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToLandscapeLeft = true;
		
		MySound.SharedInstance.PauseSound();
		
		
		// Same checks as the foreground path, except that the batting tutorial flag is not tested
		// here.
		if (GameManager.SharedInstance != null && GameStates.currentState == GAME_STATE.INGAME && InGamecontroller.SharedInstance != null
			&& InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_RESULT 
			&& GameObject.Find("ImageDisplay(Clone)") == null) {
			GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
		}
	}
	// This is called when the app is pausing itself and is already in background
	void OnApplicationPause(bool pauseStatus) {
		// Check the pauseStatus to see if we are in the foreground or background
		if(pauseStatus) {
			// Only the move to background is handled here; the return is handled through
			// OnApplicationFocus.
			applicationDidEnterBackground();
		}
	}
	
	void  OnApplicationFocus (bool pauseStatus) {
		if(pauseStatus) {
			// Regaining focus resumes sound and may open the pause menu.
			applicationWillEnterForeground ();
		} 
	}
	void OnApplicationQuit() {
		// Writes the prefs to disk before the process exits.
		PlayerPrefs.Save();
	
	}
	
	public void setVendorId(string vendorId = "NULL") {
		VendorId = vendorId;
		// Trims whitespace and removes hyphens, so " ab-cd " becomes "abcd".
		VendorId = VendorId.Trim().Replace("-", string.Empty);
	}
}
