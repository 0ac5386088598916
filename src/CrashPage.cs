/*
 * Drives the crash overlay. It slides two panels into view, shows an ad, then freezes time, and it
 * handles retry and home taps. Each frame it polls the static flags LevelFail.forcrashadd and
 * LevelFail.levelFailBool. foradd and forcrash are chained through Invoke, so the ad request comes
 * before Time.timeScale drops to zero. At Start, every child GUITexture is resized to the current
 * screen width.
 */
using UnityEngine;
using System.Collections;

public class CrashPage : MonoBehaviour 
{
	public GameObject crashUp;
	public GameObject crashDown;
	private GUITexture[] crashguiup;
	private GUITexture[] crashguidown;
	private GUITexture[] allscreens;
	private GameObject downdownposs;
	private GameObject downmainposs;
	private GameObject upupposs;
	private GameObject ppageupupposs;
	private GameObject upmainposs;
	private GameObject retryBtn;
	private GameObject homeBtn;
	private bool lvlhelp;
	public Camera cam;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	
	
	public float movementSpeed=10f;
	private bool forpause;
	
	
	// Use this for initialization
	void Start()
	{
		
		print ("creashPage..........");
		upupposs = GameObject.Find ("pageupupposs");
		ppageupupposs = GameObject.Find ("Ppageupupposs");
		
		upmainposs = GameObject.Find ("pageupmainposs");
		
		downdownposs = GameObject.Find ("pagedowndownposs");
		downmainposs = GameObject.Find ("pagedownmainposs");
		retryBtn = GameObject.Find ("RetryBtn");
		homeBtn = GameObject.Find ("HomeBtn");
		crashguidown = crashDown.transform.GetComponentsInChildren<GUITexture> ();
		crashguiup = crashUp.transform.GetComponentsInChildren<GUITexture> ();
		allscreens = this.transform.GetComponentsInChildren<GUITexture> ();
		
		resolutionIndependent ();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) {
			ButtonsFuntionality(Input.mousePosition);

		}
		
		// The flag is cleared right after scheduling, so each request queues foradd once, 1.2
		// seconds later.
		if (LevelFail.forcrashadd == true) {
			Invoke("foradd", 1.2f);
			LevelFail.forcrashadd = false;
		}
		// While the flag stays true, a fresh MoveTo is issued every frame. forcrash clears it
		// about 2 seconds (1.2 + 0.8) after the ad request.
		if (LevelFail.levelFailBool == true) {
			iTween.MoveTo (crashUp.gameObject, iTween.Hash ("y", upmainposs.transform.position.y, "time", 1, "delay", 0.01, "easetype", "easeOutExpo"));
			iTween.MoveTo (crashDown.gameObject, iTween.Hash ("y", downmainposs.transform.position.y, "time", 1, "delay", 0.01, "easetype", "easeOutExpo"));
		}
	}
	private void foradd()
	{
		print ("Jorvan");
		MTSAdsManager.Instance.ShowAd (GameState.LEVEL_FAIL);
		Invoke ("forcrash", 0.8f);
	}
	/// <summary>
	/// Freezes the game behind the overlay. Both button handlers set timeScale back to 1 alongside
	/// their scene loads.
	/// </summary>
	private void forcrash(){
		Time.timeScale = 0;
		LevelFail.levelFailBool = false;
	}

	/// <summary>
	/// Tests the click point against each button's screen rectangle in turn.
	/// </summary>
	private void ButtonsFuntionality(Vector2 position){

		if (retryBtn.guiTexture.GetScreenRect().Contains(position))
		{
			// Coins are reset before reloading the current level by name; for example,
			// currentLevel 4 loads scene level4.
			MenuPage.lvlcoins =0;
			Application.LoadLevel("level"+MenuPage.currentLevel);
			Time.timeScale=1;
		}
		if (homeBtn.guiTexture.GetScreenRect().Contains(position)) {
			MenuPage.lvlcoins =0;
			Loading.levelName="MenuPage";
			Application.LoadLevel("Loading");
			Time.timeScale=1;
		}



	}
	IEnumerator forCrash(){
		yield return new WaitForSeconds(1.0f);
		Time.timeScale=0;
	}
	
	/// <summary>
	/// Textures tagged bg fill the whole screen. All others are resized from a 1280 by 480
	/// reference.
	/// </summary>
	private void resolutionIndependent ()
	{
		foreach(GUITexture i in allscreens)
		{
			if(i.gameObject.tag != "bg")
			{
				buttoncalculations(i.pixelInset.width,i.pixelInset.height,1280f,480f);
				// With pageres 1280, width becomes Screen.width*w/1280 and height
				// Screen.width*h/1280, centred on the anchor. For example, a 200 by 100 inset on a
				// 1920-wide screen becomes 300 by 150 at (-150, -75).
				i.pixelInset=new Rect(( -(Screen.width/ydashval)/2),( -(Screen.width/zval)/2), Screen.width/ ydashval, Screen.width/zval);
			}
			else{
				i.pixelInset=new Rect( -Screen.width/2, -Screen.height/2, Screen.width, Screen.height);	
			}
			
		}
	}
	
	
	private void xfun (float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}
	private void xdashfun (float buttonwidth,float pageres,float minscreen)
	{
		xdashval=(buttonwidth*minscreen)/pageres;
	}
	private void ydashfun (float minscreen,float xdashval)
	{
		ydashval=minscreen/xdashval;
	}
	private void zfun ()
	{
		zval=xval*ydashval;
	}
	/// <summary>
	/// Order matters because each helper reads the field set before it. minscreen cancels out,
	/// leaving ydashval = pageres/buttonwidth and zval = pageres/buttonheight.
	/// </summary>
	private void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun ();
	}
	
	
}
