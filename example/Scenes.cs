/*
 * Builds each scene's objects when the engine loads it. Register maps names to builders; the ten
 * level names share Race, and the three result pages build on ResultPage. Builders place objects
 * with Make, give the clickable ones box colliders or GUITextures, and add scripts through Script.
 * Script fills a script's empty object fields at once from the objects that already exist, so each
 * builder makes the named objects first and its scripts last. Fields set after Script still take
 * effect before the first frame runs Start.
 */
using UnityEngine;

/// <summary>
/// The scenes the game loads, built from blank placeholders with the names, tags, components and
/// fields that their scripts look up. World units are pixels for the orthographic cameras; GUITexture
/// positions are fractions of the screen.
/// </summary>
public static class Scenes {
	public static void Register () {
		Engine.Register ("MenuPage", Menu);
		// This scene holds a single object whose Loading script loads Loading.levelName on its
		// first frame.
		Engine.Register ("Loading", () => Script<Loading> (Make ("Loading", null, 0, 0)));
		// level1 to level10 all build the same race.
		for (int level = 1; level <= 10; level++) {
			Engine.Register ("level" + level, Race);
		}
		Engine.Register ("LevelCompletPage", LevelComplete);
		Engine.Register ("LevelFailedPage", LevelFailed);
		Engine.Register ("GameWinPage", GameWin);
	}

	static GameObject Make (string name, GameObject parent, float x, float y, float z = 0) {
		GameObject o = new GameObject (name);
		// The offset is added to the parent's position. For example, Make("cam", plane, 0, 5, -20)
		// with the plane at (0, 20, 0) gives (0, 25, -20).
		o.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3 (x, y, z);
		o.transform.parent = parent == null ? null : parent.transform;
		return o;
	}

	static T Script<T> (GameObject o) where T : MonoBehaviour {
		// Fill runs at once and finds only objects made before this call; any other object field
		// gets a blank placeholder.
		return Host.Fill (o.AddComponent<T> ());
	}

	static Collider Box (GameObject o, float size) {
		Collider box = o.AddComponent<Collider> ();
		box.size = new Vector3 (size, size, size);
		return box;
	}

	/// <summary>
	/// A row of buttons, children of the parent, 120 apart from x.
	/// </summary>
	static void Row (string parent, float x, float y, params string[] names) {
		for (int i = 0; i < names.Length; i++) {
			// The parent is looked up by name, and a missing parent gives a top-level object. For
			// example, the menupage row puts MenuPlaybtn at x -300, MenuSettingsbtn at -180, and
			// so on up to Ratingbtn at 300.
			Box (Make (names[i], Engine.FindAny (parent), x + 120 * i, y), 40);
		}
	}

	static GUITexture GuiButton (string name, GameObject parent, float x, float y) {
		GUITexture button = Make (name, parent, x, y).AddComponent<GUITexture> ();
		// The inset is centred on the position, so ScreenPoint's rect centre equals the position
		// times the screen size.
		button.pixelInset = new Rect (-64, -32, 128, 64);
		return button;
	}

