/*
 * Plays the game through text commands sent to Host.Do (load, wait, click, touch, release, input,
 * spawn, send), then checks scene names, whether objects are active, PlayerPrefs values, static
 * fields and counted log lines. The constructor runs before each test and puts back the game's
 * static flags and counters, so no test sees values left behind by another. Small helpers wrap the
 * repeated lookups. WaitFor advances single frames until a condition holds. Race replays level 2
 * with a change made after loading.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test plays the game through the host's scenes and commands on the engine stand-in. The tests
/// share static state, so they run one at a time in this one class and start from a cleared engine.
/// </summary>
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance per test, so this runs before every test. Scenes are registered
	/// after Engine.Reset. Every static below is one that some test asserts on or sets itself, so a
	/// true levelFailBool or a raised currentLevel left from one test cannot steer the next.
	/// </summary>
	public GameTests () {
		Engine.Reset ();
		Scenes.Register ();
		MenuPage.currentLevel = 1;
		MenuPage.lvlscore = 0;
		MenuPage.lvlcoins = 0;
		MenuPage.fromlvlcompage = false;
		EndPoint.heroRank = 0;
		LevelFail.levelFailBool = LevelFail.forcrashadd = false;
		CoinCollection.missingCoinBool = false;
		GSConfig.isSignG = false;
	}

	/// <summary>
	/// Commands run in the order given, each finishing before the next starts. A "wait" between two
	/// commands therefore separates them in game time.
	/// </summary>
	static void Do (params string[] commands) {
		foreach (string command in commands) {
			Host.Do (command);
		}
	}

	/// <summary>
	/// Objects are found through Engine.FindAny rather than GameObject.Find, which skips inactive
	/// objects. This is what lets Active return false instead of failing on a null object.
	/// </summary>
	static GameObject Obj (string name) { return Engine.FindAny (name); }

	static bool Active (string name) { return Obj (name).activeSelf; }

	/// <summary>
	/// Matches on a substring anywhere in a log line. Tests compare exact counts to prove a side
	/// effect happened once, or not yet.
	/// </summary>
	static int Logged (string text) { return Engine.Log.Count (line => line.Contains (text)); }

	static string Scene { get { return Application.loadedLevelName; } }

	/// <summary>
	/// Allows 0.05 either side: Near(-100, z) passes for any z from -100.05 to -99.95.
	/// </summary>
	static void Near (float expected, float actual) { Assert.InRange (actual, expected - 0.05f, expected + 0.05f); }

	/// <summary>
	/// Advances at most 1200 single frames and stops at the first frame where the condition holds,
	/// so a condition already true takes none. The final assert fails the test if the condition
	/// never came true.
	/// </summary>
	static void WaitFor (Func<bool> condition) {
		for (int frame = 0; frame < 1200 && !condition (); frame++) {
			Engine.Frame ();
		}
		Assert.True (condition ());
	}

	/// <summary>
	/// The starting point of the plane tests. The waits let each screen's transition end before the
	/// next click lands.
	/// </summary>
	static void ToPlaneSelect () {
		Do ("load MenuPage", "wait 3", "click MenuPlaybtn", "wait 2", "click level1", "wait 2");
	}

	[Fact]
	public void MenuOpensSettingsStoreAndLevelSelectAndComesBack () {
		Do ("load MenuPage", "wait 3", "click sethome", "click levelhome", "wait 2");
		// Camera z tells which screen is showing: -100 at the start, -110 for settings, -130 for
		// the store (also turned 10.49 degrees about y) and -140 for level select.
		Near (-100, Obj ("cam").transform.position.z);
		Do ("click MenuSettingsbtn", "wait 3");
		Near (-110, Obj ("cam").transform.position.z);
		Assert.True (Active ("particalsseting"));
		Do ("click sethome", "wait 2", "click MenuStorebtn", "wait 2");
		Near (-130, Obj ("cam").transform.position.z);
		Near (10.49f, Obj ("cam").transform.rotation.eulerAngles.y);
		Do ("click storehome", "wait 2");
		Near (0, Obj ("cam").transform.rotation.eulerAngles.y);
		Do ("click MenuPlaybtn", "wait 2.5");
		Near (-140, Obj ("cam").transform.position.z);
		Near (1, Obj ("selectlevel").guiTexture.color.a);
		Assert.True (Active ("particalslvl"));
	}

	[Fact]
	public void LevelSelectOpensOnlyUnlockedLevelsAndPagesThrough () {
		// With three levels unlocked, Lock3 is hidden and Lock4 is shown. A click on the locked
		// level4 must not move on, which the test checks by particalsupg staying inactive.
		PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, 3);
		Do ("load MenuPage", "wait 3", "click MenuPlaybtn", "wait 2");
		Assert.False (Active ("Lock3"));
		Assert.True (Active ("Lock4"));
		Assert.False (Active ("prewbtn"));
		Do ("click level4", "wait 2");
		Assert.False (Active ("particalsupg"));
		Do ("click nextBtn", "wait 2");
		Assert.True (Active ("prewbtn"));
		// One page forward puts the Levels strip at x -112.4. Three more presses reach the last
		// page, where nextBtn is hidden until prewbtn steps back.
		Near (-112.4f, Obj ("Levels").transform.position.x);
		Do ("click nextBtn", "click nextBtn", "click nextBtn");
		Assert.False (Active ("nextBtn"));
		Do ("click prewbtn");
		Assert.True (Active ("nextBtn"));
		Do ("wait 2", "click level3", "wait 2");
		Assert.Equal (3, MenuPage.currentLevel);
		Assert.True (Active ("particalsupg"));
	}

	[Fact]
	public void PlaneSelectShowsLocksAndStartsTheRaceOnAnOpenPlane () {
		ToPlaneSelect ();
		// On the second page flightunlock1 is shown. planeHit2 then keeps the scene on MenuPage,
		// while the open plane 1 goes to Loading with level1.
		Do ("click uNetxBtn", "wait 2");
		Assert.True (Active ("flightunlock1"));
		Do ("click planeHit2", "wait 0.1");
		Assert.Equal ("MenuPage", Scene);
		Do ("click uPrewBtn", "wait 2");
		Assert.False (Active ("flightunlock1"));
		Do ("click planeHit1");
		Assert.Equal ("Loading", Scene);
		Assert.Equal ("level1", Loading.levelName);
		Assert.Equal (1, MenuPage.planenumber);
	}

	[Fact]
	public void RateUnlockOpensPlaneTwoAfterThreeSeconds () {
		ToPlaneSelect ();
		// The rate button logs one market URL at once but adds the flights later: after 2.9 s
		// Totalflights is still 0, and after 3.1 s it is 2.
		Do ("click uNetxBtn", "wait 2", "click flightunlock1", "wait 2.9");
		Assert.Equal (1, Logged ("OpenURL market://"));
		Assert.Equal (0, PlayerPrefs.GetInt (GameEnums.Totalflights));
		Do ("wait 0.2");
		Assert.Equal (2, PlayerPrefs.GetInt (GameEnums.Totalflights));
		Assert.Equal ("true", PlayerPrefs.GetString (GameEnums.forgnshare));
		Do ("click planeHit2");
		Assert.Equal ("Loading", Scene);
		Assert.Equal (2, MenuPage.planenumber);
	}

	[Fact]
	public void LoadingLoadsTheLevelItIsGiven () {
		Loading.levelName = "level7";
		Do ("load Loading");
		Assert.Equal ("level7", Scene);
	}

	[Fact]
	public void HeldThrottleFliesThroughTheCoinsToTheFinish () {
		// Ten seconds of full throttle on level1 must collect 3 coins, score 300, finish first and
		// log one GAME_PLAY ad request.
		Do ("load level1", "input Vertical 1", "wait 10");
		Assert.Equal (300, MenuPage.lvlscore);
		Assert.Equal (3, MenuPage.lvlcoins);
		Assert.Equal (1, EndPoint.heroRank);
		Assert.Equal ("LevelCompletPage", Scene);
		Assert.Equal (1, Logged ("OBMENOAdsManager ad GAME_PLAY"));
	}

	/// <summary>
	/// setup runs after the scene is loaded, so it changes that race's objects. The test then flies
	/// ten seconds and returns whichever scene was reached.
	/// </summary>
	static string Race (Action setup) {
		Do ("load level2", "input Vertical 1");
		setup ();
		Do ("wait 10");
		return Scene;
	}

	[Fact]
	public void FinishRulesPickTheResultPage () {
		// Raising levelCoins to 4 turns the finish into a failure with missingCoinBool set.
		Assert.Equal ("LevelFailedPage", Race (() => Obj ("Aeroplane").GetComponent<CoinCollection> ().levelCoins = 4));
		Assert.True (CoinCollection.missingCoinBool);
		Assert.Equal ("LevelFailedPage", Race (() => {
			// Two rivals with a collider and rigidbody, placed 400 ahead at flight altitude, push
			// the hero to rank 3, and the level fails.
			for (int i = 0; i < 2; i++) {
				GameObject rival = new GameObject ("Rival");
				rival.transform.position = new Vector3 (50 * i, Scenes.Altitude, 400);
				rival.AddComponent<Collider> ();
				rival.AddComponent<Rigidbody> ();
			}
		}));
		Assert.Equal (3, EndPoint.heroRank);
		// With currentLevel 10, first place routes to GameWinPage rather than the level-complete
		// page.
		Assert.Equal ("GameWinPage", Race (() => MenuPage.currentLevel = 10));
		Assert.Equal (1, EndPoint.heroRank);
		// Cutting revtime to half a second makes the race time out before the finish.
		Assert.Equal ("LevelFailedPage", Race (() => AutoCam.revtime = 0.5f));
		Assert.True (Logged ("time out") > 0);
	}

	[Fact]
	public void CrashShowsThePanelFreezesTimeAndRetriesOrGoesHome () {
		MenuPage.currentLevel = 3;
		// A touch at (60, 300) pitches down, as the slider test shows, so level3 ends in a crash.
		// WaitFor stops on the first frame the fail flag is set.
		Do ("load level3", "touch 60 300");
		WaitFor (() => LevelFail.levelFailBool);
		Do ("release", "wait 1.1");
		// The LEVEL_FAIL ad is logged between 1.1 and 1.3 s after the release. By 2.1 s time is
		// frozen and crashDown sits between y -0.05 and 0.
		Assert.Equal (0, Logged ("MTSAdsManager ad LEVEL_FAIL"));
		Do ("wait 0.2");
		Assert.Equal (1, Logged ("MTSAdsManager ad LEVEL_FAIL"));
		Do ("wait 0.8");
		Assert.Equal (0, Time.timeScale);
		Assert.InRange (Obj ("crashDown").transform.position.y, -0.05f, 0);
		float left = AutoCam.revtime;
		// With timeScale at 0, a further second of waiting leaves revtime unchanged.
		Do ("wait 1");
		Assert.Equal (left, AutoCam.revtime);
		// Retry reloads level3 at once and sets timeScale back to 1. Home passes through Loading,
		// logged once, on its way to the menu.
		Do ("click RetryBtn");
		Assert.Equal ("level3", Scene);
		Assert.Equal (1, Time.timeScale);
		Do ("click HomeBtn", "wait 0.1");
		Assert.Equal ("MenuPage", Scene);
		Assert.Equal (1, Logged ("Loaded scene Loading"));
	}

	[Fact]
	public void LevelCompleteBanksTheScoreAdvancesAndRoutesItsButtons () {
		// 1000 plus 300 is banked as 1300. currentLevel moves from 2 to 3, TotalUnlockedLevs stays
		// 5, and rank 2 shows TwoRankBg alone.
		PlayerPrefs.SetInt (GameEnums.Totalscore, 1000);
		PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, 5);
		MenuPage.currentLevel = 2;
		MenuPage.lvlscore = 300;
		EndPoint.heroRank = 2;
		Do ("load LevelCompletPage");
		Assert.Equal (1300, PlayerPrefs.GetInt (GameEnums.Totalscore));
		Assert.Equal (3, MenuPage.currentLevel);
		Assert.Equal (5, PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs));
		Assert.True (Active ("TwoRankBg"));
		Assert.False (Active ("OneRankBg"));
		Assert.Equal ("300", Obj ("lvlScoretxt").GetComponent<GUIText> ().text);
		Do ("wait 1.1", "click FBShare");
		Assert.Equal (1, Logged ("OBMENOAdsManager ad LEVEL_COMPLETE"));
		Assert.Equal (1, Logged ("OBMENOMoreGames share"));
		// Retry loads level2, the level just played, even though currentLevel is now 3, and it
		// clears lvlscore.
		Do ("click RetryBtn");
		Assert.Equal ("level2", Scene);
		Assert.Equal (0, MenuPage.lvlscore);
		MenuPage.currentLevel = 5;
		// From currentLevel 5 the unlocked count is 6 once NextBtn has been pressed. The menu then
		// opens with fromlvlcompage set, and the Home button clears it.
		Do ("load LevelCompletPage", "wait 1", "click NextBtn", "wait 0.1");
		Assert.Equal (6, PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevs));
		Assert.Equal ("MenuPage", Scene);
		Assert.True (MenuPage.fromlvlcompage);
		Do ("wait 2", "click level1", "wait 0.1");
		Assert.True (Active ("particalsupg"));
		Do ("load LevelCompletPage", "wait 1", "click HomeBtn");
		Assert.Equal ("Loading", Scene);
		Assert.False (MenuPage.fromlvlcompage);
	}

	[Fact]
	public void LevelFailedShowsRankBackgroundAndHintThenRetriesOrGoesHome () {
		// Rank 4 shows RankFour alone. A missed-coin failure shows LevelFailBg and TargetHelp but
		// no CrashBg.
		EndPoint.heroRank = 4;
		CoinCollection.missingCoinBool = true;
		MenuPage.currentLevel = 6;
		Do ("load LevelFailedPage");
		Assert.True (Active ("RankFour"));
		Assert.False (Active ("RankThree") || Active ("RankFive") || Active ("CrashBg"));
		Assert.True (Active ("LevelFailBg") && Active ("TargetHelp"));
		Do ("wait 1.6", "click RetryBtn");
		Assert.Equal (1, Logged ("OBMENOAdsManager ad LEVEL_FAIL"));
		Assert.Equal ("Loading", Scene);
		Assert.Equal ("level6", Loading.levelName);
		// A crash failure shows CrashBg instead of the coin hint. The page also clears
		// levelFailBool while loading.
		EndPoint.heroRank = 3;
		LevelFail.levelFailBool = true;
		CoinCollection.missingCoinBool = false;
		Do ("load LevelFailedPage");
		Assert.True (Active ("RankThree") && Active ("CrashBg"));
		Assert.False (Active ("LevelFailBg") || Active ("TargetHelp") || LevelFail.levelFailBool);
		Do ("wait 1.6", "click HomeBtn");
		Assert.Equal ("MenuPage", Scene);
	}

	[Fact]
	public void GameWinBanksTheScoreShowsTheRankAndGoesHome () {
		// 200 plus 500 gives the 700 that is both saved and shown in tScoretext.
		PlayerPrefs.SetInt (GameEnums.Totalscore, 200);
		MenuPage.lvlscore = 500;
		EndPoint.heroRank = 1;
		Do ("load GameWinPage");
		Assert.Equal (700, PlayerPrefs.GetInt (GameEnums.Totalscore));
		Assert.Equal ("700", Obj ("tScoretext").GetComponent<GUIText> ().text);
		Assert.True (Active ("OneRankBg"));
		Assert.False (Active ("TwoRankBg"));
		Do ("wait 1.1", "click HomeBtn", "wait 0.1");
		Assert.Equal (1, Logged ("MTSAdsManager ad LEVEL_COMPLETE"));
		Assert.Equal ("MenuPage", Scene);
		Assert.Equal (0, MenuPage.lvlscore);
	}

	[Fact]
	public void MoreGamesButtonsAskForMoreGames () {
		// cptleader logs no request. Moregames joins the two names with an underscore, stores
		// newgms, swaps the texture to m and logs one request. The menu's moregames button then
		// logs a second.
		PlayerPrefs.SetString ("oldgames", "a");
		PlayerPrefs.SetString ("newgamename", "b");
		Do ("load LevelFailedPage", "wait 1.1", "click cptleader");
		Assert.Equal (0, Logged ("MTSPopupAd more games"));
		Do ("click Moregames");
		Assert.Equal ("a_b", PlayerPrefs.GetString ("oldgames"));
		Assert.Equal ("newgms", PlayerPrefs.GetString ("newgamename"));
		Assert.Equal ("m", Obj ("Moregames").guiTexture.texture.name);
		Assert.Equal (1, Logged ("MTSPopupAd more games"));
		Do ("load MenuPage", "click moregames");
		Assert.Equal (2, Logged ("MTSPopupAd more games"));
	}

	[Fact]
	public void FlightMovePitchesSpeedsCruisesAndTurnsBothWays () {
		// Half a second of Vertical 1 pitches the nose (rotation.x below -0.03) without moving in
		// z. A second of Jump then covers about 10 units, and from y 200 a further second covers
		// about 100.
		Do ("spawn p FlightMove", "input Vertical 1", "wait 0.5");
		Transform plane = Obj ("p").transform;
		Assert.True (plane.rotation.x < -0.03f);
		Assert.Equal (0, plane.position.z);
		Do ("input Vertical 0", "input Jump 1", "wait 1", "input Jump 0");
		Assert.InRange (plane.position.magnitude, 9, 11);
		plane.position = new Vector3 (0, 200, 0);
		Do ("wait 1");
		Assert.InRange ((plane.position - new Vector3 (0, 200, 0)).magnitude, 99, 101);
		// The rotation is reset before each turn, so each check starts facing +z: Horizontal -1
		// swings forward toward negative x, +1 toward positive x.
		plane.rotation = Quaternion.identity;
		Do ("input Horizontal -1", "wait 0.5");
		Assert.True (plane.forward.x < -0.3f);
		plane.rotation = Quaternion.identity;
		Do ("input Horizontal 1", "wait 0.5");
		Assert.True (plane.forward.x > 0.3f);
		plane.rotation = Quaternion.identity;
		// Eight seconds of Vertical -1 settle rotation.x at 0.5. For a turn about x alone that is
		// sin 30, a 60 degree pitch.
		Do ("input Horizontal 0", "input Vertical -1", "wait 8");
		Assert.InRange (plane.rotation.x, 0.49f, 0.51f);
	}

	[Fact]
	public void FlightMoveOldTaxisOnTheRunwayThenClimbsAndTurns () {
		// Throttle puts 1500 torque on the front-left wheel without taking off, and letting go
		// drops it to 0. About five more seconds lift the plane off. The nose then reads 330 to
		// 350 degrees, because eulerAngles wraps -20 to 340.
		Do ("spawn q FlightMove_old Rigidbody", "input Vertical 1", "wait 1");
		FlightMove_old plane = Obj ("q").GetComponent<FlightMove_old> ();
		Assert.Equal (1500, plane.wheelFL.motorTorque);
		Assert.False (plane.isFlightTakeOff);
		Do ("input Vertical 0", "wait 0.1");
		Assert.Equal (0, plane.wheelFL.motorTorque);
		Do ("input Vertical 1", "wait 4.1");
		Assert.True (plane.isFlightTakeOff);
		Do ("wait 1");
		Assert.InRange (plane.transform.localEulerAngles.x, 330, 350);
		Assert.True (plane.transform.position.z > 0);
		Do ("input Vertical 0", "wait 0.1");
		float speed = plane.rigidbody.velocity.magnitude;
		// A second of right turn swings the heading 40 to 70 degrees and raises the speed above
		// the value taken just before.
		Do ("input Horizontal 1", "wait 1");
		Assert.InRange (plane.transform.localEulerAngles.y, 40, 70);
		Assert.True (plane.rigidbody.velocity.magnitude > speed);
	}

	[Fact]
	public void AlignTurnsAndPlacesObjectsAndTheCameraFollowsThePlanesWay () {
		// After half a second of flight the camera faces exactly the plane's way. The Align calls
		// are then checked on two bare objects.
		Do ("load level1", "touch 60 400", "wait 0.5");
		Assert.True ((Obj ("cam").transform.forward - Obj ("Aeroplane").transform.forward).magnitude < 1e-4f);
		// b faces +x. With a at z -10 and b at the origin, AlignBothUsingPosition leaves both
		// facing (0, 0, -1), the way from b toward a.
		GameObject a = new GameObject ("a"), b = new GameObject ("b");
		b.transform.rotation = Quaternion.Euler (0, 90, 0);
		Align.AlignUsingPosition (a, b);
		Assert.True (a.transform.forward == b.transform.forward);
		a.transform.position = new Vector3 (0, 0, -10);
		Align.AlignBothUsingPosition (a, b);
		Assert.True (a.transform.forward == new Vector3 (0, 0, -1) && b.transform.forward == a.transform.forward);
		Align.AlignPosition (a, b);
		Assert.True (a.transform.position == b.transform.position);
	}

	[Fact]
	public void SignInCallbackSetsTheSignInFlag () {
		// The sign-in success message, given "ok" as its argument, sets isSignG.
		Do ("load MenuPage", "send GSConfig authenticationSucceededEvent ok");
		Assert.True (GSConfig.isSignG);
	}

	[Fact]
	public void TouchSliderPitchesUpDownAndLevelsWhenReleased () {
		// (60, 400) pitches up, (60, 300) pitches down, and a touch at (60, 360) reads as pitch
		// -2.
		Do ("load level1", "touch 60 400", "wait 0.5");
		AeroplaneController plane = Obj ("Aeroplane").GetComponent<AeroplaneController> ();
		AeroplaneUserControl control = Obj ("Aeroplane").GetComponent<AeroplaneUserControl> ();
		Assert.True (plane.PitchAngle > 0.3f);
		Do ("touch 60 300", "wait 1");
		Assert.True (plane.PitchAngle < -0.2f);
		Do ("touch 60 360", "wait 0.1");
		Assert.Equal (-2, control.pitch);
		// Four seconds after the release, touched is cleared, the slider is back at 2 and the
		// pitch is level within 0.05.
		Do ("release", "wait 4");
		Assert.False (control.touched);
		Assert.Equal (2, control.vSliderValue);
		Assert.InRange (plane.PitchAngle, -0.05f, 0.05f);
		// 0.1 s after releasing a touch that moved to x 600, touched is still true.
		Do ("touch 60 400", "touch 600 400", "release", "wait 0.1");
		Assert.True (control.touched);
	}

	[Fact]
	public void ThrottleAxisSetsTheThrottleAndCentredAsksForHalf () {
		// With no input the throttle settles between 0.49 and 0.5 within six seconds. Vertical -1
		// then brings it down to 0.
		Do ("load level1", "wait 6");
		AeroplaneController plane = Obj ("Aeroplane").GetComponent<AeroplaneController> ();
		Assert.InRange (plane.Throttle, 0.49f, 0.5f);
		Do ("input Vertical -1", "wait 6");
		Assert.InRange (plane.Throttle, 0, 0.01f);
	}

	[Fact]
	public void LaterPlanesOpenByLevelProgressOrByFlights () {
		// With three levels unlocked, flightunlock2 is hidden and flightunlock3 is shown.
		// planeHit4 keeps the menu while planeHit3 starts a race.
		PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevs, 3);
		ToPlaneSelect ();
		Do ("click uNetxBtn", "wait 1.6", "click uNetxBtn", "wait 1.6");
		Assert.False (Active ("flightunlock2"));
		Do ("click uNetxBtn", "wait 1.6");
		Assert.True (Active ("flightunlock3"));
		Do ("click planeHit4", "wait 0.1");
		Assert.Equal ("MenuPage", Scene);
		Do ("click planeHit3");
		Assert.Equal ("Loading", Scene);
		// Four recorded flights open plane 4 without any further level progress.
		PlayerPrefs.SetInt (GameEnums.Totalflights, 4);
		ToPlaneSelect ();
		Do ("click planeHit4");
		Assert.Equal ("Loading", Scene);
	}

	[Fact]
	public void CoinsWithinASecondOfAPickupAreNotCounted () {
		Do ("load level1", "input Vertical 1");
		// An extra copy of Coin1 at z 90 lies on the flight path close to another coin, so the
		// count still ends at 3.
		UnityEngine.Object.Instantiate (Obj ("Coin1"), new Vector3 (0, Scenes.Altitude, 90), Quaternion.identity);
		Do ("wait 10");
		Assert.Equal (3, MenuPage.lvlcoins);
		Assert.Equal ("LevelCompletPage", Scene);
	}

	[Fact]
	public void CrashPageSizesButtonsToTheScreenWidthAndStretchesBackgrounds () {
		// Engine.Load and a single Frame are used so that the bg-tagged child exists under
		// CrashPage by the time the sizing is checked.
		Screen.width = 640;
		Screen.height = 360;
		Engine.Load ("level1");
		GameObject bg = new GameObject ("bg");
		bg.tag = "bg";
		bg.transform.parent = Obj ("CrashPage").transform;
		GUITexture background = bg.AddComponent<GUITexture> ();
		Engine.Frame ();
		Rect button = Obj ("RetryBtn").guiTexture.pixelInset, full = background.pixelInset;
		// At 640 by 360 the button is 64 by 32 (a tenth of the width, then half that) and centred
		// on its anchor. The background covers the whole screen, centred: -320, -180, 640, 360.
		Assert.Equal (new[] { -32f, -16, 64, 32 }, new[] { button.x, button.y, button.width, button.height });
		Assert.Equal (new[] { -320f, -180, 640, 360 }, new[] { full.x, full.y, full.width, full.height });
	}
}
