// Stand-in for the Unity engine (not Unity's code): the frame loop that the host drives, with
// time, coroutines, invokes, destroys, scene loads, saved preferences, logging and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>The host's handle on the engine: it runs frames and starts afresh.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string sceneToLoad;
		public static int frameCount { get; private set; }

		internal class Invocation { public MonoBehaviour owner; public string method; public float next, rate; }

		/// <summary>Clears the scene, time, saved preferences and input, as a fresh start of the game.</summary>
		public static void Reset()
		{
			Unload();
			objects.Clear(); components.Clear();
			sceneToLoad = null; SceneManager.active = ""; frameCount = 0;
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = 0;
			PlayerPrefs.DeleteAll(); Input.Reset(); Application.Reset(); RenderSettings.skybox = null;
			Advertisements.Advertisement.Reset();
		}

		/// <summary>One frame of dt real seconds.</summary>
		public static void Frame(float dt = 1 / 60f)
		{
			frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var mb in Live().Where(m => !m.started).ToList())
			{
				if (!mb.isActiveAndEnabled) continue;
				mb.started = true;
				Call(mb, "Start");
			}
			Send("Update");
			foreach (var agent in components.OfType<AI.NavMeshAgent>().ToList()) agent.Step();
			foreach (var c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (frameCount >= c.wakeFrame && Time.time >= c.wakeTime) Step(c);
			}
			foreach (var inv in invokes.ToList())
			{
				if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
				if (Time.time < inv.next) continue;
				inv.next += Math.Max(inv.rate, Time.deltaTime);
				Call(inv.owner, inv.method);
			}
			Send("LateUpdate");
			Physics.Contacts();
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			Input.EndFrame();
			if (sceneToLoad != null)
			{
				string scene = sceneToLoad;
				sceneToLoad = null;
				Unload();
				SceneManager.Load(scene);
			}
		}

		/// <summary>Destroys the scene's objects and drops what was running or due in it.</summary>
		static void Unload()
		{
			foreach (var g in objects.ToList()) DestroyNow(g);
			coroutines.Clear(); invokes.Clear(); destroys.Clear(); Physics.contacts.Clear();
		}

		/// <summary>For the host: the scene's object of that name, active or not.</summary>
		public static GameObject Find(string name) => objects.FirstOrDefault(g => !g.destroyed && g.name == name);

		/// <summary>Runs frames until the given scaled seconds have passed, or the scene changes.</summary>
		public static void Run(float seconds, float dt = 1 / 60f)
		{
			string scene = SceneManager.active;
			float end = Time.time + seconds;
			for (int i = 0; i < 200000 && Time.time < end && SceneManager.active == scene; i++) Frame(dt);
		}

		static IEnumerable<MonoBehaviour> Live() => components.OfType<MonoBehaviour>().Where(m => !m.destroyed);

		static void Send(string message)
		{
			foreach (var mb in Live().Where(m => m.started).ToList()) if (mb.isActiveAndEnabled) Call(mb, message);
		}

		internal static void Activate(Component c)
		{
			if (!(c is MonoBehaviour mb) || c.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
		}

		internal static void Deactivate(Component c)
		{
			if (!(c is MonoBehaviour mb) || !mb.awoken) return;
			coroutines.RemoveAll(r => r.owner == mb);
			if (mb.enabled) Call(mb, "OnDisable");
		}

		/// <summary>Calls a message method, public or not, declared on the script or a base class.</summary>
		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			var key = (mb.GetType(), name + "/" + args.Length);
			if (!methods.TryGetValue(key, out var m))
			{
				for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return;
			object result;
			try { result = m.Invoke(mb, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine) mb.StartCoroutine(routine);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			// Any yielded value other than WaitForSeconds, a nested IEnumerator or Coroutine
			// included, resumes on the next frame here, unlike Unity, which waits for a yielded
			// coroutine to finish.
			if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
			c.wakeFrame = frameCount + 1;
			c.wakeTime = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) destroys.Add((obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform) DestroyNow(child.gameObject);
				foreach (var c in g.components.ToList()) DestroyNow(c);
				g.transform.SetParent(null, false);
				objects.Remove(g);
			}
			else if (obj is Component c && !(c is Transform))
			{
				if (c.gameObject.activeInHierarchy) Deactivate(c);
				if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				c.gameObject.components.Remove(c);
				components.Remove(c);
				invokes.RemoveAll(i => i.owner == c);
			}
			obj.destroyed = true;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int wakeFrame;
		internal float wakeTime;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>Scaled by timeScale, as are time and every WaitForSeconds.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		/// <summary>
		/// Save does nothing, so values live only in memory until DeleteAll, unlike Unity, which
		/// writes them to disk.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() => prefs.Clear();
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message)
		{
			string text = message?.ToString() ?? "Null";
			Console.WriteLine(text);
			Application.logMessageReceived?.Invoke(text, string.Empty, LogType.Log);
		}
		/// <summary>
		/// Draws nothing here, where Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static LogCallback logMessageReceived;
		public static RuntimePlatform platform { get; set; }
		/// <summary>For the host: every address opened, and whether the game asked to quit.</summary>
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested { get; private set; }
		/// <summary>
		/// Records and prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { openedURLs.Add(url); Console.WriteLine("OpenURL " + url); }
		/// <summary>
		/// Only sets a flag for the host to read, where a Unity player would close.
		/// </summary>
		public static void Quit() => quitRequested = true;
		internal static void Reset() { openedURLs.Clear(); quitRequested = false; platform = RuntimePlatform.LinuxPlayer; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input as the host sets it: axes, the mouse and touches.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static bool wasHeld;
		public static Vector3 mousePosition { get; set; }
		public static bool mouseHeld { get; set; }
		public static readonly List<Touch> touches = new List<Touch>();
		public static void SetAxis(string name, float value) => axes[name] = value;
		public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
		/// <summary>
		/// Only button 0 is tracked; any other button always reads false here, unlike Unity, which
		/// reports each mouse button.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseHeld && !wasHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && wasHeld;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		internal static void EndFrame() => wasHeld = mouseHeld;
		internal static void Reset() { axes.Clear(); wasHeld = mouseHeld = false; mousePosition = Vector3.zero; touches.Clear(); }
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }
	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		internal static string active = "";
		/// <summary>Raised once the old scene is gone: the host builds the named scene's objects here.</summary>
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
		public static Scene GetActiveScene() => new Scene { name = active };
		internal static void Load(string name)
		{
			active = name;
			Console.WriteLine("Scene loaded: " + name);
			sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
		}
	}
}
