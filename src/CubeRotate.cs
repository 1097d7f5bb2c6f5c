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
			// Counts per frame, not per second: 0.01 a frame takes 300 frames, about 5 seconds at
			// 60 fps.
			i = i + 0.01f;
			restseconds = Starttime - i ;
			roundedrestseconds = Mathf.CeilToInt(restseconds);
			text = string.Format("{0}", roundedrestseconds);
			if(roundedrestseconds == 0){
				Destroy(val);
			}
		}
	}
}
