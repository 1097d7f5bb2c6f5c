/*
 * Hides the renderer at start and shows it only while the default animation clip's normalized time
 * is between 0.336 and 0.769.
 */
using UnityEngine;

public class Toss_Coin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.transform.GetComponent<Renderer>().enabled = false;
		}
	void Update () {
		if (GetComponent<Animation>()[GetComponent<Animation>().clip.name].normalizedTime > 0.336f)
		{
			gameObject.transform.GetComponent<Renderer>().enabled = true;
		}
		// This test is checked second, so past 0.769 it overrides the first and the renderer stays
		// off.
		if (GetComponent<Animation>()[GetComponent<Animation>().clip.name].normalizedTime > 0.769f)
		{
			gameObject.transform.GetComponent<Renderer>().enabled = false;
		}
		
	}
	
}
