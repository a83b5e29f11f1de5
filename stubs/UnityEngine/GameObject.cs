// Stand-in for the Unity engine (Unity can't run here): GameObject, found by name or path,
// activated, given components and sent messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal bool m_ActiveSelf = true;
		internal List<Component> m_Components = new List<Component>();
		Transform m_Transform;

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			Scene.roots.Add(this);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public ParticleSystem particleSystem
		{
			get { return GetComponent<ParticleSystem>(); }
		}

		public void SetActive(bool value)
		{
			m_ActiveSelf = value;
			Scene.Wake(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in m_Components)
			{
				if (component is T)
					return (T)component;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Attach(typeof(T));
			Scene.Wake(this);
			return component;
		}

		internal Component Attach(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.m_GameObject = this;
			m_Components.Add(component);
			return component;
		}

		// Calls the named method on every script of an active object; this is how a tap arrives.
		public void SendMessage(string methodName)
		{
			// Unity by default logs an error when no script has the named method. In this stub
			// there is no sign, because Scene.Call skips a missing method.
			if (!activeInHierarchy)
				return;
			foreach (Component component in m_Components.ToArray())
			{
				if (component is MonoBehaviour)
					Scene.Call(component, methodName);
			}
		}

		// An active object by name, or by a path such as "a/b" that ends at it.
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject root in Scene.roots.ToArray())
			{
				GameObject found = FindActive(root, path);
				if (found != null)
					return found;
			}
			return null;
		}

		static GameObject FindActive(GameObject go, string[] path)
		{
			if (!go.m_ActiveSelf)
				return null;
			Transform step = go.transform;
			for (int i = path.Length - 1; i >= 0 && step != null && step.name == path[i]; --i)
			{
				if (i == 0)
					return go;
				step = step.parent;
			}
			foreach (Transform child in go.transform.m_Children)
			{
				GameObject found = FindActive(child.gameObject, path);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Flags the object, its Transform, its components and its whole subtree at once. Unity
		/// instead delays destruction until after the current Update loop.
		/// </summary>
		internal void MarkDestroyed()
		{
			m_Destroyed = true;
			m_Transform.m_Destroyed = true;
			foreach (Component component in m_Components)
				component.m_Destroyed = true;
			foreach (Transform child in m_Transform.m_Children)
				child.gameObject.MarkDestroyed();
		}
	}
}
