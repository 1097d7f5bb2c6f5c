/*
 * Flies a particle object across the screen from a swipe's start point to its end point, in front
 * of TrailCamera. setSwipeTrailEffect spawns the object and turns both screen points into world
 * positions. Update then eases it toward the end each frame, shrinks its particle growth and
 * destroys it once it is close.
 */
using UnityEngine;


public class SwipeTrail : MonoBehaviour
{
	public bool showTrailEffect;
	public Vector3 endPos;
	public Camera TrailCamera;
	public Transform swipeParticle;
	public Transform swipeMovingObject;
	
	private static SwipeTrail _instance = null;//new static reference
	
	/// <summary>
	/// Looks the component up with FindObjectOfType on first access and caches it. It returns null
	/// if the scene has none.
	/// </summary>
	public static SwipeTrail SharedInstance//this is the static accessor
	{
		get
		{
			if (_instance == null)
			{_instance = FindObjectOfType(typeof(SwipeTrail)) as SwipeTrail;}
			return _instance;
		}

	}

	void Update () 
	{
		// Nothing moves until showTrailEffect is set and a trail object exists.
		if(showTrailEffect == false || swipeMovingObject == null)
		{
			return;
		}
		else
		{
			// Each frame covers a deltaTime*5 fraction of the remaining distance, so the object
			// slows as it nears endPos.
			swipeMovingObject.position = 
				Vector3.Lerp(swipeMovingObject.position,endPos,Time.deltaTime*5);

			swipeMovingObject.transform.GetComponent<ParticleAnimator>().sizeGrow =Mathf.Lerp( 
				swipeMovingObject.transform.GetComponent<ParticleEmitter>().maxSize,
				0 ,Time.deltaTime*2);

			// Within 1.2 world units the effect stops and the object is destroyed after 0.3 s.
			// Once it is destroyed, Unity's null check passes, so the next setSwipeTrailEffect
			// call spawns a fresh object.
			if(Vector3.Distance(swipeMovingObject.position,endPos) <=1.2f)
			{
				showTrailEffect = false;
				Destroy(swipeMovingObject.gameObject,0.3f);
			}
		}
	}
	/// <summary>
	/// A new object is spawned only when none exists. Otherwise the call changes showTrailEffect
	/// and keeps the current start and end points.
	/// </summary>
	public void setSwipeTrailEffect(Vector2 StartPos,Vector2 EndPos,bool showFlag)
	{
		if(Application.isEditor	&& swipeMovingObject == null) //for testing pupose in the editor
		{
			swipeMovingObject = Instantiate(swipeParticle) as Transform;
			// The spawned prefab's depth from the camera is reused, so the start and end points
			// lie on the same depth plane as the prefab.
			Vector3 nearClipPoint = TrailCamera.WorldToScreenPoint(swipeMovingObject.position);
			swipeMovingObject.position = TrailCamera.ScreenToWorldPoint(new Vector3(StartPos.x,StartPos.y,nearClipPoint.z));
			endPos = TrailCamera.ScreenToWorldPoint(new Vector3(EndPos.x,EndPos.y,nearClipPoint.z));
		}
		else if(swipeMovingObject == null)
		{
			swipeMovingObject = Instantiate(swipeParticle) as Transform;
			Vector3 nearClipPoint = TrailCamera.WorldToScreenPoint(swipeMovingObject.position);
			swipeMovingObject.position = TrailCamera.ScreenToWorldPoint(new Vector3(StartPos.x,StartPos.y,nearClipPoint.z));
			endPos = TrailCamera.ScreenToWorldPoint(new Vector3(EndPos.x,EndPos.y,nearClipPoint.z));
		}
		showTrailEffect =  showFlag;
	}
}
