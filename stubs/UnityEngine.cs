// Stand-in for the Unity engine: only the members the game's scripts call, and Engine, with which a host sets a frame's input and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Only a GameObject can be passed here: the cast throws for a component, unlike Unity,
		/// which keeps the component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

		public static T FindObjectOfType<T>() where T : Component
		{
			// Components on inactive objects are found too, unlike Unity, whose FindObjectOfType
			// skips inactive objects.
			return GameObject.all.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject()
		{
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Only OnEnable runs on adding; Unity also calls Awake.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "OnEnable");
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		private bool on = true;
		internal bool started;

		public bool enabled
		{
			get { return on; }
			// Disabling calls nothing here, unlike Unity, which calls OnDisable.
			set { if (value && !on) Engine.Call(this, "OnEnable"); on = value; }
		}

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component { public Vector3 position; }
	public class Renderer : Component { public bool enabled = true; public Material material = new Material(); }
	public class MeshRenderer : Renderer { }
	public class Material { public Vector2 mainTextureOffset, mainTextureScale; }
	public class TextMesh : Component { public string text = ""; }
	public class Collider : Component { }
	public class Collision { public Collider collider; }
	public enum KeyCode { None, Escape }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Time { public static float time, deltaTime; }

	public static class Input
	{
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.tap; }
		public static bool GetKeyDown(KeyCode key) { return key == Engine.key; }
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text) { return Engine.click is Vector2 p && position.Contains(p); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Kept in a key=value file in the working directory, so that a best score outlives the run.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string FILE = "playerprefs.txt";
		private static Dictionary<string, int> prefs = File.Exists(FILE)
			? File.ReadAllLines(FILE).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out int v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
			File.WriteAllLines(FILE, prefs.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>The host's scene builders, by scene name.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void LoadLevel(string name)
		{
			// Removed objects get no OnDestroy call here, unlike Unity, which calls it when their
			// scene is unloaded.
			GameObject.all.RemoveAll(g => !g.kept);
			loadedLevelName = name;
			scenes[name]();
		}
	}

	public class LocalUser
	{
		internal bool authenticated;
		public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
	}

	public static class Social
	{
		internal static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static LocalUser localUser = new LocalUser();

		/// <summary>
		/// Fails, as the platform does, while the local user has not signed in.
		/// </summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated) scores[board] = score;
			callback(localUser.authenticated);
		}
	}

	/// <summary>
	/// The host's side: this frame's input, and Frame, which runs one frame.
	/// </summary>
	public static class Engine
	{
		public static bool tap;
		public static Vector2? click;
		public static KeyCode key;
		private static List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var r in routines.ToArray())
			{
				if (r.due > Time.time) continue;
				routines.Remove(r);
				Resume(r.owner, r.routine);
			}
			Each("Update");
			Each("OnGUI");
			tap = false;
			click = null;
			key = KeyCode.None;
		}

		private static void Each(string method)
		{
			foreach (MonoBehaviour b in GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
			{
				if (!GameObject.all.Contains(b.gameObject) || !b.gameObject.activeSelf || !b.enabled) continue;
				if (!b.started) Call(b, "Start");
				b.started = true;
				Call(b, method);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (GameObject.all.Contains(owner.gameObject) && routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Call(object target, string method, object value = null)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}
