/*
 * Caches its parent transform and ignores trigger entries while fielding is inactive.
 */
using UnityEngine;

public class NearPointScript : MonoBehaviour {
	public Transform Parent; 

	void Awake () 
	{
		Parent=transform.parent;	
	}

	public void OnTriggerEnter(Collider other)
	{
		if(!Fielder.fieldingActivated)
			return;
	}
}
