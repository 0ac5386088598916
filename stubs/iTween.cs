// Small working replacement for iTween, the tween library, written from the game's calls: MoveTo,
// RotateTo and FadeTo with "time", "delay" and "easetype", on the engine's scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One tween, a component on its target: after the delay it takes the value from where it stands
/// to the target over the time, along the curve, and removes itself when done. A tween that starts
/// takes over the axes it sets from older tweens of the same kind on that object.
/// </summary>
public class iTween : MonoBehaviour {
	public enum EaseType { easeInExpo, easeOutQuad, easeInOutQuad, easeOutExpo, easeInOutExpo }

	enum Kind { Move, Rotate, Fade }

	Kind kind;
	float?[] to;
	float time, delay, created;
	EaseType ease;
	bool running;
	Vector3 from;
	List<Behaviour> faded;
	List<float> fadedFrom;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Add (target, Kind.Move, args, "x", "y", "z"); }

	public static void RotateTo (GameObject target, Hashtable args) { Add (target, Kind.Rotate, args, "x", "y", "z"); }

	/// <summary>
	/// Fades the colour alpha of every GUITexture and GUIText on the object and its children.
	/// </summary>
	public static void FadeTo (GameObject target, Hashtable args) { Add (target, Kind.Fade, args, "alpha"); }

	static void Add (GameObject target, Kind kind, Hashtable args, params string[] keys) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.to = Array.ConvertAll (keys, k => args.ContainsKey (k) ? Number (args[k]) : (float?)null);
		tween.time = args.ContainsKey ("time") ? Number (args["time"]) : 1;
		tween.delay = args.ContainsKey ("delay") ? Number (args["delay"]) : 0;
		object ease = args["easetype"] ?? EaseType.easeOutExpo;
		tween.ease = ease is EaseType ? (EaseType)ease : (EaseType)Enum.Parse (typeof (EaseType), (string)ease);
		tween.created = Time.time;
	}

	static float Number (object value) { return Convert.ToSingle (value); }

	void Update () {
		float elapsed = Time.time - created - delay;
		if (elapsed < 0) {
			return;
		}
		if (!running) {
			Begin ();
		}
		float t = time <= 0 ? 1 : Math.Min (elapsed / time, 1);
		Apply (Curve (ease, t));
		if (t >= 1) {
			Destroy (this);
			running = false;
		}
	}

	void Begin () {
		running = true;
		foreach (iTween other in gameObject.GetComponents<iTween> ()) {
			if (other != this && other.running && other.kind == kind) {
				for (int i = 0; i < to.Length; i++) {
					other.to[i] = to[i] == null ? other.to[i] : null;
				}
			}
		}
		from = kind == Kind.Move ? transform.position : transform.rotation.eulerAngles;
		if (kind == Kind.Fade) {
			faded = new List<Behaviour> (GetComponentsInChildren<GUITexture> ());
			faded.AddRange (GetComponentsInChildren<GUIText> ());
			fadedFrom = faded.ConvertAll (Alpha);
		}
	}

	void Apply (float eased) {
		if (kind == Kind.Fade) {
			for (int i = 0; i < faded.Count; i++) {
				if (to[0] != null) {
					SetAlpha (faded[i], fadedFrom[i] + (to[0].Value - fadedFrom[i]) * eased);
				}
			}
			return;
		}
		float[] v = { from.x, from.y, from.z };
		Vector3 now = kind == Kind.Move ? transform.position : transform.rotation.eulerAngles;
		float[] current = { now.x, now.y, now.z };
		for (int i = 0; i < 3; i++) {
			if (to[i] == null) {
				v[i] = current[i];
				continue;
			}
			// Angles take the shorter way round.
			float change = to[i].Value - v[i];
			if (kind == Kind.Rotate) {
				change = ((change % 360) + 540) % 360 - 180;
			}
			v[i] += change * eased;
		}
		if (kind == Kind.Move) {
			transform.position = new Vector3 (v[0], v[1], v[2]);
		} else {
			transform.rotation = Quaternion.Euler (v[0], v[1], v[2]);
		}
	}

	static float Alpha (Behaviour element) {
		return element is GUITexture ? ((GUITexture)element).color.a : ((GUIText)element).color.a;
	}

	static void SetAlpha (Behaviour element, float alpha) {
		GUITexture texture = element as GUITexture;
		if (texture != null) {
			texture.color.a = alpha;
		} else {
			((GUIText)element).color.a = alpha;
		}
	}

	static float Curve (EaseType ease, float t) {
		switch (ease) {
		case EaseType.easeInExpo:
			return t <= 0 ? 0 : (float)Math.Pow (2, 10 * (t - 1));
		case EaseType.easeOutQuad:
			return t * (2 - t);
		case EaseType.easeInOutQuad:
			return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
		case EaseType.easeOutExpo:
			return t >= 1 ? 1 : 1 - (float)Math.Pow (2, -10 * t);
		default:
			return t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? (float)Math.Pow (2, 20 * t - 10) / 2 : (2 - (float)Math.Pow (2, -20 * t + 10)) / 2;
		}
	}
}
