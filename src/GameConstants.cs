using UnityEngine;

/// <summary>
/// Values shared across the scenes. The saved ones start from PlayerPrefs.
/// </summary>
public static class GameConstants {
	public static bool isFireEnabled = true;
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isShowingObjective;
	public static bool isSlowMotionBullet;
	public static bool isAttacked;
	public static bool gameComplete;
	public static bool purchasingWeapon;
	public static int levelNo = 1;
	public static int recommendedWeapon = -1;
	public static int Action;
	public static int rank;
	public static int totalCash;
	public static int totalKills = PlayerPrefs.GetInt("TotalKills");
	public static string SelectedWeaponName = PlayerPrefs.GetString("Selected Gun");
	public static int SelectedWeaponPoints;
	public static int SelectedWeaponKillPower;

	// The level the main menu saves as "selectedLevel".
	public static string sceneToLoad {
		get { return PlayerPrefs.GetString("selectedLevel"); }
	}
}
