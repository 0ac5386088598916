/*
 * Shows the final win screen. On Start it adds the level score to the saved total, slides and
 * fades the two panels in, and fills the score texts. It also shows the badge for rank 1 or 2 and
 * starts coroutines for a delayed ad and a short score flag. Update resolves taps with a physics
 * raycast from cam against named colliders, and only HomeBtn acts. HomeBtn clears the level's
 * static score and coins and loads the Loading scene aimed at MenuPage.
 */
using UnityEngine;
using System.Collections;

public class GameWinPage : MonoBehaviour 
{
		public GameObject menuup;
		public GameObject menudown;
		private GUITexture[] gameWinguiup;
		private GUITexture[] gameWinguidown;
		private GUITexture[] allscreens;
		private GameObject menuSky1;
		private GameObject left_fan;
		private GameObject right_fan;
		private GameObject downdownposs;
		private GameObject downmainposs;
		private GameObject upupposs;
		private GameObject upmainposs;
		private GameObject homeBtn;
		public Camera cam;
		/// <summary>
		/// Scratch results of buttoncalculations, overwritten on each call.
		/// </summary>
		private float xval;
		private float xdashval;
		private float ydashval;
		private float zval;
		
		
		public float movementSpeed=10f;
		private float lvlposs;
		private bool countactive;
		public GUIText lvlScoretxt;
		public GUIText tScoretext;
		private GameObject rank_one;
		private GameObject rank_two;

		// Use this for initialization
		void Start()
		{
			// Started by name, so the by-name StopCoroutine inside can match it.
			StartCoroutine ("foradd");
			
			lvlposs = 0f;
			upupposs = GameObject.Find ("pageupupposs");
			upmainposs = GameObject.Find ("pageupmainposs");
			downdownposs = GameObject.Find ("pagedowndownposs");
			downmainposs = GameObject.Find ("pagedownmainposs");
			homeBtn = GameObject.Find ("HomeBtn");
			rank_one = GameObject.Find ("OneRankBg");
			rank_two = GameObject.Find ("TwoRankBg");
			// Adds this level's score to the stored total once per Start; for example, a saved
			// 1200 plus lvlscore 300 gives 1500. GetInt returns 0 for an absent key.
			PlayerPrefs.SetInt (GameEnums.Totalscore, PlayerPrefs.GetInt (GameEnums.Totalscore) + MenuPage.lvlscore);
			MenuPage.totalscore = PlayerPrefs.GetInt (GameEnums.Totalscore);
		
			// Both panels move to their main y positions after 0.01 and 0.02 second delays. The
			// lower one also fades to full alpha over 2 seconds, starting at 0.5.
			iTween.MoveTo (menuup.gameObject, iTween.Hash ("y", upmainposs.transform.position.y, "time", 1, "delay", 0.01, "easetype", "easeOutExpo"));
			iTween.MoveTo (menudown.gameObject, iTween.Hash ("y", downmainposs.transform.position.y, "time", 1, "delay", 0.02, "easetype", "easeOutExpo"));
			iTween.FadeTo(menudown.gameObject, iTween.Hash ("alpha", 1, "time", 2, "delay", 0.5, "easetype", "easeInOutQuad"));
			lvlScoretxt.text = MenuPage.lvlscore.ToString ();
			tScoretext.text = MenuPage.totalscore.ToString();
			lvlScoretxt.fontSize = Screen.width / 45;
			tScoretext.fontSize =  Screen.width / 45;
			// Only ranks 1 and 2 toggle the badges. Any other rank leaves both as set in the
			// scene.
			if(EndPoint.heroRank == 1){
				rank_one.SetActive(true);
				rank_two.SetActive(false);
			}
			if(EndPoint.heroRank == 2){
				rank_one.SetActive(false);
				rank_two.SetActive(true);
			}
			StartCoroutine("forscore");

		}
		
		// Update is called once per frame
		void Update ()
		{
			

			// Only objects with colliders can be hit, and the switch matches on the hit object's
			// name.
			if (Input.GetMouseButtonDown (0)) {
				RaycastHit hit;
				Ray ray = cam.ScreenPointToRay (Input.mousePosition);

				if (Physics.Raycast (ray,out hit)) {

					switch (hit.collider.gameObject.name) {
					case "HomeBtn":
							// Static values survive scene loads, so score, coins and
							// fromlvlcompage are reset before leaving.
							MenuPage.lvlscore = 0;
							MenuPage.lvlcoins = 0f;
							MenuPage.fromlvlcompage = false;
							Loading.levelName = "MenuPage";
							Application.LoadLevel ("Loading");
							break;
					case "LeaderBoard":
							break;
					case "Achivement":
							break;
						case "FbShare":
							break;

					}
				}
			}
			
		}
		/// <summary>
		/// Runs once, showing the LEVEL_COMPLETE ad one second after Start.
		/// </summary>
		private IEnumerator foradd()
		{
				yield return new WaitForSeconds (1.0f);
				MTSAdsManager.Instance.ShowAd (GameState.LEVEL_COMPLETE);
				StopCoroutine ("foradd");
		}
		
		
				
		
		/// <summary>
		/// Screen-rect variant of tap handling. It looks up the three extra buttons by name on each
		/// call and tests each in turn, while only HomeBtn has an action.
		/// </summary>
		private void ButtonsFuntionality(Vector2 position){
		
		if (homeBtn.guiTexture.GetScreenRect().Contains(position))
		{
			MenuPage.lvlcoins=0;
			MenuPage.lvlscore=0;
			Loading.levelName="MenuPage";
			Application.LoadLevel("Loading");
		}
		if (GameObject.Find("Achivement").guiTexture.GetScreenRect().Contains(position)) {
			
		}

		if (GameObject.Find("LeaderBoard").guiTexture.GetScreenRect().Contains(position)) {
			
		}		
		if (GameObject.Find("FbShare").guiTexture.GetScreenRect().Contains(position)) {
			
		}
		
		
		
	}
	/// <summary>
	/// Sets countactive 0.1 seconds after Start.
	/// </summary>
	IEnumerator forscore(){
		yield return new WaitForSeconds(0.1f);
		countactive=true;
		StopCoroutine ("forscore");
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
	/// Each helper reads the previous helper's result, so the order is fixed. The net results are
	/// ydashval = pageres/buttonwidth and zval = pageres/buttonheight. For example, pageres 1280
	/// with a 320-wide button gives ydashval 4.
	/// </summary>
	private void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun ();
	}
	}
