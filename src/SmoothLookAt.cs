/*
 * Turns this object toward a target each late update, either instantly or eased by Slerp.
 */
using UnityEngine;

public class SmoothLookAt : MonoBehaviour 
{
	public Transform target;
	public float damping = 6f;
	public bool smooth = true;
	void LateUpdate () 
	{
		if(target)
		{
			if(smooth)
			{
				var rotation = Quaternion.LookRotation (target.position - transform.position);
				// Each frame covers deltaTime × damping of the remaining turn, so at 60 fps with
				// damping 6 it covers about a tenth.
				transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
			{
				transform.LookAt (target);
			}
		}
	}

	void Start() 
	{
		if(GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;

		}
	}
}
