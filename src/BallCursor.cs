using UnityEngine;

/// <summary>
/// The bowling cursor, on the object tagged "Ball_Cursor" (the pitch marker is its child). While
/// the player bowls and the game is in SET_BALL_CURSOR, BallIndicatorScript calls BallCursorUpdate
/// every frame: a finger held and moved on the screen drags the cursor over the ground by the
/// distance it covers there. The cursor is kept on the area of the BallLengthTypes markers, with
/// the widest scatter initCursorPos gives (3 across, 2 along). TapControl's single tap then fixes
/// the length.
/// </summary>
public class BallCursor : MonoBehaviour
{
	private static BallCursor _instance = null;

	public static BallCursor SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BallCursor)) as BallCursor;
			}
			return _instance;
		}
	}

	void OnDestroy()
	{
		_instance = null;
	}

	public void BallCursorUpdate()
	{
		if (Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Moved)
		{
			return;
		}
		Touch touch = Input.GetTouch(0);
		Vector3 move = groundPoint(touch.position) - groundPoint(touch.position - touch.deltaPosition);

		float minX = Mathf.Infinity, maxX = -Mathf.Infinity, minZ = Mathf.Infinity, maxZ = -Mathf.Infinity;
		foreach (Transform marker in BallIndicatorScript.SharedInstance.BallLengthTypes)
		{
			if (marker != null)
			{
				if (marker.position.x < minX) minX = marker.position.x;
				if (marker.position.x > maxX) maxX = marker.position.x;
				if (marker.position.z < minZ) minZ = marker.position.z;
				if (marker.position.z > maxZ) maxZ = marker.position.z;
			}
		}
		transform.position = new Vector3(Mathf.Clamp(transform.position.x + move.x, minX - 3, maxX + 3), transform.position.y, Mathf.Clamp(transform.position.z + move.z, minZ - 2, maxZ + 2));
	}

	/// <summary>
	/// Where the line of sight through a screen point meets the cursor's height, between 1 and
	/// 1000 units in front of the main camera.
	/// </summary>
	Vector3 groundPoint(Vector2 screenPoint)
	{
		Vector3 near = Camera.main.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 1));
		Vector3 far = Camera.main.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 1000));
		return Vector3.Lerp(near, far, (near.y - transform.position.y) / (near.y - far.y));
	}
}
