// Plain stand-ins for the ad, more-games and share services: no ad network, payment, key or network;
// each request is logged, so that the host shows it as it happens.
using UnityEngine;

public enum GameState { GAME_PLAY, LEVEL_FAIL, LEVEL_COMPLETE, MENU }

public class OBMENOAdsManager {
	public static OBMENOAdsManager Instance = new OBMENOAdsManager ();

	public void ShowAd (GameState state) { Debug.Log (GetType ().Name + " ad " + state); }
}

public class MTSAdsManager : OBMENOAdsManager {
	public static new MTSAdsManager Instance = new MTSAdsManager ();
}

public static class MTSPopupAd {
	public static void moregames () { Debug.Log ("MTSPopupAd more games"); }
}

public static class OBMENOMoreGames {
	public static void Share (string text, string title) { Debug.Log ("OBMENOMoreGames share \"" + title + "\": " + text); }
}
