using UnityEngine;

/// <summary>
/// Turns a sideways drag inside the mouse rect into a value from 0 to maxValue: dragging left by
/// partWidth pixels adds one, dragging right takes one. smoothValue follows currentValue a little
/// each frame, for laying the choices out while they slide.
/// </summary>
public class SwipeControl3 : MonoBehaviour
{
	// Start leaves Setup to the owner, who calls it once the values are set.
	public bool skipAutoSetup = false;
	// A tap without a drag on the left or right fifth of the mouse rect steps one value.
	public bool clickEdgeToSwitch = true;
	public int maxValue;
	public int currentValue;
	public int startValue;
	public float partWidth;
	public float smoothValue;

	private Rect mouseRect;
	private bool isDragging = false;
	private float touchStartX;
	private int touchStartValue;

	// In screen pixels, as Touch.position.
	public void SetMouseRect(Rect rect)
	{
		mouseRect = rect;
	}

	public void Setup()
	{
		currentValue = startValue;
		smoothValue = startValue;
	}

	void Start()
	{
		if (!skipAutoSetup)
			Setup();
	}

	void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began && mouseRect.Contains(touch.position))
			{
				isDragging = true;
				touchStartX = touch.position.x;
				touchStartValue = currentValue;
			}
			else if (isDragging && (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended))
			{
				float drag = touchStartX - touch.position.x;
				currentValue = (int)Mathf.Clamp(touchStartValue + Mathf.RoundToInt(drag / partWidth), 0, maxValue);
				if (touch.phase == TouchPhase.Ended)
				{
					isDragging = false;
					// Taps move no more than 10 pixels.
					if (clickEdgeToSwitch && Mathf.Abs(drag) < 10f)
					{
						float edge = mouseRect.width / 5f;
						if (touch.position.x < mouseRect.x + edge)
							currentValue = (int)Mathf.Clamp(currentValue - 1, 0, maxValue);
						else if (touch.position.x > mouseRect.x + mouseRect.width - edge)
							currentValue = (int)Mathf.Clamp(currentValue + 1, 0, maxValue);
					}
				}
			}
		}
		smoothValue = Mathf.Lerp(smoothValue, currentValue, 0.25f);
		if (Mathf.Abs(smoothValue - currentValue) < 0.01f)
			smoothValue = currentValue;
	}
}
