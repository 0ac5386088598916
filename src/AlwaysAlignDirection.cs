/*
 * Each frame, turns the destination so its forward axis matches the source's forward axis. Both
 * objects are assigned in the Inspector.
 */
using UnityEngine;

public class AlwaysAlignDirection : MonoBehaviour {

	public GameObject _srcObject;
	public GameObject _dstObject;
	
	// Script inizialization
	void Start() {
		// These checks only log. They do not disable the component, so Update keeps passing the
		// same references to Align.AlignDirection every frame.
		if (null == _srcObject)  {
			Debug.LogError("AlwaysAlignUsingPosition::Start(): invalid source object");
		}
		if (null == _dstObject) {
			Debug.LogError("AlwaysAlignUsingPosition::Start(): invalid destination object");
		}
	}
	
	// Executed every frame
	void Update() {
		Align.AlignDirection(_dstObject, _srcObject);
	}

}
