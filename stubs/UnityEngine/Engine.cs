// Stand-in for the Unity engine (Unity can't run here): values, components without a renderer,
// levels, resources and saved preferences.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1, 1, 1); }
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	// Plays no frames: it remembers the clip that was last played. A clip given an end runs that
	// end on the next frame, unless another clip is played on this Animation before then.
	public sealed class Animation : Behaviour
	{
		string m_Clip;
		Action m_End;
		Dictionary<string, Action> m_Ends = new Dictionary<string, Action>();

		public void SetEnd(string clip, Action end)
		{
			m_Ends[clip] = end;
		}

		public bool Play(string clip)
		{
			m_Clip = clip;
			m_Ends.TryGetValue(clip, out m_End);
			if (m_End != null)
				Scene.Ending(this);
			return true;
		}

		internal void End()
		{
			Action end = m_End;
			m_End = null;
			if (end != null)
				end();
		}

		public bool IsPlaying(string clip)
		{
			return m_Clip == clip;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class TextAsset : Object
	{
		string m_Text;

		public TextAsset(string text)
		{
			m_Text = text;
		}

		public string text
		{
			get { return m_Text; }
		}
	}

	public static class Random
	{
		static System.Random s_Random = new System.Random();

		public static int Range(int min, int max)
		{
			return s_Random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class Application
	{
		static string s_LevelName = string.Empty;

		// Set by the host: there are no scene files here, so it builds a level's objects in code.
		public static Action<string> levelBuilder;

		public static string loadedLevelName
		{
			get { return s_LevelName; }
		}

		// Unloads the scene, builds the named one, then runs Awake on all of it; Start follows on
		// the first frame.
		public static void LoadLevel(string name)
		{
			Scene.Unload();
			s_LevelName = name;
			Scene.hold = true;
			try
			{
				levelBuilder(name);
			}
			finally
			{
				Scene.hold = false;
			}
			foreach (GameObject root in Scene.roots.ToArray())
				Scene.Wake(root);
		}
	}

	// Text assets are Resources/<path>.txt beside the program; prefabs are registered by the host.
	public static class Resources
	{
		static Dictionary<string, Object> s_Prefabs = new Dictionary<string, Object>();

		public static void Register(string path, GameObject prefab)
		{
			prefab.transform.SetParent(null);
			Scene.roots.Remove(prefab);
			s_Prefabs[path] = prefab;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type)
		{
			Object asset;
			if (!s_Prefabs.TryGetValue(path, out asset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
				if (File.Exists(file))
					asset = new TextAsset(File.ReadAllText(file));
			}
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	// Integers by key, kept in PlayerPrefs.txt beside the program, one "key<TAB>value" a line.
	public static class PlayerPrefs
	{
		static string FilePath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(FilePath))
			{
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] pair = line.Split('\t');
					prefs[pair[0]] = int.Parse(pair[1]);
				}
			}
			return prefs;
		}

		static void Write(Dictionary<string, int> prefs)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in prefs)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			Write(prefs);
		}

		public static int GetInt(string key)
		{
			int value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static bool HasKey(string key)
		{
			return Read().ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Dictionary<string, int> prefs = Read();
			if (prefs.Remove(key))
				Write(prefs);
		}
	}
}
