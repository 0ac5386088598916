/*
 * Runs the main-menu scene as a set of pages that the camera flies between. iTween moves the
 * camera and fades each page, its fog and its particle object in and out. Start caches scene
 * objects by name, resets the shared static selection state, picks the opening page and hides
 * level locks using the unlocked count stored in PlayerPrefs. Update raycasts each left click from
 * the camera and dispatches on the name of the object hit; page buttons act only while the flag
 * for their own page is set. Choosing a level opens a five-plane carousel, stepped by prewPlanes
 * and nextplanes, whose lock overlays follow stored progress. Hitting an available plane writes
 * the level name to Loading and loads the Loading scene, with currentLevel and planenumber kept in
 * static fields for later scenes.
 */
using System.Collections;
using UnityEngine;

public class MenuPage: MonoBehaviour

{
	/// <summary>
	/// Camera Euler angles applied when flying to the store; mainrotate below holds the angles
	/// restored by storehome. These two are the only targets passed to RotateTo, so a page that
	/// needs another view angle must add its own pair.
	/// </summary>
	Vector3 storecamrotate = new Vector3(0f, 10.49395f, 0f);	
	/// <summary>
	/// Carousel stops for planes 1 to 5. Only the x component is read: prewPlanes and nextplanes
	/// slide both the camera and the "upgrade" object to it, and every level button snaps "upgrade"
	/// to plane 1's x.
	/// </summary>
	Vector3 UPplane1camposs = new Vector3(-56.86322f, 10.49395f, 0f);
	Vector3 UPplane2camposs = new Vector3(-37.00793f, 10.49395f, 0f);
	Vector3 UPplane3camposs = new Vector3(-19.56777f, 10.49395f, 0f);
	Vector3 UPplane4camposs = new Vector3(-1.915792f, 10.49395f, 0f);
	Vector3 UPplane5camposs = new Vector3(17.76318f, 10.49395f, 0f);
	Vector3 mainrotate = new Vector3(0f, 0f, 0f);

public static int showedtimes;

/// <summary>
/// Empty anchors whose world positions are camera targets. Start moves the camera only along z, to
/// cammainposs or camlvlposs, while the page buttons move it on x, y and z.
/// </summary>
private GameObject camstartposs;
private GameObject cammainposs;
private GameObject camsetingposs;
private GameObject camstoreposs;
private GameObject camlvlposs;
private GameObject camugposs;

/// <summary>
/// Page roots shown and hidden with iTween.FadeTo, alpha 1 to show and 0 to hide. A fade does not
/// switch off colliders, so a faded page's buttons can still be hit by the ray; that is why every
/// page button checks a page flag first.
/// </summary>
private GameObject menupage;
private GameObject setingpage;
private GameObject storepage;
private GameObject lvlpage;
private GameObject upgpage;

/// <summary>
/// Fog backdrops, one per page: fog2 goes with the level page, and storefog, setingfog and upgfog
/// go with the store, settings and upgrade pages.
/// </summary>
private GameObject fog2;
private GameObject storefog;
private GameObject setingfog;
private GameObject upgfog;

/// <summary>
/// Particle objects switched with SetActive so that only the current page's effect runs; each page
/// transition turns its source off and its target on.
/// </summary>
private GameObject upgparticals;
private GameObject lvlparticals;
private GameObject setparticals;
private GameObject storeparticals;

/// <summary>
/// Page-state flags. After Start exactly one of menuactive, settingactive, storeactive, lvlactive
/// and upgactive is true, and each transition clears the flag it leaves and sets the one it enters,
/// so that property holds for every path. The flags change at once while the camera is still
/// flying, so clicks during a flight go to the target page's buttons.
/// </summary>
private bool menuactive;
private bool settingactive;
private bool storeactive;
private bool lvlactive;
private bool upgactive;

/// <summary>
/// Used both to cast the click ray and as the object iTween flies; Start never looks it up, so it
/// must be assigned in the inspector or the first Start call fails.
/// </summary>
public Camera cam;

/// <summary>
/// levelsObj is the strip of level buttons slid along x by the prewbtn and nextBtn cases.
/// </summary>
private GameObject levelsObj;
private GameObject airplanes_All;

/// <summary>
/// clickCount is the 1-based page of the level strip, and after each arrow press the strip sits at
/// x = -clickCount * increase. With totallevels at 10, the arrows keep it between 1 and 5: next
/// hides itself at 5 and prev at 1.
/// </summary>
private int clickCount = 1;
private int totallevels = 10;
private float increase = 56.2f;

private GameObject prewbtn_obj, nextBtn_obj;

/// <summary>
/// Static so the choice survives Application.LoadLevel. Level buttons set it and the planeHit cases
/// turn it into a scene name, so 3 becomes "level3".
/// </summary>
public static int currentLevel = 1;


/// <summary>
/// Static totals shared with other scenes; Start zeroes only lvlcoins, leaving the two scores as
/// they were.
/// </summary>
public static float lvlcoins;
public static int lvlscore;
public static int totalscore;



private float planeMoving = 37f;
/// <summary>
/// planeClickCount is the carousel position, 1 to 5, reset to 1 by Start and by every level button.
/// planenumber, a static, records the plane last clicked through a planeHit case.
/// </summary>
private int planeClickCount = 1;
public static int planenumber = 1;

/// <summary>
/// Lock icons for levels 2 to 10; Start deactivates lock n once TotalUnlockedLevs reaches n. Level
/// 1 has no lock and no unlock check.
/// </summary>
private GameObject lock2;
private GameObject lock3;
private GameObject lock4;
private GameObject lock5;
private GameObject lock6;
private GameObject lock7;
private GameObject lock8;
private GameObject lock9;
private GameObject lock10;


/// <summary>
/// Overlays drawn over planes 2 to 5. FlockFun hides all four, and the carousel methods re-show the
/// one for the current plane while that plane is still locked.
/// </summary>
private GameObject funlock1;
private GameObject funlock2;
private GameObject funlock3;
private GameObject funlock4;

private bool ugactive;
/// <summary>
/// Static flag read by Start to open directly on the level page instead of flying to the main menu.
/// </summary>
public static bool fromlvlcompage;

/// <summary>
/// onTimeclick is latched by the three purchase buttons. gshardone is set by waitforgplusclicked
/// only after its 3-second wait.
/// </summary>
private bool onTimeclick;
private bool gshardone;


/// <summary>
/// Must be true for prewPlanes or nextplanes to change planeClickCount. The carousel arrow cases
/// set it just before the call and the method clears it when it steps, so each click moves the
/// carousel by at most one plane.
/// </summary>
private bool planenumberactive;



/// <summary>
/// Owned-purchase flags; each purchase button acts only while its flag is false.
/// </summary>
private bool noadsss;
private bool unlkallplans;
private bool unlkplanslvls;
/// <summary>
/// Store product identifiers for the three purchases, in the same order as the noadsss,
/// unlkallplans and unlkplanslvls flags.
/// </summary>
static string[] skus = new string[] {
	"com.calvivia.airrace.noads",							
	"com.calvivia.airrace.unlockallplanes",					
	"com.calvivia.airrace.unlockallplanesandalllevels",
};



