using UnityEngine;

/// <summary>
/// Immediate-mode helpers over the engine's GUI. Every screen is laid out on a 960x640 canvas;
/// setGUIScale stretches that canvas to the real screen, and the art is named by IMAGE_TYPE.
/// </summary>
public static class gui
{
	// Set by GUIManager when the back key is pressed; a screen that handles it clears it.
	public static bool isBackKeyPressed = false;
	// Back presses since the go-to-menu popup came up; the popup treats a second one as No.
	public static int backKeycount = 0;

	private static GUIStyle labelStyle = new GUIStyle();

	/// <summary>
	/// Scales GUI.matrix so that the 960x640 layout fills the screen.
	/// </summary>
	public static void setGUIScale()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 960f, Screen.height / 640f, 1f));
	}

	/// <summary>
	/// Left empty: quality levels belong to the engine's quality settings, which nothing else in
	/// the game touches, so there is no level to choose here.
	/// </summary>
	public static void SetQualityLevel()
	{
	}

	/// <summary>
	/// Converts a rect on the 960x640 canvas to screen pixels, for the engine calls that do not go
	/// through GUI.matrix (a pivot, a camera rect).
	/// </summary>
	public static Rect ScaleRect(Rect rect)
	{
		float sx = Screen.width / 960f;
		float sy = Screen.height / 640f;
		return new Rect(rect.x * sx, rect.y * sy, rect.width * sx, rect.height * sy);
	}

	/// <summary>
	/// True when the mouse or finger is inside this rect of the 960x640 canvas. Input.mousePosition
	/// counts from the bottom of the screen, so y is flipped.
	/// </summary>
	public static bool Contains(float x, float y, float w, float h)
	{
		Vector3 mouse = Input.mousePosition;
		Vector2 point = new Vector2(mouse.x * 960f / Screen.width, (Screen.height - mouse.y) * 640f / Screen.height);
		return new Rect(x, y, w, h).Contains(point);
	}

	public static bool Contains_POS(Rect rect)
	{
		return Contains(rect.x, rect.y, rect.width, rect.height);
	}

	public static void BeginGroup(float x, float y, float w, float h)
	{
		GUI.BeginGroup(new Rect(x, y, w, h));
	}

	/// <summary>
	/// text is the group's caption; every caller passes none ("" or GameManager.k_None).
	/// </summary>
	public static void BeginGroup(float x, float y, float w, float h, string text)
	{
		BeginGroup(x, y, w, h);
	}

	public static void EndGroup()
	{
		GUI.EndGroup();
	}

	public static void DrawTexture(float x, float y, float w, float h, IMAGE_TYPE image)
	{
		GUI.DrawTexture(new Rect(x, y, w, h), Images.getTexture(image));
	}

	// Without a size, colour or anchor a label uses the style's own size, white, from the top left.
	public static void Label(float x, float y, float w, float h, string text, int fontSize = 0)
	{
		Label(x, y, w, h, text, fontSize, Color.white);
	}

	public static void Label(float x, float y, float w, float h, string text, int fontSize, Color color, TextAnchor anchor = TextAnchor.UpperLeft)
	{
		labelStyle.fontSize = fontSize;
		labelStyle.normal.textColor = color;
		labelStyle.alignment = anchor;
		GUI.Label(new Rect(x, y, w, h), text, labelStyle);
	}

	/// <summary>
	/// An image button: the normal art, or the active art while a finger is down on it. It answers
	/// when the finger is lifted on it, or with onPress on the frame the finger comes down on it
	/// (the shot buttons, which must not wait for the release).
	/// soundAt is where a click sound would play (GameManager passes its own transform for two
	/// buttons) and text a caption; SOUND_CLIP has no click sound and no caller gives a caption,
	/// so neither changes anything here.
	/// </summary>
	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, bool onPress = false, Transform soundAt = null, string text = "")
	{
		GUIContent content = new GUIContent(Images.getTexture(IsPressed(x, y, w, h) ? active : normal));
		if (onPress)
			return GUI.RepeatButton(new Rect(x, y, w, h), content, GUIStyle.none) && Input.GetMouseButtonDown(0);
		return GUI.Button(new Rect(x, y, w, h), content, GUIStyle.none);
	}

	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, Transform soundAt)
	{
		return Button(x, y, w, h, normal, active, false, soundAt);
	}

	public static bool Button(float x, float y, float w, float h, string text)
	{
		return Button(x, y, w, h, text, GUIStyle.none);
	}

	public static bool Button(float x, float y, float w, float h, string text, GUIStyle style)
	{
		return GUI.Button(new Rect(x, y, w, h), text, style);
	}

	/// <summary>
	/// True on every pass while it is held, for the side-step arrows.
	/// </summary>
	public static bool RepeatButton(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active)
	{
		return GUI.RepeatButton(new Rect(x, y, w, h), new GUIContent(Images.getTexture(IsPressed(x, y, w, h) ? active : normal)), GUIStyle.none);
	}

	/// <summary>
	/// Shows offImage or onImage for value and returns value flipped when clicked. soundAt is as
	/// in Button.
	/// </summary>
	public static bool ToggleButton(float x, float y, float w, float h, IMAGE_TYPE offImage, IMAGE_TYPE onImage, bool value, Transform soundAt = null)
	{
		if (GUI.Button(new Rect(x, y, w, h), new GUIContent(Images.getTexture(value ? onImage : offImage)), GUIStyle.none))
			return !value;
		return value;
	}

	public static void Window(int id, float x, float y, float w, float h, GUI.WindowFunction function, string text, GUIStyle style)
	{
		GUI.Window(id, new Rect(x, y, w, h), function, text, style);
	}

	private static bool IsPressed(float x, float y, float w, float h)
	{
		return Input.touchCount > 0 && Contains(x, y, w, h);
	}
}
