// Stand-in of the engine's GameObject: a named, tagged node of the scene holding a Transform and
// components. Find and the tag finders see only active objects in the scene, as in the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool selfActive = true;
		// activeInHierarchy as the scripts last saw it (Engine.Refresh keeps it).
		internal bool activeState;
		// A prefab asset: outside the scene, never active.
		internal bool asset;
		// Kept by DontDestroyOnLoad.
		internal bool kept;
		readonly Transform own;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			tag = "Untagged";
			own = new Transform();
			own.owner = this;
			components.Add(own);
			if (inScene)
			{
				Engine.roots.Add(this);
				activeState = true;
			}
		}

		// A prefab placeholder: not in the scene, not found by Find, runs no scripts.
		internal static GameObject CreateAsset(string name)
		{
			GameObject g = new GameObject(name, false);
			g.selfActive = false;
			g.asset = true;
			Engine.assets.Add(g);
			return g;
		}

		public Transform transform
		{
			get { return own; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag { get; set; }

		public bool activeSelf
		{
			get { return selfActive; }
		}

		public bool activeInHierarchy
		{
			get { return selfActive && !asset && (own.parentTransform is null || own.parentTransform.gameObject.activeInHierarchy); }
		}

		internal GameObject Root
		{
			get
			{
				Transform t = own;
				while (t.parentTransform is not null)
					t = t.parentTransform;
				return t.gameObject;
			}
		}

		public void SetActive(bool value)
		{
			if (selfActive == value)
				return;
			selfActive = value;
			Engine.Refresh(this);
		}

		// null when there is none, as in the engine.
		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)(object)c;
			}
			return default(T);
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		// This object first, then its active children, depth first.
		internal T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in own.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		// On an active object the script wakes at once (Awake, OnEnable); on an inactive one when the
		// object is first activated.
		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.owner = this;
			components.Add(c);
			Engine.components.Add(c);
			if (activeState && c is MonoBehaviour)
				Engine.Wake((MonoBehaviour)(Component)c);
			return c;
		}

		// By name, or by a path "a/b/c" that ends at the object ("/a/b" starts at a root).
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject g in Engine.SceneObjects())
			{
				if (g.name == parts[parts.Length - 1] && PathMatches(g, parts))
					return g;
			}
			return null;
		}

		static bool PathMatches(GameObject g, string[] parts)
		{
			Transform t = g.transform;
			for (int i = parts.Length - 2; i >= 0; i--)
			{
				if (parts[i] == "" && i == 0)
					return t.parentTransform is null;
				t = t.parentTransform;
				if (t is null || t.gameObject.name != parts[i])
					return false;
			}
			return true;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Engine.SceneObjects())
			{
				if (g.tag == tag)
					return g;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.SceneObjects())
			{
				if (g.tag == tag)
					found.Add(g);
			}
			return found.ToArray();
		}
	}
}