	/// <summary>
	/// Resets the static selection state each time the menu scene loads, so a previous run's level,
	/// plane and coins do not carry over. Every GameObject.Find below runs before any
	/// SetActive(false) on the same object, because Find does not return inactive objects; moving a
	/// lookup after a deactivation would leave its field null.
	/// </summary>
	void Start ()

	{
	// When the share flag is already stored, fades plane 2's overlay to transparent. It looks the
	// object up by name because funlock1 is cached only further down, and FlockFun deactivates it
	// at the end of Start either way.
	if(PlayerPrefs.GetString(GameEnums.forgnshare)== "true"){
		iTween.FadeTo(GameObject.Find("flightunlock1").gameObject, iTween.Hash("alpha", 0, "time", .6f, "delay", .01f, "easetype", iTween.EaseType.easeInExpo));
	}

		// Carousel, level and plane selections start over at 1, and the coin count is cleared
		// before the player picks anything.
		planeClickCount = 1;
		currentLevel = 1;
		lvlcoins = 0;
		planenumber = 1;

		menuactive = true;

		// Any name that is missing from the scene leaves its field null, and the first use below
		// then throws and stops the rest of Start.
		levelsObj = GameObject.Find ("Levels");
		airplanes_All = GameObject.Find ("AirplanesAll");

		prewbtn_obj = GameObject.Find ("prewbtn");
		nextBtn_obj = GameObject.Find ("nextBtn");

		camstartposs = GameObject.Find ("Camstratposs");
		cammainposs = GameObject.Find ("CamMenuposs");
		camsetingposs = GameObject.Find ("Camsetposs");
		camstoreposs = GameObject.Find ("Camstoreposs");
		camlvlposs = GameObject.Find ("Camlvlposs");
		camugposs = GameObject.Find ("Camupgposs");

		menupage = GameObject.Find ("menupage");
		setingpage = GameObject.Find ("settingpage");
		storepage = GameObject.Find ("storepage");
		lvlpage = GameObject.Find ("selectlevel");
		upgpage = GameObject.Find ("upgrade");

		fog2 = GameObject.Find ("Fog Parent2");
		storefog = GameObject.Find ("Fog Parent3");
		setingfog = GameObject.Find ("Fog Parent4");
		upgfog = GameObject.Find ("Fog Parent5");

		upgparticals = GameObject.Find ("particalsupg");
		lvlparticals = GameObject.Find ("particalslvl");
		setparticals = GameObject.Find ("particalsseting");
		storeparticals = GameObject.Find ("particalsstore");

		funlock1 = GameObject.Find ("flightunlock1");
		funlock2 = GameObject.Find ("flightunlock2");
		funlock3 = GameObject.Find ("flightunlock3");
		funlock4 = GameObject.Find ("flightunlock4");

		// Normal entry flies the camera along z only to the main anchor over 3 seconds and fades
		// the menu in after 0.5 s. The else branch is the return from a finished level: it skips
		// the menu, fades in the level page and the level strip, and ends with lvlactive set
		// instead of menuactive.
		if (!fromlvlcompage) {
			iTween.MoveTo(cam.gameObject, iTween.Hash ("z", cammainposs.transform.position.z, "time", 3, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));
			iTween.FadeTo(menupage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeOutQuad));
			iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", .5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
			lvlparticals.SetActive (false);
		} else {
			iTween.MoveTo(cam.gameObject, iTween.Hash ("z", camlvlposs.transform.position.z, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));
			iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));
			iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));
			iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));

			menuactive = false;
			lvlactive = true;

			lvlparticals.SetActive(true);
		}

		// These fades run in both branches.
		iTween.FadeTo(storefog.gameObject, iTween.Hash("alpha", 0, "time", .8f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));								
		iTween.FadeTo(setingfog.gameObject, iTween.Hash("alpha", 0, "time", .8f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));								
		iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 0, "time", .8f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));								

		// The settings, store and upgrade pages start hidden in both branches, so their particle
		// effects start off.
		setparticals.SetActive (false);
		storeparticals.SetActive (false);
		upgparticals.SetActive (false);


		// The level strip starts on page 1 (clickCount 1), where there is nothing before it to
		// scroll back to.
		prewbtn_obj.SetActive (false);

		lock2 = GameObject.Find ("Lock2");
		lock3 = GameObject.Find ("Lock3");
		lock4 = GameObject.Find ("Lock4");
		lock5 = GameObject.Find ("Lock5");
		lock6 = GameObject.Find ("Lock6");
		lock7 = GameObject.Find ("Lock7");
		lock8 = GameObject.Find ("Lock8");
		lock9 = GameObject.Find ("Lock9");
		lock10 = GameObject.Find ("Lock10");

		

		// Each check reads the stored count again; GetInt returns 0 for a missing key, so on a
		// fresh install every lock stays visible. For example, a stored 4 hides Lock2, Lock3 and
		// Lock4 and leaves Lock5 to Lock10 showing.
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 2) {
			lock2.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 3) {
			lock3.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 4) {
			lock4.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 5) {
			lock5.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 6) {
			lock6.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 7) {
			lock7.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 8) {
			lock8.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 9) {
			lock9.gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 10) {
			lock10.gameObject.SetActive (false);
		}
		// All four plane overlays start hidden, since the carousel opens on plane 1, which has
		// none.
		FlockFun ();
        MTSAdsManager.Instance.ShowAd(GameState.MENU);
	}

	/// <summary>
	/// Clears all four plane overlays. The carousel methods call it before re-enabling the overlay
	/// for the plane they move to, so that one stays the only overlay shown.
	/// </summary>
	void FlockFun(){

		funlock1.SetActive (false);
		funlock2.SetActive (false);
		funlock3.SetActive (false);
		funlock4.SetActive (false);

	}

	/// <summary>
	/// Handles a left click: casts a ray from cam through the pointer, up to 10000 units, and the
	/// name of the first collider hit selects the case. Names with no case do nothing, so renaming
	/// a scene object silently disconnects its button.
	/// </summary>
	void Update ()

	{




		if (Input.GetMouseButtonDown (0)) {
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 10000)) {
				switch (hit.collider.gameObject.name) {



				// The three purchase buttons each only latch onTimeclick, and only while it is
				// still clear and the matching owned flag is false.
				case "noaddsbuy":
					if (!(onTimeclick) && !noadsss) {
						onTimeclick = true;
					}

					break;   

				case "unlockallplanesbuy":
					if (!(onTimeclick) && !unlkallplans) {
						onTimeclick = true;
					}

					break;   

				case "unlockallplanes&levelsbuy":
					if (!(onTimeclick) & !unlkplanslvls) {
						onTimeclick = true;
					}

					break;




				case "flightunlock1":
					// The rate unlock is offered only while plane 2 is shown, only once per
					// session (gshardone), and only until forgnshare is stored as "true" after
					// the unlock; the unset default counts as not yet shared.
					if (!(gshardone) && (planeClickCount == 2) && PlayerPrefs.GetString(GameEnums.forgnshare) != "true") {
						// Opens the store listing, then starts the timer that grants the unlock
						// after 3 seconds; the grant does not wait on anything the player does in
						// the store.
						Application.OpenURL("market://details?id=com.calvivia.airrace");
						StartCoroutine(waitforgplusclicked());

					}

					break;   



				// The leaderboard button only prints while the menu is active; Achievementbtn and
				// Ratingbtn check the menu flag and do nothing further.
				case "LeaderBoardbtn":
					if (this.menuactive) {
						print ("Leader");
					}
					break; 


				case "Achievementbtn":
					if (this.menuactive) {
					}
					break;   





				// Flies the camera to the settings anchor over 3 seconds, fades the fog in at once
				// and fades the page in after 0.5 s. The menu page is not faded out here; it stays
				// behind the settings fog.
				case "MenuSettingsbtn":



					if (this.menuactive) {
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camsetingposs.transform.position.x, "y", camsetingposs.transform.position.y, "z", camsetingposs.transform.position.z, "time", 3, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));
						iTween.FadeTo(setingfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(setingpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));
						setparticals.SetActive (true);
						this.menuactive = false;
						this.settingactive = true;
					}



					break;

				case "Ratingbtn":
					if (this.menuactive) {
					}
					break;   

				// Each home button mirrors its page's entry: it fades the page and its fog to 0,
				// flies the camera back to the main anchor, fades the menu in after 0.5 s and
				// hands the flag back to menuactive.
				case "sethome":


					if (this.settingactive) {
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", cammainposs.transform.position.x, "y", cammainposs.transform.position.y, "z", cammainposs.transform.position.z, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));
						iTween.FadeTo(setingfog.gameObject, iTween.Hash("alpha", 0, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));								
						iTween.FadeTo(setingpage.gameObject, iTween.Hash("alpha", 0, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));								
						iTween.FadeTo(menupage.gameObject, iTween.Hash("alpha", 1, "time", 1.5f, "delay", .5f, "easetype", iTween.EaseType.easeOutQuad));

						setparticals.SetActive (false);
						this.menuactive = true;
						this.settingactive = false;
					}



					break;   


				// The upgrade page is left only through here, back to the menu; nothing returns
				// from it to the level page.
				case "upghome":


					if (this.upgactive) {
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", cammainposs.transform.position.x, "y", cammainposs.transform.position.y, "z", cammainposs.transform.position.z, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));
						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 0, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 0, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));		
						iTween.FadeTo(menupage.gameObject, iTween.Hash("alpha", 1, "time", 1.5f, "delay", .5f, "easetype", iTween.EaseType.easeOutQuad));


						upgparticals.SetActive (false);
						this.menuactive = true;
						this.upgactive = false;
					}



					break;	



				// The store is the only page that also rotates the camera. storehome rotates it
				// back to mainrotate, so the two RotateTo calls must stay paired or the menu would
				// be seen at the store angle.
				case "MenuStorebtn":


					if (this.menuactive) {
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camstoreposs.transform.position.x, "y", camstoreposs.transform.position.y, "z", camstoreposs.transform.position.z, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));
						iTween.RotateTo(cam.gameObject, iTween.Hash("x", storecamrotate.x, "y", storecamrotate.y, "z", storecamrotate.z, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));
						iTween.FadeTo(storefog.gameObject, iTween.Hash("alpha", 1, "time", .8f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));								
						iTween.FadeTo(storepage.gameObject, iTween.Hash("alpha", 1, "time", 1.5f, "delay", .2f, "easetype", iTween.EaseType.easeInOutQuad));		

						storeparticals.SetActive (true);
						this.menuactive = false;
						this.storeactive = true;
					}



					break;   


				case "storehome":


					if (this.storeactive) {
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", cammainposs.transform.position.x, "y", cammainposs.transform.position.y, "z", cammainposs.transform.position.z, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));
						iTween.RotateTo(cam.gameObject, iTween.Hash("x", mainrotate.x, "y", mainrotate.y, "z", mainrotate.z, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));
						iTween.FadeTo(storefog.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));								
						iTween.FadeTo(storepage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(menupage.gameObject, iTween.Hash("alpha", 1, "time", 1.5f, "delay", .5f, "easetype", iTween.EaseType.easeOutQuad));



						storeparticals.SetActive (false);
						this.menuactive = true;
						this.storeactive = false;
					}



					break;   

				// Like the return path in Start, this moves the camera along z only and keeps its
				// current x and y.
				case "MenuPlaybtn":

					if (this.menuactive) {
						iTween.MoveTo(cam.gameObject, iTween.Hash ("z", camlvlposs.transform.position.z, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));		
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));	
						this.menuactive = false;
						this.lvlactive = true;
						lvlparticals.SetActive (true);
					}



					break;   



				// Fades the level page and the level strip together; the strip keeps its scrolled
				// x, so on the next visit it opens on the page it was left at while clickCount
				// still matches.
				case "levelhome":

					if (this.lvlactive) {
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", cammainposs.transform.position.x, "y", cammainposs.transform.position.y, "z", cammainposs.transform.position.z, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	

						iTween.FadeTo(menupage.gameObject, iTween.Hash("alpha", 1, "time", 1.5f, "delay", .5f, "easetype", iTween.EaseType.easeOutQuad));
						lvlparticals.SetActive (false);
						this.menuactive = true;
						this.lvlactive = false;
					}



					break;

				// Each level button runs the same move to the plane carousel; only the number
				// stored in currentLevel and the unlock threshold differ, and level 1 has no
				// threshold. planeClickCount is reset to 1 and "upgrade" is snapped to plane 1's
				// x, so the carousel always opens on the first plane.
				case "level1":


					if (this.lvlactive) {
						currentLevel = 1;
						planeClickCount = 1;
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																								
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));


						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	




						lvlparticals.SetActive (false);
						// The upgrade page fades in 0.5 s after the level page starts fading out,
						// so the two pages overlap only briefly.
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);


						this.lvlactive = false;
						this.upgactive = true;
					}



					break;


				case "level2":


					// Requires TotalUnlockedLevs of at least 2; a click on a locked level changes
					// nothing, even while lvlactive is set.
					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 2 && this.lvlactive) {
						currentLevel = 2;
						planeClickCount = 1;
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																								
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));

						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	

						lvlparticals.SetActive (false);
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);


						this.lvlactive = false;
						this.upgactive = true;
					}




					break;


				case "level3":


					// Same carousel entry as level2, gated at 3 unlocked levels; the thresholds
					// for levels 2 to 10 match the lock icons that Start hides.
					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 3 && this.lvlactive) {
						currentLevel = 3;
						planeClickCount = 1;
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																								
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));

						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	


						lvlparticals.SetActive (false);
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);


						this.lvlactive = false;
						this.upgactive = true;
					}



					break;


				case "level4":

					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 4 && this.lvlactive) {
						currentLevel = 4;
						planeClickCount = 1;
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																								
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));

						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	

						lvlparticals.SetActive (false);
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);


						this.lvlactive = false;
						this.upgactive = true;
					}

					break;




				case "level5":

					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 5 && this.lvlactive) {
						currentLevel = 5;
						planeClickCount = 1;
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																								
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));

						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	

						lvlparticals.SetActive (false);
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);


						this.lvlactive = false;
						this.upgactive = true;
					}


					break;



				case "level6":


					// Same carousel entry, gated at 6 unlocked levels.
					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 6 && this.lvlactive) {
						currentLevel = 6;
						planeClickCount = 1;
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																								
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));

						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	

						lvlparticals.SetActive (false);
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);


						this.lvlactive = false;
						this.upgactive = true;
					}




					break;


				case "level7":


					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 7 && this.lvlactive) {
						currentLevel = 7;
						planeClickCount = 1;
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																								
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));

						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	

						lvlparticals.SetActive (false);
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);

						this.lvlactive = false;
						this.upgactive = true;
					}

					break;


				case "level8":


					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 8 && this.lvlactive) {
						currentLevel = 8;
						planeClickCount = 1;
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																								
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));

						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	

						lvlparticals.SetActive (false);
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);


						this.lvlactive = false;
						this.upgactive = true;
					}

					break;



				case "level9":


					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 9 && this.lvlactive) {
						currentLevel = 9;
						planeClickCount = 1;
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																						
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));

						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	



						lvlparticals.SetActive (false);
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);


						this.lvlactive = false;
						this.upgactive = true;
					}

					break;



				case "level10":


					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 10 && this.lvlactive) {
						currentLevel = 10;
						planeClickCount = 1;
						// "upgrade" is looked up by name on each press; it is never deactivated in
						// this class, so Find keeps returning it.
						iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																								
						iTween.MoveTo(cam.gameObject, iTween.Hash ("x", camugposs.transform.position.x, "y", camugposs.transform.position.y, "z", camugposs.transform.position.z, "time", 1.6f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));

						iTween.FadeTo(upgfog.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));			
						iTween.FadeTo(fog2.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeInOutQuad));	
						iTween.FadeTo(lvlpage.gameObject, iTween.Hash("alpha", 0, "time", 1.5f, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	
						iTween.FadeTo(levelsObj.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", .01f, "easetype", iTween.EaseType.easeOutQuad));	

						lvlparticals.SetActive (false);
						iTween.FadeTo(upgpage.gameObject, iTween.Hash("alpha", 1, "time", 2, "delay", .5f, "easetype", iTween.EaseType.easeInOutQuad));								
						upgparticals.SetActive (true);


						this.lvlactive = false;
						this.upgactive = true;
					}



					break;



				case "prewbtn":

					// Prev has no lower bound on clickCount. The button is hidden at 1, and the
					// move runs only while clickCount > 0. Like next, each step puts levelsObj at
					// x = -clickCount * increase.
					clickCount--;

					print ("prewbtn....." + clickCount);
					if (clickCount == 1) {
						prewbtn_obj.SetActive (false);
					}


					// Shows the next button again when stepping back from the last page:
					// totallevels - 6 is 4, one below the 5 at which next hid itself.
					if (clickCount == totallevels - 6) {
						nextBtn_obj.SetActive (true);
					}
					if (clickCount > 0) {
						iTween.MoveTo(levelsObj, iTween.Hash("x", clickCount * increase * -1, "time", 1.5, "easetype", iTween.EaseType.easeInOutExpo));										
					}

					break;


				case "nextBtn":

					// Worked example from the start: presses take clickCount to 2, 3, 4, 5 and
					// levelsObj to x = -112.4, -168.6, -224.8, -281. Prev appears at 2, next hides
					// at 5 (totallevels - 5), and the guard clickCount < 6 keeps the strip from
					// passing page 5.
					clickCount++;
					print ("clickCount...." + clickCount);
					if (clickCount == 2) {
						prewbtn_obj.SetActive (true);
					}
					if (clickCount == totallevels - 5) {
						nextBtn_obj.SetActive (false);
					}
					if (clickCount < totallevels - 4) {
						iTween.MoveTo(levelsObj, iTween.Hash("x", clickCount * increase * -1, "time", 1.5, "easetype", iTween.EaseType.easeInOutExpo));										

					}
					break;

				// The carousel arrows check no page flag; they set planenumberactive so that the
				// method they call takes exactly one step.
				case "uPrewBtn":
					print ("uprewbtn.....");
					planenumberactive = true;
					prewPlanes ();											
					break;


				case "uNetxBtn":
					planenumberactive = true;
					nextplanes ();											
					break; 

				// Plane 1 is always available. Loading.levelName is written before the scene
				// switch, and planenumber, being static, outlives it.
				case "planeHit1":
					Loading.levelName = "level" + currentLevel;
					Application.LoadLevel ("Loading");
					planenumber = 1;		
					break;    

				// Plane 2 loads only when Totalflights is exactly 2, the value waitforgplusclicked
				// stores. planenumber is updated even when the plane stays locked and nothing
				// loads.
				case "planeHit2":
					if (PlayerPrefs.GetInt (GameEnums.Totalflights) == 2) {
						funlock1.SetActive (false);
					
						Loading.levelName = "level" + currentLevel;
						Application.LoadLevel ("Loading");
					}
					planenumber = 2;			
					break;     


				case "planeHit3":
					// Plane 3 opens at 3 stored levels or more than 2 flights; plane 4 opens at 5
					// or more than 3, and plane 5 at 9 or more than 4. Each case hides its overlay
					// before loading.
					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 3 || PlayerPrefs.GetInt (GameEnums.Totalflights) > 2) {
						funlock2.SetActive (false);
						Loading.levelName = "level" + currentLevel;
						Application.LoadLevel ("Loading");
					}
					planenumber = 3;			
					break;    



				case "planeHit4":
					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 5 || PlayerPrefs.GetInt (GameEnums.Totalflights) > 3) {
						funlock3.SetActive (false);
						Loading.levelName = "level" + currentLevel;
						Application.LoadLevel ("Loading");
					}
					planenumber = 4;			
					break;  


				case "planeHit5":
					if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) >= 9 || PlayerPrefs.GetInt (GameEnums.Totalflights) > 4) {
						funlock4.SetActive (false);
						Loading.levelName = "level" + currentLevel;
						Application.LoadLevel ("Loading");
					}
					planenumber = 5;			
					break;     
					
				}




			}






		}


	}

	/// <summary>
	/// Steps back one plane when allowed, then redraws for the resulting position, so a press at
	/// plane 1 still re-centres on plane 1. There is no branch for 5, because the arrow case sets
	/// planenumberactive first and a step back from 5 lands on 4.
	/// </summary>
	void prewPlanes ()

	{
		if (planeClickCount > 1 && planenumberactive) {
			planeClickCount--;
			planenumberactive = false;

		}
		print ("planeClickCount...." + planeClickCount);

		if (planeClickCount == 1) {
			FlockFun ();
			// The camera and the upgrade page slide to the same x together over 1.5 s; only x
			// changes, so height and depth stay as the level button set them.
			iTween.MoveTo(cam.gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
			iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane1camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
		}

		// Plane 2's overlay is shown unless Totalflights is exactly 2; the unlock check does not
		// depend on the number of unlocked levels.
		if (planeClickCount == 2) {
			if (PlayerPrefs.GetInt (GameEnums.Totalflights) == 2) {
				FlockFun ();
			} else {
				FlockFun ();
				funlock1.SetActive (true);
			}
			iTween.MoveTo(cam.gameObject, iTween.Hash ("x", UPplane2camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
			iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane2camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
		}

		// Planes 3 and 4 show their overlays below 3 and 5 unlocked levels, the same level counts
		// that planeHit3 and planeHit4 accept.
		if (planeClickCount == 3) {
			if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) < 3) {
				FlockFun ();
				funlock2.SetActive (true);
			} else {
				FlockFun ();
			}
			iTween.MoveTo(cam.gameObject, iTween.Hash ("x", UPplane3camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
			iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane3camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
		}

		if (planeClickCount == 4) {
			if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) < 5) {
				FlockFun ();
				funlock3.SetActive (true);
			} else {
				FlockFun ();
			}
			iTween.MoveTo(cam.gameObject, iTween.Hash ("x", UPplane4camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
			iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane4camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
		}

	}


	/// <summary>
	/// Started from the flightunlock1 case. After 3 seconds it stores Totalflights = 2 and
	/// forgnshare = "true", which planeHit2 and the overlay checks read as plane 2 unlocked, and
	/// fades the overlay out; the stored flag also makes Start fade that overlay on later loads.
	/// </summary>
	IEnumerator waitforgplusclicked() {
		yield return new WaitForSeconds (3f);

		gshardone = true;
		PlayerPrefs.SetInt (GameEnums.Totalflights, 2);
		PlayerPrefs.SetString (GameEnums.forgnshare, "true");
		iTween.FadeTo(funlock1.gameObject, iTween.Hash("alpha", 0, "time", .6f, "delay", .01f, "easetype", iTween.EaseType.easeInExpo));
	}


	/// <summary>
	/// Mirror of prewPlanes with an upper bound of 5; at 5 a further press only re-centres.
	/// Example: from plane 3 with TotalUnlockedLevs at 4, a press moves to 4, hides all overlays
	/// and shows funlock3, since 4 is below 5.
	/// </summary>
	void nextplanes ()

	{

		if (planeClickCount < 5 && this.planenumberactive) {
			planeClickCount++;

			print ("planeClickCount" + planeClickCount);
			print (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) + "    lvl");

			this.planenumberactive = false;
		}


		// With Totalflights at 2 this branch leaves the overlays untouched and only moves the
		// camera and the upgrade page.
		if (planeClickCount == 2) {
			
			if (PlayerPrefs.GetInt (GameEnums.Totalflights) == 2) {
				
			} else {
				FlockFun ();
				funlock1.SetActive (true);
			}
			iTween.MoveTo(cam.gameObject, iTween.Hash ("x", UPplane2camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
			iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane2camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
		}

		// When plane 3 is locked, only funlock1 is cleared before funlock2 is shown, since a
		// forward step reaches 3 only from plane 2.
		if (planeClickCount == 3) {
			if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) < 3) {
				funlock1.SetActive (false);
				funlock2.SetActive (true);
			} else {
				FlockFun ();
			}
			iTween.MoveTo(cam.gameObject, iTween.Hash ("x", UPplane3camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
			iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane3camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
		}

		// Plane 4 shows its overlay while fewer than 5 levels are unlocked, matching planeHit4's
		// level condition.
		if (planeClickCount == 4) {
			if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) < 5) {
				FlockFun ();
				funlock3.SetActive (true);
			} else {
				FlockFun ();
			}
			iTween.MoveTo(cam.gameObject, iTween.Hash ("x", UPplane4camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
			iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane4camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
		}


		if (planeClickCount == 5) {
			// Plane 5's overlay shows below 9 unlocked levels, the count planeHit5 needs.
			if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs) < 9) {
				FlockFun ();
				funlock4.SetActive (true);
			} else {
				FlockFun ();
			}
			iTween.MoveTo(cam.gameObject, iTween.Hash ("x", UPplane5camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
			iTween.MoveTo(GameObject.Find ("upgrade").gameObject, iTween.Hash ("x", UPplane5camposs.x, "time", 1.5, "easetype", iTween.EaseType.easeOutExpo));																
		}


	}
}
