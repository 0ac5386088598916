/*
 * Polls for a left-click each frame and, if it hits this GUITexture, updates stored game names,
 * swaps the texture, then calls MTSPopupAd.moregames.
 */
using UnityEngine;

public class moregamesBtn : MonoBehaviour {
	GameObject count;
	GUIText countext;
	GUITexture notification;

	void Start () {

	}
	
	void Update () {

		if(Input.GetMouseButtonDown(0)){
			downFun();
		}
	}
	void downFun(){
		if(guiTexture.HitTest(Input.mousePosition)){
			

			// Appends with an underscore separator: "a" and "b" give "a_b".
			PlayerPrefs.SetString("oldgames",PlayerPrefs.GetString("oldgames")+"_"+PlayerPrefs.GetString("newgamename"));
			transform.guiTexture.texture=Resources.Load("m") as Texture2D;
			PlayerPrefs.SetString("newgamename","newgms");
			
			
			
			MTSPopupAd.moregames();
		}
	}
}
