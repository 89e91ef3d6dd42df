/*
 * Stand-in for the Unity engine's runtime: the scene's objects, scene loads, the frame loop,
 * coroutines, messages found by reflection and deferred destroys. The host (player/) builds the
 * scenes through SceneBuilder and calls Frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances exactly this step times timeScale, unlike Unity, where deltaTime
		/// follows the real frame rate.
		/// </summary>
		public const float fixedStep = 1f / 30f;
		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Raised by Application.Quit: the host stops.</summary>
		public static bool quit;
		/// <summary>Exceptions the scripts threw; each is also written to standard error.</summary>
		public static int errors;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int suspend, frame;
		static double time;

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator it;
			public object wait;
			public double until;
			public int frame;
			public bool stopped;
		}

		/// <summary>The scene's active objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy); }

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		/// <summary>Takes the object and its children out of the scene: they become a prefab.</summary>
		internal static void MakeAsset(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { g.isAsset = true; objects.Remove(g); }
		}

		/// <summary>Destroys the current scene, builds the named one, then runs every Awake, then every OnEnable.</summary>
		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject g in objects.ToList()) Kill(g);
			routines.Clear();
			destroys.Clear();
			suspend++;
			try { SceneBuilder(name); }
			finally { suspend--; }
			Application.loadedLevelName = name;
			List<GameObject> all = objects.ToList();
			// Every Awake in the scene runs before any OnEnable, unlike Unity, which calls each
			// script's OnEnable right after its own Awake.
			foreach (GameObject g in all) foreach (Component c in g.components.ToList()) Wake(c);
			foreach (GameObject g in all) foreach (Component c in g.components.ToList()) Enable(c);
		}

		/// <summary>One frame: Start, Update, coroutines, LateUpdate, OnWillRenderObject, OnGUI, then destroys and a pending scene load.</summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = fixedStep * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			// While a request is out, frames keep pace with the clock so the answer arrives in game time.
			if (routines.Any(r => r.wait is WWW w && !w.isDone)) System.Threading.Thread.Sleep((int)(fixedStep * 1000));
			for (int pass = 0; pass < 8; pass++)
			{
				List<Component> todo = Live().Where(c => c is MonoBehaviour && !c.started).ToList();
				if (todo.Count == 0) break;
				foreach (Component c in todo)
					if (c.isOn && !c.started) { c.started = true; Call(c, "Start"); }
			}
			Each("Update");
			foreach (Routine r in routines.ToList())
			{
				if (!r.stopped && r.frame < frame && (r.wait is WaitForSeconds ? time >= r.until - 1e-6 : !(r.wait is WWW w) || w.isDone)) Step(r);
			}
			Each("LateUpdate");
			Camera.current = Camera.main;
			if (Camera.current != null)
				foreach (GameObject g in Active().Where(g => g.GetComponent<Renderer>() != null).ToList())
					foreach (Component c in g.components.ToList()) if (c.isOn) Call(c, "OnWillRenderObject");
			Camera.current = null;
			Each("OnGUI");
			foreach (var d in destroys.Where(d => d.Value <= time + 1e-6).ToList())
			{
				destroys.Remove(d);
				if (d.Key is GameObject g) Kill(g);
				else if (d.Key is Component c) KillComponent(c);
				else d.Key.destroyed = true;
			}
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		static IEnumerable<Component> Live() { return Active().ToList().SelectMany(g => g.components.ToList()).Where(c => c.isOn); }

		static void Each(string message)
		{
			foreach (Component c in Live().ToList())
				if (c.isOn && c.started) Call(c, message);
		}

		/// <summary>Brings the components under go up to date with their activation: Awake, OnEnable, OnDisable.</summary>
		internal static void Refresh(GameObject go)
		{
			if (suspend > 0 || go == null || go.isAsset) return;
			foreach (GameObject g in Tree(go).ToList())
				foreach (Component c in g.components.ToList()) { Wake(c); Enable(c); }
		}

		static void Wake(Component c)
		{
			if (c.awoken || c.destroyed || !c.go.activeInHierarchy) return;
			c.awoken = true;
			Call(c, "Awake");
		}

		static void Enable(Component c)
		{
			bool on = c.awoken && !c.destroyed && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
			if (on == c.isOn) return;
			c.isOn = on;
			if (!on && !c.go.activeInHierarchy) StopAll(c);
			Call(c, on ? "OnEnable" : "OnDisable");
		}

		internal static GameObject Copy(GameObject original)
		{
			GameObject copy;
			suspend++;
			try { copy = Clone(original, null); }
			finally { suspend--; }
			copy.name = original.name + "(Clone)";
			Refresh(copy);
			return copy;
		}

		static GameObject Clone(GameObject src, Transform parent)
		{
			GameObject g = new GameObject(src.name);
			g.SetActive(src.activeSelf);
			g.transform.parent = parent;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.go = g;
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if ((f.IsPublic || !(c is MonoBehaviour)) && Copyable(f.FieldType))
							f.SetValue(n, f.GetValue(c) is Array a ? a.Clone() : f.GetValue(c));
				if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
				g.components.Add(n);
			}
			foreach (Transform child in src.transform.children) Clone(child.gameObject, g.transform);
			return g;
		}

		/// <summary>Values, strings, references to objects and arrays are copied; other collections start anew.</summary>
		static bool Copyable(Type t)
		{
			// Unity's Instantiate also copies serialized List fields; here they start empty in the
			// copy.
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj != null) destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
		}

		static void Kill(GameObject root)
		{
			if (root.destroyed) return;
			Transform parent = root.transform.parent;
			foreach (GameObject g in Tree(root).ToList())
			{
				foreach (Component c in g.components.ToList()) KillComponent(c);
				g.destroyed = true;
				g.transform.destroyed = true;
				objects.Remove(g);
			}
			if (parent != null) parent.children.Remove(root.transform);
		}

		static void KillComponent(Component c)
		{
			if (c.isOn) { c.isOn = false; Call(c, "OnDisable"); }
			StopAll(c);
			c.destroyed = true;
			c.go.components.Remove(c);
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name)
		{
			MethodInfo m = Find(owner.GetType(), name, 0);
			if (m == null) { Debug.Log("Coroutine '" + name + "' couldn't be started!"); return; }
			Routine r = new Routine { owner = owner, name = name, it = (IEnumerator)m.Invoke(owner, null) };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.it.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more || r.stopped) { routines.Remove(r); return; }
			r.wait = r.it.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds w) r.until = time + w.seconds;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Routine r in routines.Where(r => r.owner == owner && r.name == name).ToList()) { r.stopped = true; routines.Remove(r); }
		}

		static void StopAll(Component c)
		{
			foreach (Routine r in routines.Where(r => ReferenceEquals(r.owner, c)).ToList()) { r.stopped = true; routines.Remove(r); }
		}

		static MethodInfo Find(Type type, string name, int arguments)
		{
			if (methods.TryGetValue((type, name, arguments), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments);
			return methods[(type, name, arguments)] = found;
		}

		/// <summary>Calls a message on a component, private or public; a missing method is passed over.</summary>
		internal static void Call(Component c, string name, params object[] args)
		{
			MethodInfo m = args.Length == 1 ? Find(c.GetType(), name, 1) ?? Find(c.GetType(), name, 0) : Find(c.GetType(), name, 0);
			if (m == null) return;
			ParameterInfo[] p = m.GetParameters();
			object[] values = p.Length == 0 ? null : new[] { p[0].ParameterType.IsInstanceOfType(args[0]) ? args[0] : Convert.ChangeType(args[0], p[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
			try { m.Invoke(c, values); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e)
		{
			errors++;
			Console.Error.WriteLine(e);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host before a frame: keys down this frame, touches, acceleration, mouse.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>
		/// Touches last a single frame, unlike Unity, where a held touch stays in the list across
		/// frames until it ends.
		/// </summary>
		internal static void EndFrame()
		{
			keysDown.Clear();
			touches.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>The asset the host registered under that path, else null.</summary>
		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }

		/// <summary>Registers an asset; a GameObject leaves the scene and becomes a prefab.</summary>
		public static void Add(string path, Object asset)
		{
			if (asset is GameObject go) Engine.MakeAsset(go);
			assets[path] = asset;
		}
	}

	/// <summary>Ints and strings kept in a plain text file, a key a line: key, type, value, tab-separated.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// The file is rewritten on every Set, whereas Unity writes PlayerPrefs to disk on Save or
		/// when the application quits.
		/// </summary>
		static string m_Path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "player.prefs";
		static Dictionary<string, object> data;

		public static string path { get { return m_Path; } set { m_Path = value; data = null; } }

		static Dictionary<string, object> Data()
		{
			if (data != null) return data;
			data = new Dictionary<string, object>();
			if (System.IO.File.Exists(m_Path))
				foreach (string line in System.IO.File.ReadAllLines(m_Path))
				{
					string[] f = line.Split('\t');
					if (f.Length == 3) data[f[0]] = f[1] == "int" ? (object)int.Parse(f[2]) : f[2];
				}
			return data;
		}

		static void Set(string key, object value)
		{
			Data()[key] = value;
			System.IO.File.WriteAllLines(m_Path, data.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return Data().ContainsKey(key); }
		public static int GetInt(string key) { return Data().TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static string GetString(string key) { return Data().TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class SystemInfo
	{
		/// <summary>Stable for this machine: a hash of its name.</summary>
		public static string deviceUniqueIdentifier
		{
			// Unity takes this value from the platform's own device id, not from a hash of the
			// machine name.
			get { return Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The type argument is ignored, whereas Unity adds the required component when the script is
	/// added.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public sealed class HideInInspector : Attribute { }
}
