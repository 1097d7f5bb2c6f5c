using UnityEngine;

/// <summary>
/// The quick challenge leagues: lays out obj side by side along x and slides them so the league at
/// SwipeControl2's current value sits at minXPos. QuickChallenges reads the choice from
/// currentSelectedOption.
/// </summary>
public class SwipeScrollableObjects1 : MonoBehaviour
{
	public Transform[] obj = new Transform[0];
	
	public float minXPos;
	public float maxXPos=115f;

	private float xDist;
	private float swipeSmoothFactor =1f;

	public static int currentSelectedOption;
	
	void Start () 
	{
		xDist = maxXPos - minXPos;

		SwipeControl2 swipeCtrl = SwipeControl2.SharedInstance;
		swipeCtrl.maxValue = obj.Length-1;
		// Needs at least two entries in obj, as in SwipeScrollableObjects2.
		swipeCtrl.partWidth = Screen.width / swipeCtrl.maxValue;
		swipeSmoothFactor = 1.0f / swipeCtrl.maxValue;
	}
	
	void OnGUI ()
	{
		currentSelectedOption = SwipeControl2.SharedInstance.currentValue;
		
		for(int i =0; i< obj.Length;i++){
			obj[i].position = new Vector3(minXPos + (i*(xDist*swipeSmoothFactor)) - (SwipeControl2.SharedInstance.smoothValue*swipeSmoothFactor*xDist), obj[i].position.y, obj[i].position.z);
		}
	}
}
