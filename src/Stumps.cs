/*
 * Plays a stump animation chosen by enum value, cross-fading to the clip at that index of
 * animationClips, and records the hit in isStumpHit. SharedInstance finds the scene's instance on
 * first use.
 */
using UnityEngine;


public class Stumps : MonoBehaviour {

	private static  Stumps _instance = null;

	public AnimationClip[] animationClips;

	public static Stumps SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(Stumps)) as Stumps;
			}
			return _instance;
		}
	}

	public bool isStumpHit;

	public void play(STUMPS_ANIMATION anim)
	{	
		GetComponent<Animation>().clip = animationClips[(int)anim];
		GetComponent<Animation>().CrossFade(GetComponent<Animation>().clip.name);
		isStumpHit = true;
	}

}
