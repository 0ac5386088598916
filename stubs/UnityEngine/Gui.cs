// Plain stand-in for the engine (UnityEngine, old 4.x API): GUI elements and assets. Nothing is drawn;
// labels are kept as the frame's drawn text for the host to read.
using System.IO;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class AudioClip : Object {
	}

	public class GUISkin : ScriptableObject {
	}

	public class GUIStyle {
		public int fontSize;
	}

	public static class GUI {
		public static GUISkin skin { get; set; }

		/// <summary>
		/// While the mouse button is held inside the rect (y counted down from the top of the screen),
		/// the value at the mouse's height; else the value given.
		/// </summary>
		public static float VerticalSlider (Rect position, float value, float topValue, float bottomValue) {
			Vector2 mouse = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (!Input.mouseHeld || !position.Contains (mouse)) {
				return value;
			}
			return topValue + (mouse.y - position.y) / position.height * (bottomValue - topValue);
		}

		public static void Label (Rect position, string text, GUIStyle style) { Engine.labels.Add (text); }
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

		public Rect GetScreenRect () {
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest (Vector3 screenPosition) { return GetScreenRect ().Contains (screenPosition); }
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
		public Color color = new Color (1, 1, 1, 1);
	}

	public static class Resources {
		/// <summary>
		/// The Texture2D of Resources/name.png shipped beside the program, else null.
		/// </summary>
		public static Object Load (string name) {
			if (!File.Exists (Path.Combine (System.AppContext.BaseDirectory, "Resources", name + ".png"))) {
				return null;
			}
			return new Texture2D { name = name };
		}
	}
}
