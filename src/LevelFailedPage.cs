/*
 * Runs the level-failed screen. On load it adds the level's score to the saved total, shows the
 * rank badge, picks the crash or plain failure background and shows a hint when coins were missed.
 * It then slides the buttons in with iTween. Update maps clicks to scenes by raycasting from cam
 * and switching on the hit object's name, while ButtonsFuntionality maps a screen position using
 * GUITexture rectangles. resolutionIndependent resizes every GUITexture under this object from the
 * ratios that buttoncalculations leaves in the fields.
 */
using UnityEngine;
using System.Collections;

public class LevelFailedPage : MonoBehaviour {

	public GameObject menuup, menudown;
	private GUITexture[] levelFailguiup,levelFailguidown;
	private GUITexture[] allscreens;
	private GameObject downdownposs,downmainposs,upupposs,upmainposs;
	public Camera cam;
	private float xval, xdashval, ydashval, zval;
	private GameObject retryBtn,homeBtn,rank_three,rank_four,rank_five,crashPageBg,levelfailBg,targetHelpTxt;
	private float lvlposs;
	private bool countactive;
	public GUIText lvlScoretxt,tScoretext;

	void Start () {
		// Schedules foradd to run one second after load.
		Invoke ("foradd",1);
		lvlposs = 0;
		rank_three = GameObject.Find ("RankThree");
		rank_four = GameObject.Find ("RankFour");
		rank_five = GameObject.Find ("RankFive");
		upupposs = GameObject.Find ("pageupupposs");
		upmainposs = GameObject.Find ("pageupmainposs");
		downdownposs = GameObject.Find ("pagedowndownposs");
		downmainposs = GameObject.Find ("pagedownmainposs");
		retryBtn = GameObject.Find ("RetryBtn");
		homeBtn = GameObject.Find ("HomeBtn");
		levelfailBg = GameObject.Find ("LevelFailBg");
		crashPageBg = GameObject.Find ("CrashBg");
		targetHelpTxt = GameObject.Find ("TargetHelp");
		levelFailguidown = menudown.transform.GetComponentsInChildren<GUITexture>();
		levelFailguiup = menuup.transform.GetComponentsInChildren<GUITexture>();
		allscreens = this.transform.GetComponentsInChildren<GUITexture> ();
		// Unlike the complete screen, currentLevel is left unchanged, so Retry reloads the same
		// level. The total still gains this level's score every time the screen loads.
		PlayerPrefs.SetInt (GameEnums.Totalscore, PlayerPrefs.GetInt (GameEnums.Totalscore) + MenuPage.lvlscore);
		MenuPage.totalscore = PlayerPrefs.GetInt (GameEnums.Totalscore);
		lvlScoretxt.text = MenuPage.lvlscore.ToString ();
		tScoretext.text = MenuPage.totalscore.ToString ();
		lvlScoretxt.fontSize = Screen.width / 45;
		tScoretext.fontSize = Screen.width / 45;
		// Ranks 1 and 2 hide all three badges, and ranks 3 to 5 show only their own badge. Any
		// other value leaves the badges as the scene set them.
		if(EndPoint.heroRank == 1){
			rank_three.SetActive (false);
			rank_four.SetActive (false);
			rank_five.SetActive (false);
		}
		if(EndPoint.heroRank == 2){
			rank_three.SetActive (false);
			rank_four.SetActive (false);
			rank_five.SetActive (false);
		}
		if(EndPoint.heroRank == 3){
			rank_three.SetActive (true);
			rank_four.SetActive (false);
			rank_five.SetActive (false);
		}
		if(EndPoint.heroRank == 4){
			rank_three.SetActive (false);
			rank_four.SetActive (true);
			rank_five.SetActive (false);
		}
		if(EndPoint.heroRank == 5){
			rank_three.SetActive (false);
			rank_four.SetActive (false);
			rank_five.SetActive (true);
		}
		// The flag is cleared after use, so a later failure without it set gets the plain failure
		// background.
		if(LevelFail.levelFailBool == true){
			StartCoroutine("foradd");
			levelfailBg.SetActive (false);
			crashPageBg.SetActive (true);
			LevelFail.levelFailBool = false;
		}else{
			levelfailBg.SetActive (true);
			crashPageBg.SetActive (false);
		}
		if(CoinCollection.missingCoinBool == true){
			targetHelpTxt.SetActive (true);
		}else{
			targetHelpTxt.SetActive (false);
		}
		// The buttons are looked up again by name and all slide to the height of the down-main
		// marker; Moregames arrives in 1 second instead of 1.5.
		iTween.MoveTo(GameObject.Find ("HomeBtn").gameObject,iTween.Hash("y",downmainposs.transform.position.y,"time",1.5f,"delay",0.02,"easetype","easeOutExpo"));
		iTween.MoveTo(GameObject.Find ("Moregames").gameObject,iTween.Hash("y",downmainposs.transform.position.y,"time",1f,"delay",0.01,"easetype","easeOutExpo"));
		iTween.MoveTo(GameObject.Find ("RetryBtn").gameObject,iTween.Hash("y",downmainposs.transform.position.y,"time",1.5f,"delay",0.02,"easetype","easeOutExpo"));
		iTween.FadeTo (menudown.gameObject, iTween.Hash ("alpha", 1, "time", 0.2f, "delay", 0.01, "easetype", "easeInOutQuad"));
		StartCoroutine ("forscore");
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
				case "RetryBtn":
					MenuPage.lvlcoins = 0;
					MenuPage.lvlscore = 0;
					// Retry goes through the Loading scene, which is given the level name in
					// levelName; Home loads MenuPage directly.
					Loading.levelName = "level"+MenuPage.currentLevel;
					Application.LoadLevel("Loading");
					break;
				case "HomeBtn":
					MenuPage.fromlvlcompage = false;
					MenuPage.lvlscore = 0;
					MenuPage.lvlcoins = 0;
					Application.LoadLevel("MenuPage");
					break;
				case "cptleader":
					
					break;
				case "cptachiv":
					
					break;
				}
			}
		}
	}
	void foradd()
	{
		OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
		StopCoroutine ("foradd");

	}
	/// <summary>
	/// Hit-tests a screen position against each button's GUITexture rectangle. Every check runs,
	/// even after an earlier one has matched.
	/// </summary>
	void ButtonsFuntionality(Vector2 position)
	{
		if(retryBtn.guiTexture.GetScreenRect().Contains(position))
		{
			Loading.levelName = "level"+MenuPage.currentLevel;
			Application.LoadLevel("Loading");
			MenuPage.lvlcoins = 0;
			MenuPage.lvlscore = 0;
		}
		if(homeBtn.guiTexture.GetScreenRect().Contains(position))
		{
			MenuPage.lvlcoins = 0;
			MenuPage.lvlscore = 0;
			Loading.levelName = "MenuPage";
			Application.LoadLevel("Loading");
		}
		if(GameObject.Find ("Achivement").guiTexture.GetScreenRect().Contains(position))
		{
		
		}
		if(GameObject.Find ("LeaderBoard").guiTexture.GetScreenRect().Contains(position))
		{
		
		}
		if(GameObject.Find ("Fb").guiTexture.GetScreenRect().Contains(position))
		{
		
		}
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
	/// <summary>
	/// Textures tagged bg are stretched to fill the whole screen. Every other texture is sized as a
	/// share of a 1280-wide reference, scaled to Screen.width and centred. E.g. a 320x160 button on
	/// an 800-wide screen becomes 200x100 with an inset origin of (-100,-50).
	/// </summary>
	void resolutionIndependent()
	{
		foreach (GUITexture tx in allscreens) {
			if (tx.gameObject.tag != "bg") {
				buttoncalculations (tx.pixelInset.width, tx.pixelInset.height, 1280f, 480f);
				tx.pixelInset = new Rect (-(Screen.width / ydashval) / 2f, -(Screen.width / zval) / 2f, Screen.width / ydashval, Screen.width / zval);
			} else {
				tx.pixelInset = new Rect (-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
			}
		}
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
	/// Works the same way as on the complete page: ydashval becomes pageres/buttonwidth and zval
	/// becomes pageres/buttonheight, whatever minscreen is. The calls must stay in this order
	/// because each step reads the previous step's field.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
}
