// Stand-in of the engine's Component (a part attached to a GameObject) and Behaviour (a component
// that can be switched on and off).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		// A component is named and tagged as its object.
		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag
		{
			get { return owner.tag; }
		}

		public bool CompareTag(string tag)
		{
			return owner.tag == tag;
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		// Called on a fresh copy made by Instantiate.
		internal virtual void Cloned()
		{
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		// A script gets OnEnable/OnDisable when this changes on an active object.
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
					return;
				enabledFlag = value;
				if (this is MonoBehaviour && owner != null)
					Engine.EnabledChanged((MonoBehaviour)this);
			}
		}
	}
}