	static void Menu () {
		// Made first, so ScreenPoint's camera lookup finds this camera.
		Make ("cam", null, 0, 0, -120).AddComponent<Camera> ();
		Make ("Camstratposs", null, 0, 0, -120);
		Make ("CamMenuposs", null, 0, 0, -100);
		Make ("Camsetposs", null, 0, 0, -110);
		Make ("Camstoreposs", null, 0, 0, -130);
		Make ("Camlvlposs", null, 0, 0, -140);
		Make ("Camupgposs", null, -56.86322f, 0, -150);
		foreach (string page in new[] { "menupage", "settingpage", "storepage", "selectlevel", "Levels", "upgrade", "Fog Parent2", "Fog Parent3", "Fog Parent4", "Fog Parent5" }) {
			Make (page, null, 0, 0).AddComponent<GUITexture> ();
		}
		foreach (string particles in new[] { "particalsupg", "particalslvl", "particalsseting", "particalsstore" }) {
			Make (particles, null, 0, 0);
		}
		Row ("menupage", -300, 250, "MenuPlaybtn", "MenuSettingsbtn", "MenuStorebtn", "LeaderBoardbtn", "Achievementbtn", "Ratingbtn");
		Row ("settingpage", -540, 150, "sethome");
		Row ("storepage", -420, 150, "storehome", "noaddsbuy", "unlockallplanesbuy", "unlockallplanes&levelsbuy");
		Row ("selectlevel", 60, 150, "levelhome", "prewbtn", "nextBtn");
		Row ("upgrade", -120, -50, "upghome", "uPrewBtn", "uNetxBtn");
		// Both objects were made in the page loop above, so these lookups succeed.
		GameObject levels = Engine.FindAny ("Levels"), planes = Engine.FindAny ("upgrade");
		for (int n = 1; n <= 10; n++) {
			// Level buttons sit 70 apart from x -315 (level1) to 315 (level10). Lock2 to Lock10
			// share their spots but have no collider.
			Box (Make ("level" + n, levels, -315 + 70 * (n - 1), 50), 40);
			if (n > 1) {
				Make ("Lock" + n, levels, -315 + 70 * (n - 1), 50);
			}
		}
		for (int n = 1; n <= 5; n++) {
			// planeHit1 to planeHit5 run from x -300 to 300. flightunlock1 to flightunlock4 sit
			// below planeHit2 to planeHit5; they have both a collider and a GUITexture, so
			// ScreenPoint aims at them through the camera.
			Box (Make ("planeHit" + n, planes, -450 + 150 * n, -150), 40);
			if (n > 1) {
				Box (Make ("flightunlock" + (n - 1), planes, -450 + 150 * n, -250), 40).gameObject.AddComponent<GUITexture> ();
			}
		}
		Script<moregamesBtn3d> (Box (Make ("moregames", null, 480, 250), 40).gameObject);
		Script<GSConfig> (Make ("GSConfig", null, 0, 0));
		// MenuPage is added last so that its fields find every object above.
		Script<MenuPage> (Make ("MenuPage", null, 0, 0));
	}

	/// <summary>
	/// The race: the plane flies along +z at this height through three coins and a star to the
	/// finish, over solid ground.
	/// </summary>
	public const float Altitude = 20;

	static void Race () {
		// The ground is resized to 4000 by 2 by 4000 around y 0.
		Box (Make ("Ground", null, 0, 0), 1).size = new Vector3 (4000, 2, 4000);
		GameObject plane = Make ("Aeroplane", null, 0, Altitude);
		plane.tag = "Player";
		Box (plane, 2);
		// A Rigidbody is needed for contacts to be checked at all; without gravity, the plane
		// moves only when its controls move it.
		plane.AddComponent<Rigidbody> ().useGravity = false;
		// As a child of the plane at (0, 20, 0), the camera starts at (0, 25, -20).
		GameObject cam = Make ("cam", plane, 0, 5, -20);
		cam.AddComponent<Camera> ();
		// Fields set by hand here, since this script is not passed through Fill.
		AlwaysAlignDirection align = cam.AddComponent<AlwaysAlignDirection> ();
		align._srcObject = plane;
		align._dstObject = cam;
		// Reads Screen.height at build time: with 720, the inset is (10, 240, 100, 240).
		Make ("tex1", null, 0, 0).AddComponent<GUITexture> ().pixelInset = new Rect (10, Screen.height / 3, 100, Screen.height / 3);
		Make ("partical_Obj", null, 0, -100);
		Script<AeroplaneUserControl> (plane);
		// Three coins, matching the three Coin triggers below.
		Script<CoinCollection> (plane).levelCoins = 3;
		Script<LevelFail> (plane);
		for (int n = 1; n <= 3; n++) {
			// The coins sit at z 80, 180 and 280 on the plane's line, the star at 330 and the
			// finish at 400.
			Trigger ("Coin" + n, "Coins", 100 * n - 20, 6);
		}
		Trigger ("Star", "Stars", 330, 6);
		// The finish trigger is resized to 200 by 200 across its face and 4 deep.
		Script<EndPoint> (Trigger ("FinishPosition", "FPosition", 400, 4).gameObject).GetComponent<Collider> ().size = new Vector3 (200, 200, 4);
		// raceTime is set after Fill but before Start, which copies it into revtime on the next
		// frame.
		Script<AutoCam> (Make ("AutoCam", null, 0, 0)).raceTime = 60;

		GameObject crash = Make ("CrashPage", null, 0, 0);
		Markers (1.5f, 0.5f, -0.5f, 0);
		Make ("Ppageupupposs", null, 0, 1.5f);
		Make ("crashUp", crash, 0, 1.5f);
		GameObject down = Make ("crashDown", crash, 0, -0.5f);
		// Under crashDown at y -0.5, the two buttons start at (0.4, -0.2) and (0.6, -0.2).
		GuiButton ("RetryBtn", down, 0.4f, 0.3f);
		GuiButton ("HomeBtn", down, 0.6f, 0.3f);
		// CrashPage is added last, after all the markers and panels it may look up.
		Script<CrashPage> (crash);
	}

