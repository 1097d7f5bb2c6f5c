using UnityEngine;

/// <summary>
/// A countdown that shows 3, 2, 1 on the "Value" text and then destroys it.
/// </summary>
public class CubeRotate : MonoBehaviour {

	public float restseconds;
	public int roundedrestseconds = 3;
	public int Starttime = 3;
	public float i;
	public GameObject val;
	public string text;

	void Start () {
		val = GameObject.Find("Value");
	}
 
	void Update () {

		if(roundedrestseconds > 0)
		{
			// Shows the text from the previous frame, so the text is one step behind the count.
			val.GetComponent<TextMesh>().text = text;
			// Counts per second using the frame time, so the countdown takes three seconds at
			// any frame rate.
			i = i + Time.deltaTime;
			restseconds = Starttime - i ;
			roundedrestseconds = Mathf.CeilToInt(restseconds);
			text = string.Format("{0}", roundedrestseconds);
			if(roundedrestseconds == 0){
				Destroy(val);
			}
		}
	}
}
