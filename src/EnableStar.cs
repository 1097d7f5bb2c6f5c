/*
 * Hides the three titleStar children under Lock on the objects named 1 to 15.
 */
using UnityEngine;

public class EnableStar : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		for (int i=1; i<16; i++) {
			for (int j = 1; j <= 3; j++) {
				GameObject.Find (i + "").transform.Find ("Lock").transform.Find ("titleStar" + j).gameObject.SetActive (false);
			}
		}
	}
}
