/*
 * Counts coin and star pickups for this object and decides the level outcome once it enters the
 * finish trigger. OnTriggerEnter updates the shared MenuPage counters and raises FPositionBool.
 * Update reads that flag with EndPoint.heroRank and the levelCoins target to choose complete,
 * game-win or fail. The wait coroutine then loads the matching scene one second later.
 * AutoCam.revtime reaching zero also leads to the fail scene.
 */
using UnityEngine;
using System.Collections;

public class CoinCollection : MonoBehaviour {
	public float levelCoins;
	private bool lvlCompleteBool;
	private bool lFailBool;
	private bool gameWinBool;
	private bool FPositionBool;
	public GameObject partical_Obj;
	private GameObject finishPosition;
	public AudioClip coinsound;
	private bool coinhitbool;
	private bool starHitbool;
	public static bool missingCoinBool;
	public GUIText targetTxt;
		public GUIText targetCountTxt;
	// Use this for initialization
	void Start () {
		targetCountTxt.fontSize = Screen.width / 30;
		finishPosition = GameObject.Find ("FinishPosition");
		lvlCompleteBool = false;
		FPositionBool = false;
		missingCoinBool = false;

		targetTxt.text = levelCoins + " /";
		targetTxt.fontSize = Screen.width / 30;
	}
	
	// Update is called once per frame
	void Update () {
		// Timeout is detected only at exactly zero. While the value stays zero, this runs every
		// frame and starts another wait coroutine each time.
		if (AutoCam.revtime == 0) {
			print ("time out .... ");
			lFailBool = true;
			StartCoroutine(wait());
		}
		if (FPositionBool == true) {
			print (levelCoins+"   ne mamaamapareee  "+ MenuPage.lvlcoins);
			// Cleared at once, so the outcome is judged once per entry into the finish trigger.
			FPositionBool = false;
			// Passing needs rank 1 or 2 and at least levelCoins collected. Level 10 goes to the
			// win page instead. For example, levelCoins 5, lvlcoins 5, rank 2, level 3 gives level
			// complete.
			if (EndPoint.heroRank == 1 || EndPoint.heroRank == 2) {
				if (levelCoins <= MenuPage.lvlcoins && lvlCompleteBool == false) {
					if (MenuPage.currentLevel != 10) {
						print ("level complete....");
						lvlCompleteBool = true;
						StartCoroutine(wait());
					} else{
						print ("gamewin......");
						gameWinBool = true;
						StartCoroutine(wait());
					}
				}
			}
			if (levelCoins > MenuPage.lvlcoins && lFailBool == false) {
				missingCoinBool = true;
			}
			// Short coins or a rank of 3 or more fails the level. The lFailBool guard stops a
			// second fail request in the same evaluation.
			if ((levelCoins > MenuPage.lvlcoins && lFailBool == false) || (EndPoint.heroRank >= 3 && lFailBool == false)) {
				print ("coins missing......");
				lFailBool = true;
				StartCoroutine(wait());
			}
		}
	}

	void OnTriggerEnter(Collider  coinCollider){
		if(coinCollider.gameObject.tag == "FPosition"){
			FPositionBool = true;
		}
		// coinhitbool blocks further coin pickups until coinhit clears it one second later. A coin
		// entered during that second is not collected on that entry.
		if (coinCollider.gameObject.tag == "Coins" && coinhitbool == false){
			coinhitbool = true;
			MenuPage.lvlscore += 100;
			Destroy(coinCollider.gameObject);
			MenuPage.lvlcoins++;
			StartCoroutine ("coinhit");
			print ("coin...."+ MenuPage.lvlcoins);
			
			GameObject tempPart = (GameObject)Instantiate (partical_Obj,transform.position,Quaternion.identity);
			Destroy(tempPart,1.0f);

			targetCountTxt.text = MenuPage.lvlcoins.ToString ();
		}
		if (coinCollider.gameObject.tag == "Stars" && starHitbool == false) {
			starHitbool = true;
			Destroy (coinCollider.gameObject);
			StartCoroutine ("coinhit");
			GameObject tempPart = (GameObject)Instantiate (partical_Obj, transform.position, Quaternion.identity);
			Destroy (tempPart, 1.0f);
		}
	}
	/// <summary>
	/// Clears both pickup locks one second after either kind of pickup.
	/// </summary>
	IEnumerator coinhit(){
		yield return new WaitForSeconds (1.0f);
		coinhitbool = false;
		starHitbool = false;
	}
	/// <summary>
	/// Flags are checked in the order complete, win, fail, and each is cleared after its LoadLevel
	/// call.
	/// </summary>
	IEnumerator wait(){
		yield return new WaitForSeconds (1.0f);
		if (lvlCompleteBool == true) {
			Application.LoadLevel ("LevelCompletPage");
			lvlCompleteBool = false;
		}
		if (gameWinBool == true) {
			Application.LoadLevel ("GameWinPage");
			gameWinBool = false;

		}
		if (lFailBool == true) {
			Application.LoadLevel ("LevelFailedPage");
			lFailBool = false;
		}
	}
}
