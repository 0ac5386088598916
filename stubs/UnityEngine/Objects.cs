// Plain stand-in for the engine (UnityEngine, old 4.x API): objects, components and transforms of
// the one scene that is loaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// The engine's Instantiate names the copy with a (Clone) suffix, copies child objects and
		/// accepts components. This stub keeps the source name and copies no children. It casts the
		/// original to GameObject, so a component throws. It clones each non-Transform component
		/// shallowly.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original, copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.SetActive (source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {
					copy.components.Add (c.CopyTo (copy));
				}
			}
			return copy;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		public static void Destroy (Object obj, float seconds) {
			Engine.destroys.Add (new Engine.Timed { target = obj, at = Time.clock + seconds });
		}

		/// <summary>
		/// Gives the bare name, where the engine's ToString adds the type in brackets after it.
		/// </summary>
		public override string ToString () { return name; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent (Type type) { this.type = type; }
	}

	public class ScriptableObject : Object {
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public string tag { get; set; }
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			transform = (Transform)Attach (typeof (Transform));
			Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find (string name) {
			return Engine.scene.Find (o => o.name == name && !o.destroyed && o.activeInHierarchy);
		}

		/// <summary>
		/// Only sets the flag; the engine would also call OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true)) {
				if (GetComponent (r.type) == null) {
					AddComponent (r.type);
				}
			}
			return Attach (type);
		}

		Component Attach (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }

		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		public Component GetComponent (Type type) {
			return components.Find (c => type.IsInstanceOfType (c) && !c.destroyed);
		}

		/// <summary>
		/// Calls the named method on each behaviour of this object, as a native plug-in's message does.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour) {
					Engine.Call (c, methodName, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		/// <summary>
		/// This object's and its active descendants' components of the type.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found) where T : Component {
			foreach (Component c in t.gameObject.components) {
				if (c is T && !c.destroyed) {
					found.Add ((T)c);
				}
			}
			foreach (Transform child in t.children) {
				if (child.gameObject.activeSelf && !child.gameObject.destroyed) {
					Collect (child, found);
				}
			}
		}

		internal virtual Component CopyTo (GameObject owner) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		internal override Component CopyTo (GameObject owner) {
			MonoBehaviour b = (MonoBehaviour)base.CopyTo (owner);
			b.awoken = b.started = false;
			return b;
		}

		public static void print (object message) { Debug.Log (message); }

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.Start (this, routine, null); }

		/// <summary>
		/// Calls the named method; when it returns an IEnumerator, that runs as a coroutine.
		/// </summary>
		public Coroutine StartCoroutine (string methodName) {
			IEnumerator routine = Engine.Call (this, methodName, null) as IEnumerator;
			return routine == null ? null : Engine.Start (this, routine, methodName);
		}

		public void StopCoroutine (string methodName) {
			foreach (Coroutine c in Engine.coroutines) {
				if (c.owner == this && c.methodName == methodName) {
					c.done = true;
				}
			}
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Engine.Timed { target = this, methodName = methodName, at = Time.clock + time });
		}
	}

	public class Transform : Component {
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		/// <summary>
		/// A plain field, so setting it neither turns nor moves children, as a parent's rotation
		/// does in the engine.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// The world position; moving it carries the children along by the same offset.
		/// </summary>
		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 shift = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) {
					child.position += shift;
				}
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation (value); }
		}

		/// <summary>
		/// Reads and writes the world rotation even under a parent, where the engine's
		/// localEulerAngles is relative to the parent.
		/// </summary>
		public Vector3 localEulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		/// <summary>
		/// Turns by the Euler angles in degrees, about this object's own axes.
		/// </summary>
		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler (x, y, z); }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal double resumeAt;
		internal long resumeFrame;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}
