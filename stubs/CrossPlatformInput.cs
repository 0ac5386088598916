// Small working replacement for the sample assets' cross-platform input: it hands on to the engine's
// Input.
using UnityEngine;

public static class CrossPlatformInput {
	public static float GetAxis (string name) { return Input.GetAxis (name); }

	public static bool GetButton (string name) { return Input.GetButton (name); }
}
