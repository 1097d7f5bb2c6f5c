// Stand-in of the engine's small enums: text anchors, screen orientation, language and platform.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter
	}

	public enum ScreenOrientation
	{
		AutoRotation
	}

	// Application.systemLanguage answers English.
	public enum SystemLanguage
	{
		English
	}

	// Application.platform answers Android: the code runs as on a phone.
	public enum RuntimePlatform
	{
		Android
	}
}
