/*
 * Holds program-wide static fields, an int array and named strings, that the class itself never
 * reads or writes.
 */
using UnityEngine;

public class GameEnums : MonoBehaviour {
    /// <summary>
    /// Stays null until other code assigns it.
    /// </summary>
    public static int[] unlocksLevels;

    public static string Totalscore = "TotalScoresss";
    public static string TotalUnlockedLevs = "LevelsUnlocksssss";
    public static string Totalflights = "TotalFlightss";
    public static string NoAds = "noadsdata";
    public static string LevelsUnlocked = "checklevlnumbers";
    public static string forgnshare = "forGpluse";
}
