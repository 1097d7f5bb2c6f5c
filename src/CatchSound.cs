using UnityEngine;

/// <summary>
/// Removes a one-shot sound object once its clip has finished playing.
/// </summary>
public class CatchSound : MonoBehaviour {

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

		if(!GetComponent<AudioSource>().isPlaying){
			Destroy(gameObject);
		}
	}
}