	static Collider Trigger (string name, string tag, float z, float size) {
		// Every trigger sits on x 0 at Altitude, the plane's line of flight.
		GameObject o = Make (name, null, 0, Altitude, z);
		o.tag = tag;
		Collider box = Box (o, size);
		// As a trigger, an overlap with the plane sends OnTriggerEnter rather than
		// OnCollisionEnter, so LevelFail is not raised by it.
		box.isTrigger = true;
		return box;
	}

	static void Markers (float upUp, float upMain, float downDown, float downMain) {
		Make ("pageupupposs", null, 0, upUp);
		Make ("pageupmainposs", null, 0, upMain);
		Make ("pagedowndownposs", null, 0, downDown);
		Make ("pagedownmainposs", null, 0, downMain);
	}

	/// <summary>
	/// A result page: its camera, the panel markers, the upper panel with the two score texts and
	/// the lower panel, below the screen, with the buttons; the lower panel is returned.
	/// </summary>
	static GameObject ResultPage (params string[] buttons) {
		Make ("cam", null, 0, 0, -100).AddComponent<Camera> ();
		Markers (400, 100, -400, 0.25f);
		// Upper panel at y 400 and lower panel at y -400, matching the first and third marker
		// values.
		GameObject up = Make ("menuup", null, 0, 400), down = Make ("menudown", null, 0, -400);
		up.AddComponent<GUITexture> ();
		down.AddComponent<GUITexture> ();
		Make ("lvlScoretxt", up, 0, 0).AddComponent<GUIText> ();
		Make ("tScoretext", up, 0, 0).AddComponent<GUIText> ();
		for (int i = 0; i < buttons.Length; i++) {
			// Buttons sit 120 apart from x -300 on the lower panel, for example at (-300, -400)
			// and (-180, -400).
			Box (Make (buttons[i], down, -300 + 120 * i, 0), 40);
		}
		return down;
	}

	static void LevelComplete () {
		ResultPage ("NextBtn", "RetryBtn", "HomeBtn", "LeaderBoard", "Achivement", "FBShare");
		Make ("OneRankBg", null, 0, 0);
		Make ("TwoRankBg", null, 0, 0);
		Script<LevelCompletPage> (Make ("LevelCompletPage", null, 0, 0));
	}

	static void LevelFailed () {
		GameObject down = ResultPage ("RetryBtn", "HomeBtn", "cptleader", "cptachiv");
		// As a GUITexture without a collider, ScreenPoint aims at its screen rect rather than
		// through the camera.
		Script<moregamesBtn> (GuiButton ("Moregames", down, 0.85f, 0).gameObject);
		foreach (string part in new[] { "RankThree", "RankFour", "RankFive", "LevelFailBg", "CrashBg", "TargetHelp" }) {
			Make (part, null, 0, 0);
		}
		Script<LevelFailedPage> (Make ("LevelFailedPage", null, 0, 0));
	}

	static void GameWin () {
		ResultPage ("HomeBtn", "LeaderBoard", "Achivement", "FbShare");
		Make ("OneRankBg", null, 0, 0);
		Make ("TwoRankBg", null, 0, 0);
		Script<GameWinPage> (Make ("GameWinPage", null, 0, 0));
	}
}
