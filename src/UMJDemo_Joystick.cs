using UnityEngine;

/// <summary>
/// The on-screen shot joystick of joystick mode (BatsmanScript.Shotjoystick). A finger that lands
/// on the knob's resting place drags the knob. Its offset from the centre, at most half the knob's
/// width, gives JSK_Direction (unit length, x to the right and y up the screen) and JSK_TouchForce
/// (0 to 1), which SwipeControl.getJoyStickShot reads when the stroke button is pressed. The knob
/// stays where the finger left it, so the stroke button can be pressed after the drag, until
/// ResetJoystickPosition puts it back for the next ball.
/// Touches are in screen pixels with the origin bottom-left, and so is the knob's pixelInset (the
/// transform stays at the origin).
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class UMJDemo_Joystick : MonoBehaviour
{
	public Vector2 JSK_Direction;
	public float JSK_TouchForce;

	GUITexture knob;
	// The knob's resting place, which is also where a finger must land to take it.
	Rect defaultRect;
	// -1 while no finger holds the knob.
	int lastFingerId = -1;

	void Awake()
	{
		knob = GetComponent<GUITexture>();
		defaultRect = knob.pixelInset;
	}

	/// <summary>
	/// Shown and read only while the player bats in joystick mode; BatsmanScript switches it every
	/// GUI pass.
	/// </summary>
	public void setJoyStick_ON()
	{
		knob.enabled = true;
	}

	public void setJoyStick_OFF()
	{
		knob.enabled = false;
	}

	public void ResetJoystickPosition()
	{
		knob.pixelInset = defaultRect;
		JSK_Direction = Vector2.zero;
		JSK_TouchForce = 0;
		lastFingerId = -1;
	}

	void Update()
	{
		if (!knob.enabled)
		{
			return;
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began && defaultRect.Contains(touch.position))
			{
				lastFingerId = touch.fingerId;
			}
			if (touch.fingerId != lastFingerId)
			{
				continue;
			}
			float radius = defaultRect.width / 2;
			float dx = touch.position.x - (defaultRect.x + radius);
			float dy = touch.position.y - (defaultRect.y + defaultRect.height / 2);
			float length = Mathf.Sqrt(dx * dx + dy * dy);
			JSK_TouchForce = Mathf.Min(length / radius, 1f);
			// A finger right on the centre keeps the last direction, with no force.
			if (length > 0)
			{
				JSK_Direction = new Vector2(dx / length, dy / length);
			}
			knob.pixelInset = new Rect(defaultRect.x + JSK_Direction.x * JSK_TouchForce * radius, defaultRect.y + JSK_Direction.y * JSK_TouchForce * radius, defaultRect.width, defaultRect.height);
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				lastFingerId = -1;
			}
		}
	}
}
