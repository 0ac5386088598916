/*
 * Runs the level-complete screen. On load it adds the finished level's score to the saved total,
 * advances the current level and raises the stored unlock count if needed. It then slides the two
 * menu halves in with iTween and fills the score texts. Update turns clicks into scene changes by
 * raycasting from cam and matching the name of the object that was hit.
 */
using UnityEngine;
using System.Collections;

public class LevelCompletPage : MonoBehaviour {

	public GameObject menuup, menudown;
	private GUITexture[] lvlCompleteguiup,lvlCompleteguidown;
	private GUITexture[] allscreens;
	private GameObject downdownposs,downmainposs,upupposs,upmainposs,nextBtn,retryBtn,homeBtn;
	public Camera cam;
	/// <summary>
	/// Ratios filled by buttoncalculations; each call overwrites them.
	/// </summary>
	private float xval, xdashval, ydashval, zval;
	private float lvlposs;
	private bool countactive;
	public GUIText lvlScoretxt,tScoretext;
	GameObject rank_one,rank_two;

	void Start () {
		lvlposs = 0;
		upupposs = GameObject.Find ("pageupupposs");
		upmainposs = GameObject.Find ("pageupmainposs");
		downdownposs = GameObject.Find ("pagedowndownposs");
		downmainposs = GameObject.Find ("pagedownmainposs");
		nextBtn = GameObject.Find ("NextBtn");
		retryBtn = GameObject.Find ("RetryBtn");
		homeBtn = GameObject.Find ("HomeBtn");
		rank_one = GameObject.Find ("OneRankBg");
		rank_two = GameObject.Find ("TwoRankBg");
		lvlCompleteguidown = menudown.transform.GetComponentsInChildren<GUITexture>();
		lvlCompleteguiup = menuup.transform.GetComponentsInChildren<GUITexture>();
		allscreens = this.transform.GetComponentsInChildren<GUITexture> ();
		// Only ranks 1 and 2 have a badge here; any other rank leaves both objects as the scene
		// set them.
		if(EndPoint.heroRank == 1){
			rank_one.SetActive (true);
			rank_two.SetActive (false);
		}
		if(EndPoint.heroRank == 2){
			rank_one.SetActive (false);
			rank_two.SetActive (true);
		}
		// Adds this level's score to the stored total every time the screen loads, then copies the
		// new total into MenuPage.totalscore for display.
		PlayerPrefs.SetInt (GameEnums.Totalscore, PlayerPrefs.GetInt (GameEnums.Totalscore) + MenuPage.lvlscore);
		MenuPage.totalscore = PlayerPrefs.GetInt (GameEnums.Totalscore);
		// Moves on to the next level; the stored unlock count only ever grows, so replaying an
		// earlier level never lowers it. E.g. finishing level 3 with 5 unlocked gives currentLevel
		// 4 and leaves 5.
		MenuPage.currentLevel++;
		if (MenuPage.currentLevel > PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevs)) {
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, MenuPage.currentLevel);
		}
		iTween.MoveTo(menuup.gameObject,iTween.Hash("y",upmainposs.transform.position.y,"time",0.7f,"delay",0.01,"easetype","easeOutExpo"));
		iTween.MoveTo(menudown.gameObject,iTween.Hash("y",downmainposs.transform.position.y,"time",0.7f,"delay",0.02,"easetype","easeOutExpo"));
		iTween.FadeTo (menudown.gameObject, iTween.Hash ("alpha", 1, "time", 0.8f, "delay", 0.5, "easetype", "easeInOutQuad"));
		lvlScoretxt.text = MenuPage.lvlscore.ToString ();
		tScoretext.text = MenuPage.totalscore.ToString ();
		// Integer division scales text with screen width: a screen 1280 pixels wide gives size 28.
		lvlScoretxt.fontSize = Screen.width / 45;
		tScoretext.fontSize = Screen.width / 45;
		// Started by name so that StopCoroutine with the same string can match them.
		StartCoroutine ("forscore");
		StartCoroutine ("foradd");
		GSConfig.checkAchievments ();
	}
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				switch(hit.collider.gameObject.name)
				{
				case "NextBtn":
					MenuPage.lvlscore = 0;
					MenuPage.lvlcoins = 0;
					MenuPage.fromlvlcompage = true;
					Loading.levelName = "MenuPage";
					Application.LoadLevel("Loading");
					break;
				case "RetryBtn":
					MenuPage.lvlscore = 0;
					MenuPage.lvlcoins = 0;
					// Start already advanced currentLevel, so it is stepped back to reload the
					// level just finished.
					MenuPage.currentLevel--;
					Application.LoadLevel("level"+MenuPage.currentLevel);
					break;
				case "HomeBtn":
					MenuPage.fromlvlcompage = false;
					MenuPage.lvlscore = 0;
					MenuPage.lvlcoins = 0;
					Loading.levelName = "MenuPage";
					Application.LoadLevel("Loading");
					break;
				case "LeaderBoard":
					
					break;
				case "Achivement":
					
					break;
				case "FBShare":
					OBMENOMoreGames.Share ("Check this game ", "Air Race 3D");
					break;
				}
			}
		}
	}
	IEnumerator foradd()
	{
		yield return new WaitForSeconds (1);
		OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
		StopCoroutine ("foradd");
	}
	/// <summary>
	/// Sets countactive after a tenth of a second.
	/// </summary>
	IEnumerator forscore()
	{
		yield return new WaitForSeconds (0.1f);
		countactive = true;
		StopCoroutine ("forscore");
	}
	void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}
	void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth*minscreen/pageres;
	}
	void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen/xdashval;
	}
	void zfun()
	{
		zval = xval*ydashval;
	}
	/// <summary>
	/// ydashval ends up as pageres/buttonwidth and zval as pageres/buttonheight; minscreen cancels
	/// out. E.g. width 320, height 160, pageres 1280, minscreen 480 give xval 2, xdashval 120,
	/// ydashval 4 and zval 8. The order matters because each step reads the field set by the one
	/// before.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
}
