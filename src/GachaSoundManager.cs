/*
 * Mutes the attached AudioSource when the soundON preference equals 1 and plays it on enable;
 * disabling always mutes it.
 */
using UnityEngine;

public class GachaSoundManager : MonoBehaviour {
	
	void OnEnable () {
	
		
		GachaSoundControl ();
	
		GetComponent<AudioSource>().Play();
		
	}
	
	void OnDisable () {
	
 GetComponent<AudioSource>().mute=true;
	}
	
	public void GachaSoundControl ()
	{
	   GetComponent<AudioSource>().mute =(PlayerPrefs.GetInt ("soundON")==1)? true : false;
	}
}
