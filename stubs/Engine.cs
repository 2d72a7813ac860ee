// Stand-in for Unity's player loop and its static services (Time, Input, Screen, Application,
// PlayerPrefs, Resources, WaitForSeconds). It is not Unity: there is no renderer and no physics;
// the host program (example/) builds the scenes, sets the input and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly Dictionary<IEnumerator, float> resumeAt = new Dictionary<IEnumerator, float>();
		static bool loading;
		static object pendingLevel;
		static string lastLog;
		static int repeats;

		/// <summary>The build list, by index, and what builds a scene of it.</summary>
		public static string[] Scenes = new string[0];
		public static Action<string> Build;

		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g); } }

		/// <summary>A new run: no scene, saved preferences and input cleared, the clock at zero.</summary>
		public static void Reset()
		{
			Unload();
			PlayerPrefs.values.Clear();
			Input.Reset();
			Time.time = Time.timeSinceLevelLoad = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			pendingLevel = null;
		}

		/// <summary>Writes a line, after the count of the line before if that one repeated.</summary>
		public static void Log(string message)
		{
			if (message == lastLog) { repeats++; return; }
			Flush();
			Console.WriteLine(message);
			lastLog = message;
		}

		public static void Flush()
		{
			if (repeats > 0) Console.WriteLine("  (repeated " + repeats + " more times)");
			repeats = 0;
			lastLog = null;
		}

		internal static void RequestLoad(object level) { pendingLevel = level; }

		/// <summary>Loads a scene of the build list now, by name or index; false if there is none.</summary>
		public static bool Load(object level)
		{
			int index = level is int i ? i : Array.IndexOf(Scenes, level);
			if (index < 0 || index >= Scenes.Length)
			{
				Log("Level '" + level + "' couldn't be loaded because it is not in the build list.");
				return false;
			}
			Unload();
			Application.loadedLevel = index;
			Application.loadedLevelName = Scenes[index];
			Time.timeSinceLevelLoad = 0;
			loading = true;
			Build(Scenes[index]);
			loading = false;
			foreach (GameObject g in objects.ToList()) if (g.activeInHierarchy) Awaken(g);
			return true;
		}

		static void Unload()
		{
			foreach (GameObject g in objects) Kill(g);
			objects.Clear();
			coroutines.Clear();
			resumeAt.Clear();
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform child in g.transform.children) Kill(child.gameObject);
		}

		internal static void Awaken(GameObject g)
		{
			if (loading || !g.activeInHierarchy) return;
			foreach (MonoBehaviour m in g.Components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList())
			{
				m.awoken = true;
				Send(m, "Awake");
			}
			foreach (Transform child in g.transform.children.ToList()) Awaken(child.gameObject);
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Calls a script's message if it has one; a message that returns IEnumerator runs
		/// as a coroutine. An exception is written, as Unity's console would, and play goes on.</summary>
		internal static void Send(MonoBehaviour m, string message, params object[] args)
		{
			string key = m.GetType().FullName + "." + message;
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = m.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
					args.Select(a => a.GetType()).ToArray(), null);
			if (method == null) return;
			try
			{
				if (method.Invoke(m, args) is IEnumerator routine) Step(m, routine);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + m.GetType().Name + "." + message + ")");
			}
		}

		static void Step(MonoBehaviour m, IEnumerator routine)
		{
			coroutines.RemoveAll(p => p.Value == routine);
			if (!routine.MoveNext()) return;
			resumeAt[routine] = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
			coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(m, routine));
		}

		static IEnumerable<MonoBehaviour> Live(List<MonoBehaviour> scripts)
		{
			return scripts.Where(m => m && m.enabled && m.gameObject.activeInHierarchy);
		}

		/// <summary>One frame of 0.02 s: Start, Update, coroutines, LateUpdate, OnGUI, then the
		/// destroys and the scene load asked for during the frame.</summary>
		public static void Frame()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.BeginFrame();
			List<MonoBehaviour> scripts = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.Components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour m in Live(scripts).Where(m => !m.started).ToList())
			{
				m.started = true;
				Send(m, "Start");
			}
			foreach (MonoBehaviour m in Live(scripts)) if (m.started) Send(m, "Update");
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> p in coroutines.ToList())
				if (p.Key && p.Key.gameObject.activeInHierarchy && resumeAt.ContainsKey(p.Value) && Time.time >= resumeAt[p.Value] - 1e-4f)
					Step(p.Key, p.Value);
			foreach (MonoBehaviour m in Live(scripts)) if (m.started) Send(m, "LateUpdate");
			GUI.BeginFrame();
			foreach (MonoBehaviour m in Live(scripts)) if (m.started) Send(m, "OnGUI");
			foreach (Object o in destroyQueue.ToList())
			{
				if (o is GameObject g) { Kill(g); g.transform.SetParent(null, false); }
				else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
			destroyQueue.Clear();
			objects.RemoveAll(g => g.destroyed);
			Input.EndFrame();
			if (pendingLevel != null)
			{
				object level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>A contact between a and b: OnCollisionEnter to the scripts of both, each told of
		/// the other's collider.</summary>
		public static void Contact(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			foreach (MonoBehaviour m in a.Components.OfType<MonoBehaviour>().ToList()) Send(m, "OnCollisionEnter", new Collision(cb));
			foreach (MonoBehaviour m in b.Components.OfType<MonoBehaviour>().ToList()) Send(m, "OnCollisionEnter", new Collision(ca));
		}

		/// <summary>a and b enter (or leave) each other's trigger: OnTriggerEnter (OnTriggerExit)
		/// to the scripts of both, with the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b, bool enter)
		{
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			foreach (MonoBehaviour m in a.Components.OfType<MonoBehaviour>().ToList()) Send(m, message, cb);
			foreach (MonoBehaviour m in b.Components.OfType<MonoBehaviour>().ToList()) Send(m, message, ca);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input as the host sets it between frames; positions are Unity's, from the bottom
	/// left.</summary>
	public static class Input
	{
		class Finger { public int id; public Vector2 position, last; public bool began, lifted; }

		static readonly List<Finger> fingers = new List<Finger>();
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static Vector2? hold, lastMouse;
		static Vector2 mouseDelta;
		internal static Vector2? click;

		public static Vector3 acceleration;
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString().ToLowerInvariant()); }
		internal static Vector2? HeldMouse { get { return hold; } }

		public static float GetAxis(string axis)
		{
			return axis == "Mouse X" ? mouseDelta.x * 0.1f : axis == "Mouse Y" ? mouseDelta.y * 0.1f : 0;
		}

		public static void SetKey(string name, bool isDown)
		{
			if (isDown && held.Add(name)) down.Add(name);
			if (!isDown) held.Remove(name);
		}

		public static void SetTouch(int id, float x, float y)
		{
			Finger f = fingers.FirstOrDefault(g => g.id == id && !g.lifted);
			if (f == null) fingers.Add(f = new Finger { id = id, last = new Vector2(x, y) });
			f.position = new Vector2(x, y);
		}

		public static bool LiftTouch(int id)
		{
			Finger f = fingers.FirstOrDefault(g => g.id == id && !g.lifted);
			if (f != null) f.lifted = true;
			return f != null;
		}

		/// <summary>The GUI's mouse, from the top left: a click for the next frame, or a held button.</summary>
		public static void Click(float x, float y) { click = new Vector2(x, y); }
		public static void Hold(Vector2? at) { hold = at; }

		internal static void Reset()
		{
			fingers.Clear(); held.Clear(); down.Clear();
			hold = lastMouse = click = null;
			touches = new Touch[0];
			acceleration = Vector3.zero;
		}

		internal static void BeginFrame()
		{
			List<Touch> list = new List<Touch>();
			foreach (Finger f in fingers)
			{
				TouchPhase phase = !f.began ? TouchPhase.Began : f.lifted ? TouchPhase.Ended
					: (f.position.x != f.last.x || f.position.y != f.last.y) ? TouchPhase.Moved : TouchPhase.Stationary;
				list.Add(new Touch { fingerId = f.id, position = f.position, phase = phase });
			}
			touches = list.ToArray();
			// The axes follow the first finger, or else the held mouse (turned to Unity's bottom left).
			Vector2? mouse = hold.HasValue ? new Vector2(hold.Value.x, Screen.height - hold.Value.y) : (Vector2?)null;
			mouseDelta = fingers.Count > 0 ? fingers[0].position - fingers[0].last
				: mouse.HasValue && lastMouse.HasValue ? mouse.Value - lastMouse.Value : new Vector2(0, 0);
			lastMouse = mouse;
		}

		internal static void EndFrame()
		{
			foreach (Finger f in fingers) { f.last = f.position; f.began = true; }
			fingers.RemoveAll(f => f.lifted && touches.Any(t => t.fingerId == f.id && t.phase == TouchPhase.Ended));
			down.Clear();
			click = null;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void OpenURL(string url) { Engine.Log("OpenURL: " + url); }
		public static void Quit() { Engine.Log("Application.Quit"); }
	}

	/// <summary>Saved preferences, kept for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void Save() { }
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
	}

	/// <summary>Assets under Resources/ beside the program, by path without extension: .png gives a
	/// Texture2D, .wav an AudioClip, .ttf a Font; null where there is none.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object asset)) return asset;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
			switch (file == null ? "" : Path.GetExtension(file))
			{
				case ".png": asset = new Texture2D(); break;
				case ".wav": asset = new AudioClip(); break;
				case ".ttf": asset = new Font(); break;
				default: return null;
			}
			asset.name = path;
			return loaded[path] = asset;
		}
	}
}
