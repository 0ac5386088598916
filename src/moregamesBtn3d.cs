/*
 * Calls MTSPopupAd.moregames when this object's collider is clicked, with no stored-name handling.
 */
using UnityEngine;

public class moregamesBtn3d : MonoBehaviour {
	GameObject count;
	GUIText countext;
	GUITexture notification;

	void Start () {

	}
	

	void OnMouseDown(){
			MTSPopupAd.moregames();
	}
}
