/*
 * Shows an ad through the current Android activity each time the count of completed overs reaches
 * a new nonzero multiple of three. Start fetches the activity once, and Update polls
 * InGamecontroller every frame.
 */
using UnityEngine;


public class BuzzcityPlugin : MonoBehaviour {

	AndroidJavaClass jc ;
	AndroidJavaObject jo;
	bool callonce=false;
	public int previousAdsoverno=0;
	
	private static BuzzcityPlugin _instance = null;
	
	public static BuzzcityPlugin SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BuzzcityPlugin)) as BuzzcityPlugin;
			}
			return _instance;
		}
	}

	void Start()
	{
		 jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		 jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		previousAdsoverno=0;
		  
		
	}
	
	void Update () {

		if (InGamecontroller.SharedInstance) {
			// previousAdsoverno stops repeats. At 3 overs the ad shows once, and the stored 3
			// blocks later frames until the count reaches 6.
			if(InGamecontroller.SharedInstance.NoOfOversDone%3 ==0 && InGamecontroller.SharedInstance.NoOfOversDone != 0 && previousAdsoverno< InGamecontroller.SharedInstance.NoOfOversDone ){
						previousAdsoverno=InGamecontroller.SharedInstance.NoOfOversDone;
						showBuzzcityAds();
					}
		}
	}
	public void showBuzzcityAds()
	{
		jo.Call ("CallAds");
	}
}
