// Small working replacement for the sample assets' aeroplane flight model, written from what
// AeroplaneUserControl calls: Move, RollAngle, PitchAngle and Throttle, on the transform and
// Time.deltaTime.
using System;
using UnityEngine;

public class AeroplaneController : MonoBehaviour {
	public float maxSpeed = 60;
	public float turnRate = 60;
	public float throttleRate = 1;
	public float airBrakeFactor = 0.5f;

	/// <summary>
	/// Radians; positive with the right wing raised by a roll to the left.
	/// </summary>
	public float RollAngle {
		get { return (float)Math.Atan2 (transform.TransformDirection (Vector3.right).y, transform.TransformDirection (Vector3.up).y); }
	}

	/// <summary>
	/// Radians; positive with the nose up.
	/// </summary>
	public float PitchAngle {
		get { return (float)Math.Asin (Mathf.Clamp (transform.forward.y, -1, 1)); }
	}

	/// <summary>
	/// From 0 to 1.
	/// </summary>
	public float Throttle { get; private set; }

	/// <summary>
	/// Each input from -1 to 1 turns the plane at up to turnRate degrees a second, or moves the
	/// throttle at up to throttleRate a second; the plane then flies along its forward at a speed
	/// that grows with the throttle, less with the air brakes on.
	/// </summary>
	public void Move (float roll, float pitch, float yaw, float throttle, bool airBrakes) {
		float dt = Time.deltaTime;
		Throttle = Mathf.Clamp (Throttle + throttle * throttleRate * dt, 0, 1);
		transform.Rotate (-pitch * turnRate * dt, yaw * turnRate * dt, roll * turnRate * dt);
		float speed = Throttle * maxSpeed * (airBrakes ? airBrakeFactor : 1);
		transform.position += transform.forward * speed * dt;
	}
}
