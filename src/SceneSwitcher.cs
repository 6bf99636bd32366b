/*
 * Switches menu screens that are child objects within one Unity scene. Each Load method stores the
 * current screen's name in prevSceneName, hides that screen and shows the target. Start reads the
 * saved cash, fills the labels and hides every screen. It then shows level selection when
 * GameConstants.Action is 1, otherwise the main menu, and clears Action so that choice applies
 * once. Opening weapon selection also sends a delayed recommendation when
 * GameConstants.recommendedWeapon isn't -1.
 */
using UnityEngine;
using System.Collections;

public class SceneSwitcher : MonoBehaviour {
	public GameObject MainMenuScene;
	public GameObject LevelSelectionScene;
	public GameObject WeaponSelectionScene;
	public GameObject MoreScene;

	public string prevSceneName;
	TextMesh text_cash;
	TextMesh text_rank;
	public GameObject LoadingBackground;
	
	/// <summary>
	/// Unlike Start, this writes the number without the "n0" format, so 12345 shows as "12345"
	/// rather than "12,345" in an English culture.
	/// </summary>
	public void updateCash(){
		int totalCash_ = PlayerPrefs.GetInt("totalcash");
		GameConstants.totalCash = totalCash_;	
		
		text_cash = GameObject.Find("text_total_cash").GetComponent<TextMesh>();
		text_cash.text = totalCash_ + "";
	}
	
	void Start () {

		
		// A missing key reads as 0 for cash and rank.
		GameConstants.totalCash = PlayerPrefs.GetInt("totalcash",0);
		GameConstants.rank = PlayerPrefs.GetInt("rank",0);
		text_cash = GameObject.Find("text_total_cash").GetComponent<TextMesh>();
		text_rank = GameObject.Find("text_total_rank").GetComponent<TextMesh>();
		text_cash.text = (GameConstants.totalCash).ToString("n0");
		// The rank label shows the unlocked level count, which is 1 when nothing is saved, not
		// GameConstants.rank.
		text_rank.text = PlayerPrefs.GetInt("unlockedlevels",1) + "";
		LoadingBackground.SetActive(false); 
		
		// Every screen is hidden first so that only one ends up active.
		MainMenuScene.SetActive(false);
		LevelSelectionScene.SetActive(false);
		WeaponSelectionScene.SetActive(false);
		MoreScene.SetActive(false);
		if(GameConstants.Action == 1){
			LevelSelectionScene.SetActive(true);
		} else {
			MainMenuScene.SetActive(true);
		}
		GameConstants.Action = 0;
	}

	public void ShowLoading(bool s){
		LoadingBackground.SetActive (s);
	}

	public void LoadMainMenuScene(GameObject currentScene){
		prevSceneName = currentScene.name;
		currentScene.SetActive (false);
		MainMenuScene.SetActive(true);
	}

	public void LoadLevelSelectionScene(GameObject currentScene){
		prevSceneName = currentScene.name;
		currentScene.SetActive (false);
		LevelSelectionScene.SetActive(true);
	}
	
	public void LoadWeaponSelectionScene(GameObject currentScene){
		prevSceneName = currentScene.name;
		currentScene.SetActive (false);
		WeaponSelectionScene.SetActive(true);
		if(GameConstants.recommendedWeapon != -1){
			StartCoroutine(showRecommendation());
		}
	}


	/// <summary>
	/// Only hides the current screen and shows no menu screen.
	/// </summary>
	public void LoadGamePlayScene(GameObject currentScene){
		prevSceneName = currentScene.name;
		currentScene.SetActive (false);
	}
	
	public void LoadMoreScene(GameObject currentScene){
		prevSceneName = currentScene.name;
		currentScene.SetActive (false);
		MoreScene.SetActive(true);
	}
	
	
	
	public GameObject GetMainMenuScene(){
		return MainMenuScene;
	}
	
	public GameObject GetLevelSelectionScene(){
		return LevelSelectionScene;
	}
	
	public GameObject GetWeaponSelectionScene(){
		return WeaponSelectionScene;
	}
	
	public GameObject GetMoreScene(){
		return MoreScene;
	}
	
	/// <summary>
	/// Waiting at least one frame lets the newly activated screen's scripts start before the
	/// message arrives.
	/// </summary>
	private IEnumerator showRecommendation(){
		yield return new WaitForSeconds(0.01f);
		WeaponSelectionScene.GetComponentInChildren<WeaponSelectionScript>().SendMessage("showRecommendedGun", GameConstants.recommendedWeapon);
	}
}
