using UnityEngine;

/// <summary>
/// Moves ballToThrow every frame along a straight line to target raised by a sine arc, reaching
/// target after 1/speed seconds.
/// </summary>
public class ThrowBall : MonoBehaviour {

	public float speed = 1.0f;
	public float trajectoryHeight = 10.0f;
	public Transform target;
	public GameObject ballToThrow;
	public Transform player;
	Vector3 startPos = Vector3.zero;
	bool ballCounter;
	GameObject ball;
	private float lerpPos = 0;

	void Update () {
		throwBall ();
	}
	
	void throwBall () {
		LobTrajectory (ballToThrow.transform, target);
	}

	void ballThrow () {
		
		if (!ballCounter) {
			
			ball = ballToThrow;
			
			// ball must be set before ElevationAngle and BallisticVel run, as both measure from
			// it.
			float theta = ElevationAngle (player);
			// regulate the throw distance by trying different magnitudes here:
			float thetaMagic = theta + 15.0f;
			thetaMagic = Mathf.Clamp (thetaMagic, 10.0f, 85.0f);
			
			ball.GetComponent<Rigidbody> ().velocity = BallisticVel (player, thetaMagic);
			ballCounter = true;
		}
	}

	Vector3 BallisticVel(Transform target, float angle){

		Vector3 dir = target.position - ball.transform.position;  // get target direction
		float h = dir.y;  // get height difference
		dir.y = 0;  // retain only the horizontal direction
		float dist = dir.magnitude;  // get horizontal distance
		float a = angle * Mathf.Deg2Rad;  // convert angle to radians
		dir.y = dist * Mathf.Tan(a);  // set dir to the elevation angle
		// Near 0 or 90 degrees Tan or Sin(2a) tends to zero, which is why the angle is clamped to
		// 10 to 85.
		dist += h / Mathf.Tan(a);  // correct for small height differences
		
		// calculate the velocity magnitude
		float vel = Mathf.Sqrt(dist * Physics.gravity.magnitude / Mathf.Sin(2 * a));
		
		return vel * dir.normalized;
	
	}

	float ElevationAngle (Transform target){		
		
		Vector3 dir = target.position - ball.transform.position;  // get target direction
		Vector3 p = new Vector3(dir.x,0,dir.y);
		float phi = Vector3.Angle(dir,p);
		
		if(dir.y < 0)
			phi = -phi;
		
		return phi;
	}
	
	public void LobTrajectory(Transform objectTrans,Transform target)
	{
		Quaternion rotation = Quaternion.LookRotation (objectTrans.position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * 4f);
		
		// A start exactly at the world origin is not remembered and is read again each frame.
		if(startPos == Vector3.zero)
		{
			startPos = objectTrans.position;
		}
		// lerpPos is never reset, so once at 1 the ball stays on target.
		lerpPos = Mathf.Clamp (lerpPos + Time.deltaTime * speed , 0.0f,1.0f);
		
		objectTrans.position = Vector3.Lerp (startPos,target.position,lerpPos);
		// Sin is zero at both ends and peaks at lerpPos 0.5, so the ball leaves and lands on the
		// straight line and rises trajectoryHeight at mid flight.
		objectTrans.position = new Vector3 (objectTrans.position.x,
		                                    objectTrans.position.y + trajectoryHeight * Mathf.Sin (lerpPos * Mathf.PI),
		                                    objectTrans.position.z);	
	}
}
