using UnityEngine;

/// <summary>
/// On the player's plane: hitting anything solid raises the flags that CrashPage acts on.
/// </summary>
public class LevelFail : MonoBehaviour {
	public static bool levelFailBool;
	public static bool forcrashadd;

	void OnCollisionEnter (Collision hit) {
		levelFailBool = true;
		forcrashadd = true;
	}
}
