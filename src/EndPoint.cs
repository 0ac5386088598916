using UnityEngine;

/// <summary>
/// Finish line trigger: counts the racers that pass it, and heroRank is the place of the player's
/// plane (1 for the first).
/// </summary>
public class EndPoint : MonoBehaviour {
	public static int heroRank;
	private int racersIn;

	void OnTriggerEnter (Collider racer) {
		racersIn++;
		if (racer.gameObject.tag == "Player") {
			heroRank = racersIn;
		}
	}
}
