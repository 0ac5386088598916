using UnityEngine;

[RequireComponent(typeof (AeroplaneController))]
public class AeroplaneUserControl : MonoBehaviour
{
    public float pitch;
    private AeroplaneController aeroplane;
    public float vSliderValue;
    public GUISkin gskin;
    public bool left;
    public GUITexture tex1;
    public bool touched;
    public static bool startGameNow;

    public float maxRollAngle = 80;
    public float maxPitchAngle = 80;

    private void Start()
    {
        OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
    }

    private void Awake()
    {
        // get the plane object
        aeroplane = GetComponent<AeroplaneController>();
        // The field is static, so it would otherwise keep its value across scene loads.
        startGameNow = false;
    }

    private void Update()
    {
        if (startGameNow)
        {
            int tc = Input.touchCount;

            for (int i = 0; i < tc; i++)
            {
                Touch t = Input.GetTouch(i);

                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                {
                    if (tex1.HitTest(t.position))
                    {
                        // Only a touch ending on tex1 releases the slider.
                        touched = false;
                    }
                }
                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Stationary)
                {
                    if (tex1.HitTest(t.position))
                    {
                        touched = true;
                    }
                }
            }
            // The slider reads 4 at top and 0 at bottom, and rests at 2. Between 1.8 and 2.2,
            // pitch keeps its last value.
            if (vSliderValue > 2.2)
            {
                pitch = 2f;
            }
            if (vSliderValue <= 1.8)
            {
                pitch = -2;
            }
            if (touched == false)
            {
                pitch = 0;
                vSliderValue = 2;
            }


        }
    }

    private void FixedUpdate()
    {
        if (startGameNow)
        {
            // read inputs
            float roll = CrossPlatformInput.GetAxis("Mouse X");
            float yaw = CrossPlatformInput.GetAxis("Horizontal");
            float throttle = CrossPlatformInput.GetAxis("Vertical");
            // pitch is read into a local, so the adjusted value never replaces the slider's pitch
            // that Update keeps in the field.
            float pitch = this.pitch;
            AdjustInputForMobileControls(ref roll, ref pitch, ref throttle);
            bool airBrakes = CrossPlatformInput.GetButton("Fire1");

            // pass the input to the aeroplane
            aeroplane.Move(roll, pitch, yaw, throttle, airBrakes);
        }
    }

    //VerticalSlider for sliding functionality
    void OnGUI()
    {
        GUI.skin = gskin;
        vSliderValue = GUI.VerticalSlider(new Rect(10, Screen.height / 3, 100, Screen.height / 3), vSliderValue, 4, 0);
    }

    private void AdjustInputForMobileControls(ref float roll, ref float pitch, ref float throttle)
    {
        // because mobile tilt is used for roll and pitch, we help the user by assuming that they want
        // no pitch adjustment when rolling, and vice versa.
        // this group of checks will (unintuitively) adjust the input IN THE OPPOSITE direction if the
        // plane is already rolled or pitched, which has the effect of keeping it stable. If the player rolls
        // the plane manually, this help will be relinquished overriding this stability help.
        float invertedRoll = roll*maxRollAngle*Mathf.Deg2Rad;
        // A pitch of 2 gives 2 × 80 × 0.01745 ≈ 2.79 rad before the current angle is subtracted,
        // so the clamp yields 1 until that angle passes about 1.79.
        float invertedPitch = pitch*maxPitchAngle*Mathf.Deg2Rad;

        roll = Mathf.Clamp(invertedRoll - aeroplane.RollAngle, -1, 1);
        pitch = Mathf.Clamp(invertedPitch - aeroplane.PitchAngle, -1, 1);

        // Maps the -1..1 axis to 0..1, so a centred axis of 0 asks for half throttle.
        float inputThrottleVal = throttle*.5f + 0.5f;
        throttle = Mathf.Clamp(inputThrottleVal - aeroplane.Throttle, -1, 1);
    }
}
