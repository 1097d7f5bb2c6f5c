// Stand-in of the engine's Camera: a perspective camera on the 960x640 screen, placed by its
// transform. Nothing is rendered; the conversions between screen and world points are real.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// Vertical field of view in degrees.
		public float fieldOfView { get; set; } = 60f;

		// The part of the screen it draws to, in fractions of the screen.
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		// The first enabled camera on an active object tagged "MainCamera", else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Component c in Engine.components)
				{
					Camera camera = c as Camera;
					if (camera == null || !camera.enabled || !camera.gameObject.activeState)
						continue;
					if (camera.tag == "MainCamera")
						return camera;
					if (first == null)
						first = camera;
				}
				return first;
			}
		}

		// Screen pixels (origin bottom-left) and depth along the view.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = Tan(), aspect = Aspect();
			Rect pixels = Pixels();
			float x = local.x / (local.z * tan * aspect), y = local.y / (local.z * tan);
			return new Vector3(pixels.x + (x + 1f) / 2f * pixels.width, pixels.y + (y + 1f) / 2f * pixels.height, local.z);
		}

		// position.z is the depth along the view.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 view = View(position);
			return transform.position + transform.rotation * (view * position.z);
		}

		// From the camera through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, (transform.rotation * View(position)).normalized);
		}

		// The direction to a screen point in the camera's own axes, with z = 1.
		Vector3 View(Vector3 position)
		{
			Rect pixels = Pixels();
			float x = (position.x - pixels.x) / pixels.width * 2f - 1f, y = (position.y - pixels.y) / pixels.height * 2f - 1f;
			return new Vector3(x * Tan() * Aspect(), y * Tan(), 1f);
		}

		Rect Pixels()
		{
			return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		}

		float Aspect()
		{
			Rect pixels = Pixels();
			return pixels.width / pixels.height;
		}

		float Tan()
		{
			return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
		}
	}
}
