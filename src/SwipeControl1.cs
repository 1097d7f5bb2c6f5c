using UnityEngine;

/// <summary>
/// Turns the help pages: a swipe to the left shows the next page, to the right the previous one,
/// from 0 to maxValue. It sits on the ImageDisplay clone, which adds it.
/// </summary>
public class SwipeControl1 : MonoBehaviour
{
	public static SwipeControl1 SharedInstance;

	public int maxValue;
	public int currentValue;

	private float touchStartX;

	void Awake()
	{
		SharedInstance = this;
	}

	void Update()
	{
		if (Input.touchCount == 0)
			return;
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
		{
			touchStartX = touch.position.x;
		}
		else if (touch.phase == TouchPhase.Ended)
		{
			float drag = touchStartX - touch.position.x;
			// Shorter drags are taps, left to the buttons.
			if (Mathf.Abs(drag) > Screen.width / 20f)
				currentValue = (int)Mathf.Clamp(currentValue + Mathf.Sign(drag), 0, maxValue);
		}
	}
}
