using UnityEngine;

/// <summary>
/// The three-way choosers of the play mode (BatBowlSelection) and the store (InAppSelection): lays
/// out obj side by side along x and slides them so the item at swipeCtrl's current value sits at
/// minXPos. The menus read the choice from currentSelectedOption.
/// </summary>
public class SwipeScrollableObjects : MonoBehaviour
{

	public SwipeControl3 swipeCtrl;
	public Transform[] obj = new Transform[0];
	
	public float minXPos;
	public float maxXPos=115f;

	private float xDist;
	private float swipeSmoothFactor =1f;

	public static int currentSelectedOption;
	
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
		// Needs at least two entries in obj, as in SwipeScrollableObjects2.
		swipeCtrl.partWidth = Screen.width / swipeCtrl.maxValue;
		swipeCtrl.Setup();
		swipeSmoothFactor = 1.0f / swipeCtrl.maxValue;
	}
	
	void OnGUI ()
	{
		currentSelectedOption = swipeCtrl.currentValue;
		
		for(int i =0; i< obj.Length;i++){
			obj[i].position = new Vector3(minXPos + (i*(xDist*swipeSmoothFactor)) - (swipeCtrl.smoothValue*swipeSmoothFactor*xDist), obj[i].position.y, obj[i].position.z);
		}
	}
}
