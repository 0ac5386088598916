// Plain stand-in for the engine (UnityEngine, old 4.x API): the frame loop, scene loading, time,
// input, saved values and logging, with the host calls that the start and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		internal static double clock;
		public static float time { get { return (float)clock; } }
	}

	public static class Screen {
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// Axes and buttons are held by the host. The first touch also drives the mouse, as on a phone.
	/// </summary>
	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static List<Touch> touches = new List<Touch> ();
		internal static bool mouseDown, mouseHeld;
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Count; } }

		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}

		public static bool GetButton (string buttonName) { return GetAxis (buttonName) != 0; }

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }

		public static Touch GetTouch (int index) { return touches[index]; }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The scene is swapped at the end of the current frame.
		/// </summary>
		public static void LoadLevel (string name) { Engine.pendingLevel = name; }

		public static void OpenURL (string url) { Debug.Log ("OpenURL " + url); }
	}

	public static class Debug {
		public static void Log (object message) { Engine.Write (message + ""); }

		public static void LogError (object message) { Engine.Write ("Error: " + message); }
	}

	/// <summary>
	/// Saved values, kept in memory.
	/// </summary>
	public static class PlayerPrefs {
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static int GetInt (string key) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : 0; }

		public static void SetInt (string key, int value) { values[key] = value; }

		public static string GetString (string key) { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : ""; }

		public static void SetString (string key, string value) { values[key] = value; }

		/// <summary>
		/// Host call: every saved key with its value.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
	}

	/// <summary>
	/// The engine's loop and the host calls.
	/// </summary>
	public static class Engine {
		internal class Timed {
			public Object target;
			public string methodName;
			public double at;
		}

		public const float FrameTime = 1 / 60f, FixedTime = 0.02f;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<Timed> invokes = new List<Timed> (), destroys = new List<Timed> ();
		internal static string pendingLevel;
		internal static List<string> labels = new List<string> ();
		static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		static long frame;
		static double fixedOwed;

		/// <summary>
		/// Every line the game logs, in order; Echo, when set, also gets each as it is written.
		/// </summary>
		public static List<string> Log = new List<string> ();
		public static Action<string> Echo;

		/// <summary>
		/// The text drawn by the last frame's OnGUI.
		/// </summary>
		public static IList<string> Labels { get { return labels; } }

		static Engine () { Reset (); }

		internal static void Write (string line) {
			Log.Add (line);
			if (Echo != null) {
				Echo (line);
			}
		}

		/// <summary>
		/// Clears the scene, time, input, saved values and log; the registered scenes stay.
		/// </summary>
		public static void Reset () {
			Unload ();
			labels.Clear ();
			Log.Clear ();
			PlayerPrefs.values.Clear ();
			Input.axes.Clear ();
			Input.touches.Clear ();
			Input.mouseDown = Input.mouseHeld = false;
			Input.mousePosition = Vector3.zero;
			Time.timeScale = 1;
			Time.clock = fixedOwed = Time.deltaTime = 0;
			Screen.width = 1280;
			Screen.height = 720;
			GUI.skin = null;
			pendingLevel = Application.loadedLevelName = null;
		}

		static void Unload () {
			foreach (GameObject o in scene.ToArray ()) {
				Remove (o);
			}
			coroutines.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			touching.Clear ();
		}

		public static void Register (string sceneName, Action build) { builders[sceneName] = build; }

		/// <summary>
		/// Destroys every object of the scene and builds the named one now.
		/// </summary>
		public static void Load (string sceneName) {
			pendingLevel = null;
			Unload ();
			Action build;
			if (!builders.TryGetValue (sceneName ?? "", out build)) {
				Debug.LogError ("Scene '" + sceneName + "' does not exist");
				return;
			}
			Application.loadedLevelName = sceneName;
			Write ("Loaded scene " + sceneName);
			build ();
		}

		public static IEnumerable<GameObject> Objects { get { return scene.ToArray (); } }

		/// <summary>
		/// The first object of the scene with that name, active or not.
		/// </summary>
		public static GameObject FindAny (string name) { return scene.Find (o => o.name == name); }

		internal static IEnumerable<T> Active<T> () where T : Component {
			return scene.Where (o => !o.destroyed && o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).Where (c => !c.destroyed).ToArray ();
		}

		/// <summary>
		/// One frame of 1/60 s of unscaled time.
		/// </summary>
		public static void Frame () {
			frame++;
			foreach (MonoBehaviour b in Active<MonoBehaviour> ().Where (b => !b.awoken)) {
				b.awoken = true;
				Message (b, "Awake");
			}
			foreach (MonoBehaviour b in Active<MonoBehaviour> ().Where (b => !b.started)) {
				b.started = true;
				Message (b, "Start");
			}
			double step = FrameTime * Time.timeScale;
			Time.clock += step;
			for (fixedOwed += step; fixedOwed >= FixedTime - 1e-9; fixedOwed -= FixedTime) {
				Time.deltaTime = FixedTime;
				SendAll ("FixedUpdate");
				foreach (Rigidbody body in Active<Rigidbody> ()) {
					body.Step (FixedTime);
				}
				Contacts ();
			}
			Time.deltaTime = (float)step;
			Camera first = Active<Camera> ().FirstOrDefault ();
			RaycastHit hit;
			if (Input.mouseDown && first != null && Physics.Raycast (first.ScreenPointToRay (Input.mousePosition), out hit)) {
				Send (hit.collider.gameObject, "OnMouseDown", null);
			}
			SendAll ("Update");
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (!c.done && Alive (c.owner) && Time.clock >= c.resumeAt && frame >= c.resumeFrame) {
					Step (c);
				}
			}
			coroutines.RemoveAll (c => c.done || !Alive (c.owner));
			foreach (Timed t in Due (invokes)) {
				Call (t.target, t.methodName, null);
			}
			labels.Clear ();
			SendAll ("OnGUI");
			foreach (Timed t in Due (destroys)) {
				Remove (t.target);
			}
			Input.mouseDown = false;
			for (int i = Input.touches.Count - 1; i >= 0; i--) {
				Touch t = Input.touches[i];
				if (t.phase == TouchPhase.Ended) {
					Input.touches.RemoveAt (i);
				} else {
					t.phase = TouchPhase.Stationary;
					Input.touches[i] = t;
				}
			}
			if (pendingLevel != null) {
				Load (pendingLevel);
			}
		}

		/// <summary>
		/// Runs frames for that many seconds of unscaled time.
		/// </summary>
		public static void Run (float seconds) {
			for (float t = 0; t < seconds - 1e-4f; t += FrameTime) {
				Frame ();
			}
		}

		/// <summary>
		/// Holds an axis or button at the value; 0 lets it go.
		/// </summary>
		public static void Hold (string name, float value) { Input.axes[name] = value; }

		/// <summary>
		/// One frame with the mouse button pressed at the screen point.
		/// </summary>
		public static void Click (Vector2 point) {
			Input.mousePosition = point;
			Input.mouseDown = Input.mouseHeld = true;
			Frame ();
			Input.mouseHeld = false;
		}

		/// <summary>
		/// Holds the first touch at the screen point: Began, then Stationary each frame.
		/// </summary>
		public static void TouchAt (Vector2 point) {
			if (Input.touches.Count == 0) {
				Input.touches.Add (new Touch { phase = TouchPhase.Began, position = point });
				Input.mouseDown = true;
			} else {
				Input.touches[0] = new Touch { phase = Input.touches[0].phase, position = point };
			}
			Input.mousePosition = point;
			Input.mouseHeld = true;
		}

		/// <summary>
		/// Ends the touch: it reads Ended for the next frame, and the mouse button is let go.
		/// </summary>
		public static void Release () {
			if (Input.touches.Count > 0) {
				Input.touches[0] = new Touch { phase = TouchPhase.Ended, position = Input.touches[0].position };
			}
			Input.mouseHeld = false;
		}

		static IEnumerable<Timed> Due (List<Timed> timers) {
			Timed[] due = timers.Where (t => Time.clock >= t.at).ToArray ();
			timers.RemoveAll (due.Contains);
			return due.Where (t => !t.target.destroyed);
		}

		static bool Alive (Component c) { return !c.destroyed && !c.gameObject.destroyed; }

		static void Remove (Object target) {
			target.destroyed = true;
			GameObject o = target as GameObject;
			if (o == null) {
				((Component)target).gameObject.components.Remove ((Component)target);
				return;
			}
			foreach (Component c in o.components) {
				c.destroyed = true;
			}
			foreach (Transform child in o.transform.children.ToArray ()) {
				Remove (child.gameObject);
			}
			o.transform.parent = null;
			scene.Remove (o);
		}

		static void Contacts () {
			Collider[] all = Active<Collider> ().ToArray ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < all.Length; i++) {
				for (int j = i + 1; j < all.Length; j++) {
					Collider a = all[i], b = all[j];
					if (a.gameObject != b.gameObject && (a.rigidbody != null || b.rigidbody != null) && a.Overlaps (b)) {
						now.Add (Tuple.Create (a, b));
					}
				}
			}
			Tuple<Collider, Collider>[] begun = now.Where (p => !touching.Contains (p)).ToArray ();
			touching = now;
			foreach (Tuple<Collider, Collider> p in begun) {
				if (p.Item1.isTrigger || p.Item2.isTrigger) {
					Send (p.Item1.gameObject, "OnTriggerEnter", p.Item2);
					Send (p.Item2.gameObject, "OnTriggerEnter", p.Item1);
				} else {
					Send (p.Item1.gameObject, "OnCollisionEnter", new Collision { gameObject = p.Item2.gameObject, collider = p.Item2 });
					Send (p.Item2.gameObject, "OnCollisionEnter", new Collision { gameObject = p.Item1.gameObject, collider = p.Item1 });
				}
			}
		}

		static void SendAll (string message) {
			foreach (MonoBehaviour b in Active<MonoBehaviour> ()) {
				Message (b, message);
			}
		}

		static void Send (GameObject o, string message, object value) {
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ()) {
				Message (b, message, value);
			}
		}

		/// <summary>
		/// An engine message reaches only behaviours of active objects that still stand.
		/// </summary>
		static void Message (MonoBehaviour b, string message, object value = null) {
			if (Alive (b) && b.gameObject.activeInHierarchy) {
				Call (b, message, value);
			}
		}

		/// <summary>
		/// Calls the named method, public or private, if the object has it. An exception is logged
		/// and the game goes on, as in the engine.
		/// </summary>
		internal static object Call (Object target, string methodName, object value) {
			MethodInfo m = Method (target.GetType (), methodName);
			if (m == null) {
				return null;
			}
			try {
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return null;
			}
		}

		static MethodInfo Method (Type type, string methodName) {
			string key = type.FullName + "." + methodName;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType) {
					m = t.GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				}
				methods[key] = m;
			}
			return m;
		}

		internal static Coroutine Start (MonoBehaviour owner, IEnumerator routine, string methodName) {
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add (c);
			Step (c);
			return c;
		}

		/// <summary>
		/// Runs the coroutine to its next yield: WaitForSeconds waits on scaled time, anything else
		/// a frame.
		/// </summary>
		static void Step (Coroutine c) {
			try {
				if (!c.routine.MoveNext ()) {
					c.done = true;
					return;
				}
			} catch (Exception e) {
				Debug.LogError (e);
				c.done = true;
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : Time.clock + wait.seconds;
			c.resumeFrame = wait == null ? frame + 1 : 0;
		}
	}
}
