// Stand-in of the engine's Object: the base of every scene object and asset. A destroyed object
// equals null and tests false, as in the engine. Destroy, Instantiate and the finders live here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.destroyed;
		}

		// Gone at the end of the frame.
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		// Gone at the end of the frame once t seconds of game time have passed.
		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
				Engine.DestroyLater(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		// The object's root survives a single-mode scene load.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject;
			if (target is Component)
				g = ((Component)target).gameObject;
			if (g != null)
				g.Root.kept = true;
		}

		// The first component of the type on an active object, or null.
		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeState)
					return c;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, true, position, rotation);
		}

		// A deep copy of the object's tree. Fields of the copied components that point at objects
		// inside the tree are pointed at their copies; then the copy's scripts wake.
		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (original is Component)
				source = ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(source, null, map);
			foreach (Object copy in map.Values)
			{
				if (copy is Component && !(copy is Transform))
					Remap(copy, map);
			}
			root.name = source.name + "(Clone)";
			root.selfActive = source.asset || source.activeSelf;
			root.transform.localPosition = place ? position : source.transform.position;
			root.transform.localRotation = place ? rotation : source.transform.rotation;
			Engine.roots.Add(root);
			Engine.Refresh(root);
			return original is Component ? map[original] : root;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name, false);
			g.tag = source.tag;
			g.selfActive = source.activeSelf;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			map[source] = g;
			map[source.transform] = g.transform;
			if (parent != null)
			{
				g.transform.parentTransform = parent;
				parent.children.Add(g.transform);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component copy = (Component)c.Copy();
				copy.owner = g;
				copy.Cloned();
				g.components.Add(copy);
				Engine.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		static void Remap(Object copy, Dictionary<Object, Object> map)
		{
			for (Type type = copy.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(copy);
					Object target;
					if (value is Object && map.TryGetValue((Object)value, out target))
						field.SetValue(copy, target);
					else if (value is Array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
					{
						Array items = (Array)((Array)value).Clone();
						for (int i = 0; i < items.Length; i++)
						{
							Object item = items.GetValue(i) as Object;
							if (!ReferenceEquals(item, null) && map.TryGetValue(item, out target))
								items.SetValue(target, i);
						}
						field.SetValue(copy, items);
					}
				}
			}
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}
}
