/*
 * Static helpers that copy or derive one GameObject's transform from another. The object to change
 * comes first and the reference object second, and no state is kept between calls.
 */
using UnityEngine;

public class Align : ScriptableObject {

	public static void AlignUsingPosition(GameObject _dstObject, GameObject _srcObject){
		// When the positions match, the offset would be a zero vector with no direction to look
		// along, so the source rotation is copied instead.
		if (_dstObject.transform.position == _srcObject.transform.position) {
			_dstObject.transform.rotation = _srcObject.transform.rotation;
		} else {
			// Turns the destination to face along the vector from the source to the destination.
			_dstObject.transform.rotation = Quaternion.LookRotation (_dstObject.transform.position - _srcObject.transform.position);
		}
	}

	public static void AlignBothUsingPosition(GameObject _dstObject, GameObject _srcObject){
		if (_dstObject.transform.position == _srcObject.transform.position) {
			_dstObject.transform.rotation = _srcObject.transform.rotation;
		} else {
			_dstObject.transform.rotation = Quaternion.LookRotation (_dstObject.transform.position - _srcObject.transform.position);
			// The source then takes the same rotation, so both face along that line. In the
			// coincident case only the destination changes.
			_srcObject.transform.rotation = _dstObject.transform.rotation;
		}
	}

	public static void AlignDirection(GameObject _dstObject, GameObject _srcObject){
		_dstObject.transform.forward = _srcObject.transform.forward;
	}

	public static void AlignPosition(GameObject _dstObject, GameObject _srcObject){
		_dstObject.transform.position = _srcObject.transform.position;
	}
}
