using UnityEngine;

/// <summary>
/// The swipe behind the quick challenge leagues (SwipeScrollableObjects1), as SwipeControl3 but
/// one for the scene: it sits on the always-active "QuickChallenges" object, so the menu can
/// reset it while the leagues are hidden.
/// </summary>
public class SwipeControl2 : MonoBehaviour
{
	public static SwipeControl2 SharedInstance;

	public int maxValue;
	public int currentValue;
	public float partWidth;
	public float smoothValue;

	private bool isDragging = false;
	private float touchStartX;
	private int touchStartValue;

	void Awake()
	{
		SharedInstance = this;
	}

	/// <summary>
	/// Drops a drag in progress and stops the slide where the value is.
	/// </summary>
	public void ResetValues()
	{
		isDragging = false;
		smoothValue = currentValue;
	}

	void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
				isDragging = true;
				touchStartX = touch.position.x;
				touchStartValue = currentValue;
			}
			else if (isDragging && (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended))
			{
				currentValue = (int)Mathf.Clamp(touchStartValue + Mathf.RoundToInt((touchStartX - touch.position.x) / partWidth), 0, maxValue);
				isDragging = touch.phase == TouchPhase.Moved;
			}
		}
		smoothValue = Mathf.Lerp(smoothValue, currentValue, 0.25f);
		if (Mathf.Abs(smoothValue - currentValue) < 0.01f)
			smoothValue = currentValue;
	}
}
