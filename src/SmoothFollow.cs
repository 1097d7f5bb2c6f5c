/*
 * Each late update, places the camera at a fixed offset from the target, at an absolute height,
 * and aims it at the target.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10;
	public float height = 5;
	public float heightDamping = 2;
	public float rotationDamping = 3;
	public Vector3 angle;



	void LateUpdate() 
	{
		if (!target) return;
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler(angle);
		transform.position = target.position;
		// The offset is target.forward, rotated by the fixed angle and scaled by distance. With
		// angle zero, the target at the origin facing +z, distance 10 and height 5, the camera
		// lands at (0, 5, -10).
		transform.position -= currentRotation * target.forward * distance;

		transform.position = new Vector3 (transform.position.x,height,transform.position.z);
		transform.LookAt (target);
	}
}
