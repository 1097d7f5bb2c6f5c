// Stand-in of the engine's Input: the touches, mouse button and back key of the current frame, as
// the host's taps and swipes feed them (Engine). Positions are screen pixels, origin bottom-left.
// There is no keyboard, and the location service is off: the user has not allowed it.
namespace UnityEngine
{
	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static bool mouseDown;
		internal static bool mouseUp;
		internal static bool escape;
		internal static Vector3 mouse;

		public static int touchCount
		{
			get { return current.Length; }
		}

		public static Touch[] touches
		{
			get { return (Touch[])current.Clone(); }
		}

		public static Touch GetTouch(int index)
		{
			return current[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		public static Vector3 mousePosition
		{
			get { return mouse; }
		}

		// No keyboard or joystick axes here.
		public static float GetAxis(string axisName)
		{
			return 0f;
		}

		// Escape is the phone's back key.
		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && escape;
		}

		public static bool multiTouchEnabled { get; set; } = true;

		public static LocationService location { get; } = new LocationService();

		internal static void Reset()
		{
			current = new Touch[0];
			mouseDown = false;
			mouseUp = false;
			escape = false;
			mouse = Vector3.zero;
			multiTouchEnabled = true;
		}
	}

	// One finger; there is only ever finger 0, tapped once.
	public struct Touch
	{
		internal Touch(TouchPhase phase, Vector2 position, Vector2 deltaPosition, float deltaTime)
		{
			this.phase = phase;
			this.position = position;
			this.deltaPosition = deltaPosition;
			this.deltaTime = deltaTime;
		}

		public int fingerId
		{
			get { return 0; }
		}

		public Vector2 position { get; }

		public Vector2 deltaPosition { get; }

		public float deltaTime { get; }

		public int tapCount
		{
			get { return 1; }
		}

		public TouchPhase phase { get; }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		Escape
	}

	// The user has not allowed location: isEnabledByUser is false and the service fails.
	public class LocationService
	{
		public bool isEnabledByUser
		{
			get { return false; }
		}

		public LocationServiceStatus status
		{
			get { return LocationServiceStatus.Failed; }
		}

		public LocationInfo lastData
		{
			get { return new LocationInfo(); }
		}

		public void Start()
		{
		}

		public void Stop()
		{
		}
	}

	public struct LocationInfo
	{
		public float latitude
		{
			get { return 0f; }
		}

		public float longitude
		{
			get { return 0f; }
		}

		public float altitude
		{
			get { return 0f; }
		}

		public float horizontalAccuracy
		{
			get { return 0f; }
		}

		public double timestamp
		{
			get { return 0; }
		}
	}

	public enum LocationServiceStatus
	{
		Initializing,
		Failed
	}
}
