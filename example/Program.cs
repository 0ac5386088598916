/*
 * Plays the game from text commands. Main sends the engine's log to the console, registers the
 * scenes and loads the menu, then passes each line of standard input to Do until the input ends.
 * Do splits a line into words and turns it into engine calls, some of which run frames themselves.
 * Named, Number and missing words raise the exceptions that Do catches and prints, so a bad line
 * leaves the loop running. Fill is also used by Scenes: it wires a script's empty public object
 * fields to scene objects or to new placeholders.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: it does the engine's part of starting the game, loading "MenuPage", then plays it from
/// commands read one a line from standard input, printing everything the game logs.
/// </summary>
public static class Host {
	public static void Main () {
		// Echo is set before anything loads, so the first "Loaded scene" line is printed too.
		Engine.Echo = Console.WriteLine;
		Scenes.Register ();
		// The load goes through Do, so the menu also gets one frame, and its scripts run Awake and
		// Start before the first command.
		Do ("load MenuPage");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Do (line);
		}
	}

	/// <summary>
	/// Carries out one command; an unknown command or name prints an error line.
	/// </summary>
	public static void Do (string line) {
		// Runs of spaces collapse. For example, "show  Fog   Parent2" gives rest "Fog Parent2", so
		// names are matched with single spaces.
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = w.Length > 1 ? string.Join (" ", w.Skip (1)) : "";
		try {
			switch (w.Length == 0 ? "" : w[0]) {
			case "":
				break;
			case "load":
				Engine.Load (rest);
				Engine.Frame ();
				break;
			case "click":
				// Click runs its own frame, so no Frame call follows here.
				Engine.Click (ScreenPoint (Named (rest)));
				break;
			case "touch":
				Engine.TouchAt (new Vector2 (Number (w[1]), Number (w[2])));
				Engine.Frame ();
				break;
			case "release":
				Engine.Release ();
				Engine.Frame ();
				break;
			case "input":
				// The last word is the value and the words between it and the command are the axis
				// name. For example, "input Mouse X 0.5" holds "Mouse X" at 0.5. No frame runs,
				// and the value lasts until it is set again.
				Engine.Hold (string.Join (" ", w.Skip (1).Take (w.Length - 2)), Number (w[w.Length - 1]));
				break;
			case "wait":
				Engine.Run (Number (w[1]));
				break;
			case "pref":
				// Whole-number text is stored as an int and anything else as a string. For
				// example, "pref coins 50" stores the int 50, and "pref name Ace 1" stores the
				// string "Ace 1".
				string value = string.Join (" ", w.Skip (2));
				int whole;
				if (int.TryParse (value, out whole)) {
					PlayerPrefs.SetInt (w[1], whole);
				} else {
					PlayerPrefs.SetString (w[1], value);
				}
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.All) {
					Console.WriteLine (pref.Key + " = " + pref.Value);
				}
				break;
			case "send":
				Named (w[1]).SendMessage (w[2], w.Length > 3 ? string.Join (" ", w.Skip (3)) : null);
				break;
			case "spawn":
				Spawn (w[1], w.Skip (2).ToArray ());
				break;
			case "show":
				Show (Named (rest));
				break;
			default:
				throw new ArgumentException ("unknown command " + w[0]);
			}
		} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException) {
			Console.WriteLine ("Error: " + e.Message);
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way under any locale.
	/// </summary>
	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }

	static GameObject Named (string name) {
		GameObject o = Engine.FindAny (name);
		if (o == null) {
			throw new ArgumentException ("no object named " + name);
		}
		return o;
	}

	/// <summary>
	/// Inside a GUITexture button's screen rect; else, for an object with a collider or none, where
	/// the scene's camera sees it.
	/// </summary>
	public static Vector2 ScreenPoint (GameObject o) {
		// For example, a GUITexture at (0.4, 0.3) with the inset (-64, -32, 128, 64) on a 1280 by
		// 720 screen has the rect (448, 184, 128, 64), and the centre (512, 216) is returned.
		if (o.guiTexture != null && o.GetComponent<Collider> () == null) {
			Rect r = o.guiTexture.GetScreenRect ();
			return new Vector2 (r.x + r.width / 2, r.y + r.height / 2);
		}
		// Takes the first object in scene order that has a Camera, whether active or not.
		Camera cam = Engine.Objects.Select (c => c.GetComponent<Camera> ()).FirstOrDefault (c => c != null);
		if (cam == null) {
			throw new ArgumentException ("no camera in the scene");
		}
		return cam.WorldToScreenPoint (o.transform.position);
	}

	static void Spawn (string name, string[] componentNames) {
		GameObject o = new GameObject (name);
		foreach (string componentName in componentNames) {
			// Looks in the Game assembly first and then among the UnityEngine stubs, so "Collider"
			// falls through to UnityEngine.Collider.
			Type type = Type.GetType (componentName + ", Game") ?? Type.GetType ("UnityEngine." + componentName + ", Stubs");
			if (type == null || !typeof (Component).IsAssignableFrom (type)) {
				throw new ArgumentException ("no component named " + componentName);
			}
			Fill (o.AddComponent (type));
		}
	}

	/// <summary>
	/// Gives each empty public reference field of a script the scene's object of the field's name,
	/// else a blank placeholder of its type.
	/// </summary>
	public static T Fill<T> (T script) where T : Component {
		foreach (FieldInfo f in script.GetType ().GetFields ()) {
			// Skips fields that are not UnityEngine.Object types or that already hold a value, so
			// references set before Fill are kept.
			if (!typeof (UnityEngine.Object).IsAssignableFrom (f.FieldType) || f.GetValue (script) != null) {
				continue;
			}
			GameObject o = Engine.FindAny (f.Name);
			if (f.FieldType == typeof (GameObject)) {
				f.SetValue (script, o ?? new GameObject (f.Name));
			} else if (typeof (Component).IsAssignableFrom (f.FieldType)) {
				o = o ?? new GameObject (f.Name);
				// Reuses the object's own component of that type, else adds one. When no scene
				// object has the field's name, a new object of that name carries the component.
				f.SetValue (script, o.GetComponent (f.FieldType) ?? o.AddComponent (f.FieldType));
			} else {
				// Other asset types, such as Texture2D, get a new blank instance.
				f.SetValue (script, Activator.CreateInstance (f.FieldType));
			}
		}
		return script;
	}

	static void Show (GameObject o) {
		Console.WriteLine (o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + ", tag " + o.tag + ", position "
			+ o.transform.position + ", rotation " + o.transform.rotation.eulerAngles);
		GUITexture texture = o.guiTexture;
		if (texture != null) {
			Console.WriteLine ("  alpha " + texture.color.a + ", texture " + texture.texture);
		}
		GUIText text = o.GetComponent<GUIText> ();
		if (text != null) {
			Console.WriteLine ("  text \"" + text.text + "\", alpha " + text.color.a);
		}
		foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour> ()) {
			// DeclaredOnly limits the list to the script's own public fields, leaving out
			// inherited ones. Static fields are read without an instance.
			foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)) {
				Console.WriteLine ("  " + script.GetType ().Name + "." + f.Name + " = " + f.GetValue (f.IsStatic ? null : script));
			}
		}
	}
}
