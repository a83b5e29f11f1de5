// Stand-in for the Unity engine (Unity can't run here): Component, Behaviour, MonoBehaviour and
// Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public Animation animation
		{
			get { return m_GameObject.animation; }
		}

		public AudioSource audio
		{
			get { return m_GameObject.audio; }
		}

		public ParticleSystem particleSystem
		{
			get { return m_GameObject.particleSystem; }
		}

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// Awake runs when the script is added to an active object or its object first becomes active;
	// Start once on the next frame, then Update every frame (see Host).
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;

		public void StartCoroutine(IEnumerator routine)
		{
			Scene.StartCoroutine(this, routine);
		}
	}

	public sealed class Transform : Component
	{
		internal List<Transform> m_Children = new List<Transform>();
		Transform m_Parent;
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				SetParent(value);
				Scene.Wake(gameObject);
			}
		}

		internal void SetParent(Transform newParent)
		{
			if (m_Parent != null)
				m_Parent.m_Children.Remove(this);
			else
				Scene.roots.Remove(gameObject);
			m_Parent = newParent;
			if (newParent != null)
				newParent.m_Children.Add(this);
			else
				Scene.roots.Add(gameObject);
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		// A child by name or by a path such as "Panel/Label", inactive children too.
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in found.m_Children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
					return null;
				found = next;
			}
			return found;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		public void Translate(float x, float y, float z)
		{
			localPosition = new Vector3(localPosition.x + x, localPosition.y + y, localPosition.z + z);
		}
	}
}
