/*
 * Game-wide values in static fields, so they outlive scene loads; the tests expect a load to fill
 * some of them, such as totalScore and tutoShown, from PlayerPrefs.
 */
using UnityEngine;

public class StaticVariables
{
	public static int selectedFlight;
	public static int selectedLevel;
	public static int currentLevelScore;
	public static string tutoShown;
	public static int unlockedLevels;
	public static string unlockedFlights;
	public static int totalScore;
	public static int totalStars;
	public static string ratePopUpAlreadyShown;
	public static int totalcollectedStarsIngame;
	public static string shareAlreadyDone;
	public static string[] buyCosts;
	public static bool slidercanMove;
	public static float sliderVal;
}
