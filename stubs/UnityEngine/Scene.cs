// Stand-in for the Unity engine (Unity can't run here): the loaded scene, the script lifecycle and
// coroutines, driven a frame at a time by the host through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.05f;
		static int s_Frame;

		public static float time
		{
			get { return s_Frame * FrameTime; }
		}

		internal static int frame
		{
			get { return s_Frame; }
		}

		// One frame: the ends of clips played since the last frame, Start for scripts new since
		// then, Update, then the coroutines due.
		public static void Frame()
		{
			++s_Frame;
			Scene.EndClips();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject root in Scene.roots.ToArray())
				Scene.Collect(root, scripts);
			foreach (MonoBehaviour script in scripts)
			{
				if (!script.m_Started && Scene.Runs(script))
				{
					script.m_Started = true;
					Scene.Call(script, "Start");
				}
				if (Scene.Runs(script))
					Scene.Call(script, "Update");
			}
			Scene.ResumeCoroutines();
		}

		public static void Seconds(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime);
			for (int i = 0; i < frames; ++i)
				Frame();
		}
	}

	static class Scene
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static bool hold;
		static List<Routine> s_Routines = new List<Routine>();
		static List<Animation> s_Ending = new List<Animation>();
		static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		internal static void Unload()
		{
			foreach (GameObject root in roots.ToArray())
				Object.Destroy(root);
			s_Routines.Clear();
			s_Ending.Clear();
		}

		internal static void Ending(Animation animation)
		{
			if (!s_Ending.Contains(animation))
				s_Ending.Add(animation);
		}

		internal static void EndClips()
		{
			Animation[] ending = s_Ending.ToArray();
			s_Ending.Clear();
			foreach (Animation animation in ending)
			{
				if (animation)
					animation.End();
			}
		}

		static bool InScene(GameObject go)
		{
			Transform top = go.transform;
			while (top.parent != null)
				top = top.parent;
			return roots.Contains(top.gameObject);
		}

		internal static bool Runs(MonoBehaviour script)
		{
			return script && script.enabled && script.gameObject.activeInHierarchy;
		}

		// Awake for every script of an active object in the scene, and of its children, once each.
		internal static void Wake(GameObject go)
		{
			if (hold || !go.activeInHierarchy || !InScene(go))
				return;
			foreach (Component component in go.m_Components.ToArray())
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && !script.m_Awoken)
				{
					script.m_Awoken = true;
					Call(script, "Awake");
				}
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
				Wake(child.gameObject);
		}

		internal static void Collect(GameObject go, List<MonoBehaviour> scripts)
		{
			if (!go.m_ActiveSelf)
				return;
			foreach (Component component in go.m_Components)
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && script.m_Awoken)
					scripts.Add(script);
			}
			foreach (Transform child in go.transform.m_Children)
				Collect(child.gameObject, scripts);
		}

		// Calls a script's method by name, private ones too, as the engine does.
		internal static void Call(Component target, string method)
		{
			string key = target.GetType().FullName + "." + method;
			MethodInfo info;
			if (!s_Methods.TryGetValue(key, out info))
			{
				info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				s_Methods[key] = info;
			}
			if (info == null)
				return;
			try
			{
				info.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			s_Routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			routine.frame = Host.frame;
			if (!routine.body.MoveNext())
			{
				s_Routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Host.time + (wait == null ? 0 : wait.m_Seconds);
		}

		// A coroutine stops with its object; one that yields resumes on a later frame, once its
		// wait is over.
		internal static void ResumeCoroutines()
		{
			foreach (Routine routine in s_Routines.ToArray())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
					s_Routines.Remove(routine);
				else if (routine.frame < Host.frame && Host.time >= routine.resumeAt - FrameEpsilon)
					Step(routine);
			}
		}

		const float FrameEpsilon = Host.FrameTime / 2;
	}
}
