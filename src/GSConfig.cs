/*
 * Holds a static sign-in flag and static leaderboard and achievement ID strings, readable from any
 * script without an instance. Start only logs, and authenticationSucceededEvent sets the flag.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {

	/// <summary>
	/// Static, so once set it stays set across scene loads for the life of the process.
	/// </summary>
	public static bool isSignG;
	public static string LB_1 = "YOUR_LEADERBOARD_ID";
	
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	
	public static string ACH_6 = "YOUR_ACHIEVEMENT_ID_6";
	public static string ACH_7 = "YOUR_ACHIEVEMENT_ID_7";
	public static string ACH_8 = "YOUR_ACHIEVEMENT_ID_8";
	public static string ACH_9 = "YOUR_ACHIEVEMENT_ID_9";
	public static string ACH_10 = "YOUR_ACHIEVEMENT_ID_10";


	// Use this for initialization
	void Start () {
		Debug.Log("intialized google");
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDisable() {
	}

	/// <summary>
	/// Ignores its argument, sets isSignG to true and logs.
	/// </summary>
	void authenticationSucceededEvent(string param) {
		isSignG = true;
		Debug.Log("authenticated by google");
	}

	public static void checkAchievments(){
	}
}
