using UnityEngine;

/// <summary>
/// Race clock of the level scene: revtime holds the seconds left and stops at exactly 0, which
/// CoinCollection reads as the time-out.
/// </summary>
public class AutoCam : MonoBehaviour {
	public static float revtime;
	public float raceTime = 60f;

	void Start () {
		revtime = raceTime;
		// The race starts with the clock, so the flight controls act from here on.
		AeroplaneUserControl.startGameNow = true;
	}

	void Update () {
		revtime -= Time.deltaTime;
		if (revtime < 0) {
			revtime = 0;
		}
	}
}
