// Stand-in for the Unity engine (Unity can't run here): the base of every engine object, with
// Destroy and Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_Destroyed;
		string m_Name = string.Empty;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		// False for null and for a destroyed object, as in Unity.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.m_Destroyed;
		}

		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.SetParent(null);
				Scene.roots.Remove(go);
				go.MarkDestroyed();
			}
			else
			{
				Component component = (Component)obj;
				component.gameObject.m_Components.Remove(component);
				component.m_Destroyed = true;
			}
		}

		// Copies a GameObject tree: names, active flags, positions and components with their field
		// values (references into the tree point at the copy); Awake then runs on the copy.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Behaviour)
					CopyFields((Behaviour)pair.Key, (Behaviour)pair.Value, map);
			}
			Scene.Wake(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.m_ActiveSelf = source.m_ActiveSelf;
			if (parent != null)
				copy.transform.SetParent(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.m_Components)
				map[component] = copy.Attach(component.GetType());
			foreach (Transform child in source.transform.m_Children)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Behaviour from, Behaviour to, Dictionary<Object, Object> map)
		{
			to.enabled = from.enabled;
			for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Delegates are not serialized by the engine, so a copy starts without them.
					if (typeof(Delegate).IsAssignableFrom(field.FieldType))
						continue;
					object value = field.GetValue(from);
					Object reference = value as Object;
					if (reference != null && map.ContainsKey(reference))
						value = map[reference];
					field.SetValue(to, value);
				}
			}
		}
	}
}
