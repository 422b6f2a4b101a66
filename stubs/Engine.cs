// Stand-in for the Unity 4 engine's frame loop and its static services (UnityEngine: Time, Input,
// Application, PlayerPrefs, Debug, Screen): a plain stand-in, not the engine. Engine is the part the host
// (example/) drives: it registers and loads scenes, runs frames and sends the engine's messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the host drives: scenes, frames, messages, Instantiate and Destroy.</summary>
	public static class Engine
	{
		public const float fixedDeltaTime = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool buildingAssets;
		internal static List<Timer> timers = new List<Timer>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static float fixedTime;
		internal static string pendingLevel;

		/// <summary>Every line the stand-ins printed, for the tests to read.</summary>
		public static List<string> printed = new List<string>();
		/// <summary>Exceptions thrown by the scripts' messages; the engine logs them and goes on.</summary>
		public static List<Exception> errors = new List<Exception>();

		internal class Timer { public MonoBehaviour target; public string method; public float time, rate; }

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Print(string line)
		{
			printed.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>Objects built inside are prefabs: outside the scene, copied by Instantiate.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			buildingAssets = true;
			try { return build(); }
			finally { buildingAssets = false; }
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject o in objects.ToList()) Destroy(o);
			timers.Clear();
			if (!scenes.ContainsKey(name))
			{
				Print("no scene named " + name);
				return;
			}
			Application.loadedLevelName = name;
			Print("scene loaded: " + name);
			scenes[name]();
		}

		/// <summary>One frame: fixed steps with physics, Start, Update, the Invoke timers, LateUpdate.</summary>
		public static void Frame(float deltaTime)
		{
			Time.time += deltaTime;
			fixedTime += deltaTime;
			// Runs as many fixed steps as the time owed needs, however long the frame was; Unity
			// caps the time one frame may feed to fixed steps at Time.maximumDeltaTime.
			while (fixedTime >= fixedDeltaTime - 1e-5f)
			{
				fixedTime -= fixedDeltaTime;
				Time.deltaTime = fixedDeltaTime;
				foreach (Component c in Live())
				{
					if (Method(c.GetType(), "FixedUpdate") == null) continue;
					EnsureStarted(c);
					Call(c, "FixedUpdate", null, false);
				}
				foreach (Rigidbody r in Live().OfType<Rigidbody>()) r.Step(fixedDeltaTime);
			}
			Time.deltaTime = deltaTime;
			foreach (Component c in Live())
			{
				EnsureStarted(c);
				if (Live(c)) Call(c, "Update", null, false);
			}
			foreach (Timer t in timers.ToList())
			{
				if (t.time > Time.time + 1e-5f || !timers.Contains(t)) continue;
				if (t.rate > 0f) t.time += t.rate;
				else timers.Remove(t);
				if (!t.target.destroyed) Call(t.target, t.method, null, false);
			}
			foreach (Component c in Live().Where(c => c.started)) Call(c, "LateUpdate", null, false);
			Input.EndFrame();
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt(seconds * 60f); i++) Frame(1f / 60f);
		}

		static List<Component> Live() { return objects.SelectMany(o => o.components).Where(Live).ToList(); }
		static bool Live(Component c)
		{
			return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}
		static void EnsureStarted(Component c)
		{
			if (c.started) return;
			c.started = true;
			Call(c, "Start", null, false);
		}

		internal static void Wake(GameObject o)
		{
			foreach (Component c in o.components.ToList())
			{
				if (c.awoken || c.destroyed) continue;
				c.awoken = true;
				Call(c, "Awake", null, false);
			}
			foreach (Transform t in o.transform.children.ToList())
			{
				if (t.gameObject.activeInHierarchy) Wake(t.gameObject);
			}
		}

		internal static void Send(GameObject o, string method, object value, bool hasValue)
		{
			foreach (Component c in o.components.ToList()) Call(c, method, value, hasValue);
		}

		/// <summary>The most derived declaration of the message, whatever its access.</summary>
		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type k = type; m == null && k != null && k.Assembly != typeof(Engine).Assembly; k = k.BaseType)
			{
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			}
			if (m == null && type.Assembly == typeof(Engine).Assembly)
			{
				m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null);
			}
			methods[(type, name)] = m;
			return m;
		}

		static void Call(Component c, string name, object value, bool hasValue)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { hasValue ? value : null } : null);
			}
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Print("exception in " + c.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static void AddTimer(MonoBehaviour target, string method, float time, float rate)
		{
			timers.Add(new Timer { target = target, method = method, time = Time.time + time, rate = rate });
		}

		internal static void Destroy(Object obj)
		{
			GameObject o = obj as GameObject;
			if (o == null)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform t in o.transform.children.ToList()) Destroy(t.gameObject);
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
			timers.RemoveAll(t => t.target.gameObject == o);
		}

		/// <summary>
		/// Instantiate: copies the hierarchy and its components' serialized fields (public, or marked
		/// SerializeField); references inside the copy point at the copy.
		/// </summary>
		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyObject(root, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeInHierarchy) Wake(copy);
			return map[original];
		}

		static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			bool building = buildingAssets;
			buildingAssets = false;
			GameObject copy = new GameObject(source.name);
			buildingAssets = building;
			copy.tag = source.tag;
			copy.active = source.active;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in source.transform.children) CopyObject(t.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
		{
			for (Type k = source.GetType(); k != typeof(Component); k = k.BaseType)
			{
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!(f.IsPublic && (f.Attributes & FieldAttributes.NotSerialized) == 0) && f.GetCustomAttribute<SerializeField>() == null) continue;
					object value = f.GetValue(source);
					Array array = value as Array;
					if (array != null && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array mapped = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++) mapped.SetValue(Mapped(array.GetValue(i), map), i);
						value = mapped;
					}
					// Fields that are not Objects, such as a List or a float array, are set to the
					// same reference, so the original and the copy share them; Unity's Instantiate
					// serializes those values and gives the copy its own.
					f.SetValue(target, Mapped(value, map));
				}
			}
		}

		static object Mapped(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			return o != null && map.ContainsKey(o) ? map[o] : value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 60f;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum KeyCode { None, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Set by the host before each frame; EndFrame clears what lasts one frame.</summary>
	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		static bool button, down, up;
		static Vector3 lastMouse;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool anyKey { get { return keys.Count > 0 || button; } }
		/// <summary>
		/// Only button 0 can ever be held here; Unity also reports the right and middle buttons as
		/// 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && button; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && down; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && up; }
		public static float GetAxis(string axis)
		{
			// Any axis but Mouse X gives 0, so Horizontal and Vertical stay at 0 even with the
			// arrow keys held, unlike Unity's default axes; a name that was never set up also
			// gives 0 here, where Unity throws.
			return axis == "Mouse X" ? (mousePosition.x - lastMouse.x) * 0.1f : 0f;
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (!held) keys.Remove(key);
			else if (keys.Add(key)) keysDown.Add(key);
		}
		public static void SetMouseButton(bool held)
		{
			down = held && !button;
			up = !held && button;
			button = held;
		}
		internal static void EndFrame()
		{
			down = up = false;
			keysDown.Clear();
			lastMouse = mousePosition;
			touches = new Touch[0];
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = "";
		/// <summary>The scene loads at the end of the frame, as the engine does.</summary>
		public static void LoadLevel(string name)
		{
			Engine.Print("LoadLevel " + name);
			Engine.pendingLevel = name;
		}
		/// <summary>
		/// Only prints the call; Unity ends the running player.
		/// </summary>
		public static void Quit() { Engine.Print("Application.Quit"); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Ints only, kept in memory for this process; Unity writes its PlayerPrefs to disk so they
		/// outlast the run, and also stores floats and strings.
		/// </summary>
		static SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
		/// <summary>For the host's listing; the engine has no such call.</summary>
		public static IEnumerable<KeyValuePair<string, int>> All { get { return ints; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("Debug.Log: " + message); }
		public static void LogWarning(object message) { Engine.Print("Debug.LogWarning: " + message); }
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}
}
