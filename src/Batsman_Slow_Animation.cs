/*
 * Plays the batsman's slow-motion clip once when this object is enabled, stepping it by hand
 * against real time instead of game time. While the object is active it pins the ball to the
 * batsman's `pos` transform each frame. When the clip ends it hides itself and sets
 * `Time.timeScale` back to 1.
 */
using UnityEngine;
using System.Collections;
using System;

public class Batsman_Slow_Animation : MonoBehaviour
{
	public Animation animation1;
	public AnimationClip animation_Clip;
	/// <summary>
	/// Only the first instance to wake is stored here, and it starts out deactivated.
	/// </summary>
	public static GameObject batsManSlow = null;

	public static bool is_BatsmanSlow_Animation_Playing;
	static int i;

	void Awake()
	{
		animation1 = GetComponent<Animation> ();
		if (batsManSlow == null) {
			batsManSlow = gameObject;
			batsManSlow.SetActive(false);
		}
	}

	void OnEnable()
	{
		// If the ball was already hit during the slow phase, enabling does nothing and the flag
		// stays as it was.
		if (!BallScript.isHittedOnSlow) {
			is_BatsmanSlow_Animation_Playing = true;
			StartCoroutine (Play ("Batsman_SlowMotion", false, OnComplete));
		}
	}

	void Update()
	{
		BallScript.SharedInstance.transform.position = BatsmanScript.SharedInstance.pos.position;
	}

	void OnComplete()
	{
		is_BatsmanSlow_Animation_Playing = false;
		gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	/// <summary>
	/// With `useTimeScale` false, the clip is driven by `Time.realtimeSinceStartup` deltas, so it
	/// keeps advancing while `Time.timeScale` is low or zero.
	/// </summary>
	IEnumerator Play( string clipName, bool useTimeScale, Action onComplete = null )
	{
		if(!useTimeScale)
		{
			var _currState = GetComponent<Animation>()[ clipName ];
			var isPlaying = true;
			var _progressTime = 0.0f;
			var _timeAtLastFrame = 0.0f;
			var _timeAtCurrentFrame = 0.0f;
			var deltaTime = 0.0f;
			GetComponent<Animation>().Play( clipName );
			_timeAtLastFrame =  Time.realtimeSinceStartup;
			// A multiplier of 1.99 plays the clip at about twice real speed; a 1 s clip ends after
			// roughly 0.5 s.
			var dl = 2.0f;
			dl -= 0.01f;

			while( isPlaying )
			{
				_timeAtCurrentFrame =  Time.realtimeSinceStartup;
				deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
				_timeAtLastFrame = _timeAtCurrentFrame;

				_progressTime += deltaTime * dl;
				
				// `Sample` applies the pose at this normalized time at once, without waiting for
				// the animation system's own update.
				_currState.normalizedTime = _progressTime / _currState.length;
				GetComponent<Animation>().Sample();
				
				if( _progressTime >= _currState.length )
				{
					if(_currState.wrapMode != WrapMode.Loop)
					{
						isPlaying = false;
					}
					else
					{
						_progressTime = 0.0f;
					}

				}
				
				yield return new WaitForEndOfFrame();
			}
			// Waits one more frame before the callback runs.
			yield return null;
			
			if( onComplete != null )
			{
				onComplete();
			}
		}
		else
		{
			GetComponent<Animation>().Play( clipName );
		}
	}
}
