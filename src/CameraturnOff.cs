using UnityEngine;

/// <summary>
/// Turns off its camera when its animation ends, so a played fly-over never stays the active view.
/// </summary>
public class CameraturnOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!GetComponent<Animation>().isPlaying){
			transform.GetComponent<Camera>().enabled = false;
		}
	}
}
