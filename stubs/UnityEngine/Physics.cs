// Stand-in of the engine's physics. A Rigidbody moves by its velocity, gravity and drag each frame;
// contacts are not computed (the host reports them through Engine.Contact). Raycasts test the
// axis-aligned boxes of enabled colliders: the object's position plus and minus half its scale.
using System;

namespace UnityEngine
{
	public enum ForceMode
	{
		VelocityChange,
		Acceleration
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		// A kinematic body is moved only by the scripts.
		public bool isKinematic { get; set; }

		// The share of its speed a body loses in a second (set by the scene, as in the engine's
		// inspector): what slows a ball rolling on the grass.
		public float drag { get; set; }

		// Nothing turns a body here, so there is nothing to freeze.
		public bool freezeRotation { get; set; }

		// VelocityChange adds to the velocity at once; Acceleration adds force * deltaTime.
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + (mode == ForceMode.Acceleration ? force * Time.deltaTime : force);
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class CharacterController : Collider
	{
		// speed in units a second; only its level part moves the character.
		public void SimpleMove(Vector3 speed)
		{
			transform.position = transform.position + new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
		}
	}

	public class Collision
	{
		public Transform transform { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public struct Ray
	{
		internal Vector3 origin;
		internal Vector3 direction;

		internal Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity
		{
			get { return new Vector3(0f, -9.81f, 0f); }
		}

		// The nearest enabled collider on an active object that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (Component c in Engine.components)
			{
				Collider collider = c as Collider;
				if (collider == null || !collider.enabled || !collider.gameObject.activeState)
					continue;
				float distance;
				if (HitsBox(ray, collider.transform.position, collider.transform.lossyScale, out distance) && distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		// The slab test: where the ray is inside all three pairs of faces at once.
		static bool HitsBox(Ray ray, Vector3 center, Vector3 size, out float distance)
		{
			float near = 0f, far = float.PositiveInfinity;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] middle = { center.x, center.y, center.z };
			float[] half = { Math.Abs(size.x) / 2f, Math.Abs(size.y) / 2f, Math.Abs(size.z) / 2f };
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				float low = middle[i] - half[i], high = middle[i] + half[i];
				if (direction[i] == 0f)
				{
					if (origin[i] < low || origin[i] > high)
						return false;
					continue;
				}
				float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return false;
			}
			distance = near;
			return true;
		}

		// One frame of movement for every body that is not kinematic.
		internal static void Step(float deltaTime)
		{
			foreach (Component c in Engine.components.ToArray())
			{
				Rigidbody body = c as Rigidbody;
				if (body == null || body.destroyed || body.isKinematic || !body.gameObject.activeState)
					continue;
				body.velocity = (body.velocity + gravity * deltaTime) * Math.Max(0f, 1f - body.drag * deltaTime);
				body.transform.position = body.transform.position + body.velocity * deltaTime;
			}
		}
	}
}
