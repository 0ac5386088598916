/*
 * Runs an aircraft in two phases. On the ground, the Vertical axis drives three wheel colliders
 * and counts down runWayTimer. Once the timer goes negative, the same inputs switch to airborne
 * control through the rigidbody. Turning rotates the transform and adds force along the local
 * forward axis. Climbing turns off gravity and lowers the local x euler angle. OnGUI shows
 * altitude and speed.
 */
using UnityEngine;

public class FlightMove_old : MonoBehaviour {
	
	public WheelCollider wheelFL;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public bool isFlightTakeOff;

	private Vector3 currentPos;
	private Vector3 currentEulerAngles;
	private bool enableLerp;
	private float currentAltitude;
	private float prevAlti;
	private bool enableOnce;
	private float currentSpeed;
	public Vector3 initialVelo = new Vector3(0f,0f,0f);
	/// <summary>
	/// Each frame Vertical is held on the ground removes 0.1, so takeoff comes after about 300 such
	/// frames.
	/// </summary>
	private float runWayTimer = 30;
	private bool onceResetVel;
	private bool reachedNormal;

	private float maxTorque = 1500f;
	
	// Use this for initialization
	void Start () {
		currentEulerAngles = rigidbody.transform.localEulerAngles;
		reachedNormal = false;


	}
	
	
	// Update is called once per frame
	void Update () {

		// Recomputed every frame, but the timer only decreases, so takeoff never reverts.
		if(runWayTimer<0)
		{
			isFlightTakeOff = true;
		}
		else
		{
			isFlightTakeOff = false;
		}

		currentAltitude = transform.position.y;
		currentSpeed = rigidbody.velocity.magnitude;
		if(isFlightTakeOff)
		{
			if(Input.GetButton("Horizontal"))
			{
				float hor = Input.GetAxis("Horizontal");
				currentEulerAngles = rigidbody.transform.localEulerAngles;
				if(hor> 0)
				{
					transform.Rotate(0,0.9f,0);
				}
				else
				{
					transform.Rotate(0,-0.9f,0);
				}
				// Local yaw above 180 degrees pushes backward along the local axis, otherwise
				// forward. The force is a tenth of the current speed, so speed 50 gives force 5.
				if(currentEulerAngles.y > 180)
				{
					rigidbody.AddRelativeForce(-Vector3.forward* (currentSpeed/10));
				}
				else
				{
					rigidbody.AddRelativeForce(Vector3.forward* (currentSpeed/10));
				}
			}
			if(!Input.GetButton("Vertical"))
			{
				print (enableLerp);
			}
			else
			{
				rigidbody.useGravity = false;
				onceResetVel = true;
				currentPos = transform.position;
				float vertical = 0.2f;
				
				if(currentAltitude > 220f)
				{
					vertical = 20f;
				}
				currentEulerAngles = rigidbody.transform.localEulerAngles;
				// Local x angles above 310 or below 60 drop by 0.2 degrees, pitching the nose up,
				// and Unity wraps 0 to 359.8. Outside that band the angles are written back
				// unchanged.
				if(transform.localEulerAngles.x > 310 || transform.localEulerAngles.x < 60)
				{
					currentEulerAngles.x = rigidbody.transform.localEulerAngles.x - 0.2f;
					rigidbody.transform.localEulerAngles = currentEulerAngles;
				}
				else
				{
					rigidbody.transform.localEulerAngles = currentEulerAngles;
					currentEulerAngles = rigidbody.transform.localEulerAngles;
				}
				enableLerp = true;
				rigidbody.AddRelativeForce(Vector3.forward* 10);
				currentPos = transform.position;
				prevAlti = currentAltitude;
				enableOnce = true;
			}
		}
		else
		{
			// On the ground, holding Vertical counts down the runway timer and applies the same
			// axis torque to all three wheels. Full forward gives 1500.
			if(Input.GetButton("Vertical"))
			{
				 runWayTimer -= 0.1f;
					wheelFL.motorTorque = maxTorque * Input.GetAxis("Vertical");
					wheelRR.motorTorque = maxTorque * Input.GetAxis("Vertical");   
					wheelRL.motorTorque = maxTorque * Input.GetAxis("Vertical");
			}		
			else
			{
				// Releasing the input zeroes all three motor torques.
				wheelFL.motorTorque = wheelRR.motorTorque = wheelRL.motorTorque = 0;
			}
		}
	}
	public void OnGUI()
	{
		GUIStyle style = new GUIStyle();
		style.fontSize = 20;
		GUI.Label(new Rect(10,10,100,100),currentAltitude.ToString(),style);
		GUI.Label(new Rect(40,40,100,100),"CurrentSpeed" + currentSpeed.ToString(),style);
		
	}
}
