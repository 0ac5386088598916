using UnityEngine;

/// <summary>
/// Script of the Loading scene: the pages set levelName, load this scene, and it loads that one.
/// </summary>
public class Loading : MonoBehaviour {
	public static string levelName;

	void Start () {
		Application.LoadLevel (levelName);
	}
}
