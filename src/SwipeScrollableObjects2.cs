/*
 * Lays the obj transforms out in a row along x and scrolls them with a SwipeControl3 that has one
 * value step per object. Each GUI pass places them from the swipe's smoothed value and publishes
 * the selected index in a static field.
 */
using UnityEngine;

public class SwipeScrollableObjects2 : MonoBehaviour
{

	public SwipeControl3 swipeCtrl;
	public Transform[] obj = new Transform[0];
	
	public float minXPos;
	public float maxXPos=115f;

	private float xDist;
	private float swipeSmoothFactor =1f;

	public static int currentSelectedOption;
	
	void Awake()
	{
	}
	
	void Start () 
	{
		
		xDist = maxXPos - minXPos;

		if(!swipeCtrl)
		{
			swipeCtrl = gameObject.AddComponent<SwipeControl3>();
		}
		swipeCtrl.skipAutoSetup = true;
		swipeCtrl.clickEdgeToSwitch = false;
		
		swipeCtrl.SetMouseRect(new Rect(0, 0, Screen.width, Screen.height));
		swipeCtrl.maxValue = obj.Length-1;
		swipeCtrl.currentValue = swipeCtrl.maxValue;
		swipeCtrl.startValue = Mathf.RoundToInt(swipeCtrl.maxValue*0.5f);
		
		swipeCtrl.partWidth = Screen.width / swipeCtrl.maxValue;	
		swipeCtrl.Setup();
		
		// Each object's spacing is xDist times this factor. For example, 5 objects give maxValue 4
		// and a factor of 0.25, so with minXPos 0 and maxXPos 115 the spacing is 28.75.
		swipeSmoothFactor = 1.0f / swipeCtrl.maxValue;
		swipeCtrl.currentValue = 0;
	}
	
	void OnGUI ()
	{
		currentSelectedOption = swipeCtrl.currentValue;
		
		{

			for(int i =0; i< obj.Length;i++){
				// Object i sits at minXPos + i*spacing, shifted left by smoothValue*spacing, so
				// the selected object lands on minXPos. Its z is -313, and other objects sit up to
				// 1 unit further back.
				obj[i].transform.position =new Vector3 ( minXPos	+ (i*(xDist*swipeSmoothFactor)) -(swipeCtrl.smoothValue*swipeSmoothFactor*xDist), obj[i].transform.position.y, 	-313 + -Mathf.Clamp ( Mathf.Abs(i-swipeCtrl.smoothValue ) , 0, 1));
			}			
		}
	}
}
