/*
 * Holds inspector fields only; its Start and Update bodies are empty.
 */
using UnityEngine;


public class Test : MonoBehaviour {

	public Transform Ball ;
	Vector3 relativePosition;
	public Transform TempObject;
	public Transform Swipe ;
	public float time;

	void  Start ()
	{
		
	}

	void Update () 
	{
	}
}
