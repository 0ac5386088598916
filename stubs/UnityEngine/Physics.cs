// Plain stand-in for the engine (UnityEngine, old 4.x API): box colliders, a force-driven rigidbody,
// rays and an orthographic camera of one world unit a pixel. No other physics is simulated.
using System;

namespace UnityEngine {

	/// <summary>
	/// A box centred on its object's position, along the world's axes.
	/// </summary>
	public class Collider : Component {
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }

		internal bool Overlaps (Collider other) {
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}
	}

	public class WheelCollider : Component {
		public float motorTorque;
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
		public Collider collider { get; internal set; }
	}

	/// <summary>
	/// Mass 1; forces are integrated into a velocity that moves the body each fixed step. Gravity is
	/// only stored: there is no ground to fall on.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity = true;
		internal Vector3 force;

		public void AddRelativeForce (Vector3 relativeForce) { force += transform.rotation * relativeForce; }

		internal void Step (float dt) {
			velocity += force * dt;
			force = Vector3.zero;
			transform.position += velocity * dt;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray, out hit, float.PositiveInfinity); }

		/// <summary>
		/// The nearest collider of an active object whose box the ray enters within the distance.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			foreach (Collider c in Engine.Active<Collider> ()) {
				float t = Enters (c, ray);
				if (!float.IsInfinity (t) && t <= maxDistance && (hit.collider == null || t < hit.distance)) {
					hit.collider = c;
					hit.distance = t;
				}
			}
			return hit.collider != null;
		}

		static float Enters (Collider c, Ray ray) {
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
			float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (d[i]) < 1e-9f) {
					if (o[i] < lo[i] || o[i] > hi[i]) {
						return float.PositiveInfinity;
					}
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				enter = Math.Max (enter, Math.Min (t1, t2));
				leave = Math.Min (leave, Math.Max (t1, t2));
			}
			return enter <= leave && enter >= 0 ? enter : float.PositiveInfinity;
		}
	}

	/// <summary>
	/// An orthographic camera, one world unit a pixel, looking along its forward.
	/// </summary>
	public class Camera : Behaviour {
		public Ray ScreenPointToRay (Vector3 point) {
			Vector3 offset = new Vector3 (point.x - Screen.width / 2f, point.y - Screen.height / 2f, 0);
			return new Ray (transform.position + transform.rotation * offset, transform.forward);
		}

		/// <summary>
		/// Host call: the screen point at which this camera sees the world point.
		/// </summary>
		public Vector3 WorldToScreenPoint (Vector3 point) {
			Vector3 local = Quaternion.Inverse (transform.rotation) * (point - transform.position);
			return new Vector3 (local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
		}
	}
}
