/*
 * Flies the object with keyboard axes. Update sets speed from the Jump axis, or pins it at
 * maxSpeed above altitude 190. FixedUpdate pitches, yaws and moves the transform forward at that
 * speed. The pitch and turn limits compare raw quaternion components, not degrees.
 */
using UnityEngine;

public class FlightMove : MonoBehaviour {

	private float currentAlitude;
	private float currentSpeed;
	private bool isTakenOff;
	private Vector3 changeDirection;
	private float angleIncline;

	private float maxSpeed = 100f;
	public float force = 10f;
	private float maxAngleIncline = 50f;

	public virtual float horizontal
	{
		get { return Input.GetAxis("Horizontal") * force;}}
	public virtual float vertical { 
		get{ return Input.GetAxis("Vertical") * force; }}
	public virtual float takeoff
	{
		get { return Input.GetAxis("Jump") * force; }
	}

	// Use this for initialization
	void Start () {
		currentAlitude = transform.position.y;
	}
	
	void FixedUpdate() {

			print("Y rot"+ transform.rotation.y);
		if (vertical > 0) {

			// rotation.x is a quaternion component, so 0.5 is about 60 degrees when only pitch
			// applies.
			if (transform.rotation.x > -0.5) {
				transform.Rotate (-0.2f, 0, 0);
			}
			   }

		else if (vertical < 0) {

			if (transform.rotation.x < 0.5) {
				transform.Rotate (0.2f, 0, 0);
			}
				} 
			
		else{
			// With no vertical input after takeoff, a raised nose eases back by 0.2 degrees per
			// step.
			if(isTakenOff){
				if (transform.rotation.x < 0) {
					transform.Rotate (0.2f, 0, 0);
				}
				}

			}

		// Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
		transform.position += transform.TransformDirection(Vector3.forward) * currentSpeed * Time.deltaTime;

		// Beyond 0.5 on the y component, the turn combines pitch with yaw instead of yaw with
		// roll.
		if (horizontal > 0) {

				if (transform.rotation.y < -0.5f) {
					transform.Rotate(-0.7f,1.5f, 0);
				} else {
					transform.Rotate (0, 1.5f, 0.7f);
				}

		} else if (horizontal < 0) {

			if (transform.rotation.y > 0.5) {
				transform.Rotate(-0.7f,-1.5f, 0);
			} else {
				transform.Rotate (0, -1.5f, -0.7f);
			}
		} 


	}

	// Update is called once per frame
	void Update () {

		currentAlitude = transform.position.y;

		// Above 190 units the flag is set and speed is pinned to 100, unless Jump input overrides
		// it below in the same frame.
		if (currentAlitude > 190f) {
			isTakenOff = true;
			currentSpeed = maxSpeed;
			}

		// Jump axis times force: full input with force 10 gives speed 10. The speed persists after
		// release.
		if (takeoff > 0)
		{
			currentSpeed = takeoff;
		}

	}

	public void OnGUI()
	{
		GUIStyle style = new GUIStyle();
		style.fontSize = 20;
		GUI.Label(new Rect(40,40,100,100),"takeoff" + takeoff.ToString(),style);
	}
}
