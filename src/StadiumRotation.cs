/*
 * Loads one randomly chosen stadium scene additively behind the main menu and then spins the menu
 * camera. Awake starts the loading coroutine, which waits for a suitable game state. The
 * sceneLoaded callback, registered in OnEnable, makes the stadium the active scene, clears the
 * shared loading flag and turns rotation and the blur filter on. While the flag is set, OnGUI
 * covers the screen with a loading image, and Update toggles the oval object and the filter by
 * game state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class StadiumRotation : MonoBehaviour {


	public  static bool IS_STADIUM_ROATION_ON=true;

	public static bool IS_STADIUM_LOADING = false;
	public static bool IS_MAINMENU_LOADED = false;

	private bool mStartRotation = false;

	public List<string>_StadiumNameList = new List<string>();
	public float _Speed = 10.0f;
	public Camera mMainMenuCamera;
	public bool _ClockWise = false;


	public GameObject _BritOvalObject;

	private Quaternion _FinalRotaion;

	private CameraFilterPack_Blur_Tilt_Shift_V mCameraFlter;


	void Awake()
	{
		if(IS_STADIUM_ROATION_ON)
		{	
			if(!IS_STADIUM_LOADING)
			{
				StartCoroutine(LoadStadium());
			}
		}

		mCameraFlter = mMainMenuCamera.GetComponent<CameraFilterPack_Blur_Tilt_Shift_V>();
	}
		

	private IEnumerator LoadStadium()
	{
		// With more than one scene already loaded, the coroutine ends without setting the loading
		// flag or loading anything.
		if(SceneManager.sceneCount>1)
			yield break;
		
		IS_STADIUM_LOADING = true;

		// Waits frame by frame until the game state is MAIN_MENU or one of the two sub-challenge
		// states, as decided by IsStopLoadScence.
		while (IsStopLoadScence()) {
			yield return null;
		}


		AsyncOperation async=null;

		// The int overload of Random.Range excludes its upper bound, so any list index can be
		// picked. An empty list fails at this index.
		string sceneName = _StadiumNameList[Random.Range(0,_StadiumNameList.Count)];

		async = SceneManager.LoadSceneAsync (sceneName, LoadSceneMode.Additive);
		Debug.LogError("Scene Loaded "+sceneName);


		while (!async.isDone) {
			yield return null;
		}



	}



	void Update() {

		if(!IS_STADIUM_ROATION_ON)
			return;
		
		// Change Start Rotation Mode 
		if(GameManager.SharedInstance._CurrGameState !=  GAME_STATE.GAME_DECISION)
		{
			_BritOvalObject.SetActive(false);


			if(IS_MAINMENU_LOADED)
			{
				mCameraFlter.enabled = true;
			}
		}
		else
		{	
			_BritOvalObject.SetActive(true);
			
			mCameraFlter.enabled = false;
		}
		

		if(mStartRotation)
		{
			Rotatecamera();
		}

	}

	void Rotatecamera()
	{
		float direction = _ClockWise ? 1 : -1;
		// Turns the camera about its own up axis at _Speed degrees per second; _ClockWise picks
		// positive angles, otherwise negative.
		mMainMenuCamera.transform.Rotate(Vector3.up, _Speed*Time.deltaTime*(direction));
	}

	private bool IsStopLoadScence()
	{
		if(
			GameManager.SharedInstance._CurrGameState == GAME_STATE.SUB_CHALLANGES_ONE ||
			GameManager.SharedInstance._CurrGameState == GAME_STATE.SUB_CHALLANGES_TWO)
		{
			return false;
		}
		else if(GameManager.SharedInstance._CurrGameState != GAME_STATE.MAIN_MENU)
		{
			return true;
		}
		else {
			return false;
		}
	}

	void OnGUI()
	{
		if(IS_STADIUM_LOADING)
		{
			if(GameManager.SharedInstance._CurrGameState !=  GAME_STATE.GAME_DECISION && 
				GameManager.SharedInstance._CurrGameState !=  GAME_STATE.SUB_CHALLANGES_ONE && 
				GameManager.SharedInstance._CurrGameState != GAME_STATE.SUB_CHALLANGES_TWO &&
				GameManager.SharedInstance._CurrGameState != GAME_STATE.QUICK_CHALLANGES)
			{

				gui.setGUIScale();

				GUI.depth = 100;
				gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_LOADING_SCREEN);

			
			}
		}
		
	}


	void OnEnable() {
		SceneManager.sceneLoaded += SceneManager_sceneLoaded;
	}


	void OnDisable() {
		SceneManager.sceneLoaded -= SceneManager_sceneLoaded;
		// Clearing the static flag here lets a later Awake start a load again.
		IS_STADIUM_LOADING = false;

	}


	private void SceneManager_sceneLoaded (Scene scene, LoadSceneMode mode)
	{

		// Only scenes named in the list count, so other additive loads never start the rotation or
		// clear the flag.
		if(_StadiumNameList.Contains(scene.name))
		{
			SceneManager.SetActiveScene(scene);

			IS_STADIUM_LOADING = false;

			mStartRotation = true;
			mCameraFlter.enabled = true;

		}

	}



}
