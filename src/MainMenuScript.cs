/*
 * Sets up the main menu. Start clears the attack flag, seeds default preferences, wires the named
 * scene buttons to click handlers, prepares a click audio source and shows the rating dialog
 * depending on the saved rateus flag. Navigation goes through the SceneSwitcher found in the
 * scene, and external pages open through Application.OpenURL. A sign-in success event shows
 * achievements, and Escape shows an exit ad.
 */
using System;
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	private void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		MainMenuScript.isAppLaunch = true;
	}

	private void OnApplicationPause(bool pause)
	{
	}

	private void OnApplicationResume()
	{
	}

	private void OnDestroy()
	{
		// The event is static, so without this unsubscription the wrapper would keep invoking this
		// destroyed menu after a scene change.
		GooglePlayCenterWrapper.onSignInSucceededEvent -= new Action(this.onSignInSucceededEventListener);
	}

	private void Start()
	{
		// Keeps the screen on while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		GameConstants.isAttacked = false;
		// An empty weapon name is treated as unset, and Rifle becomes the default both under the
		// Selected Gun preference and in GameConstants.
		if (GameConstants.SelectedWeaponName.Equals(string.Empty))
		{
			PlayerPrefs.SetString("Selected Gun", "Rifle");
			GameConstants.SelectedWeaponName = "Rifle";
		}
		// A missing or zero unlockedlevels key becomes 1, so level 1 counts as unlocked.
		if (PlayerPrefs.GetInt("unlockedlevels", 0) == 0)
		{
			PlayerPrefs.SetInt("unlockedlevels", 1);
		}
		this.sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		// Mission 1 of levels 1 to 3 is marked unlocked on every menu start. The keys use the form
		// l{level}m{mission} that missionSelectionButton_OnClickListener reads.
		PlayerPrefs.SetInt("l1m1", 1);
		PlayerPrefs.SetInt("l2m1", 1);
		PlayerPrefs.SetInt("l3m1", 1);
		PlayerPrefs.SetString("selectedLevel", "Level1");
		// Find and GetComponent results are used directly, so a missing or inactive named button
		// throws a NullReferenceException here.
		GameObject.Find("PlayButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(this.playButton_OnClickListener);
		GameObject.Find("MoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(this.moreButton_OnClickListener);
		GameObject.Find("RateUsButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(this.RateusButton_OnClickListener);
		GameObject.Find("StoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(this.storeButton_OnClickListener);
		GameObject.Find("PrivacyButton").GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(this.PrivacyPolicyButtonClicked);
		GooglePlayCenterWrapper.onSignInSucceededEvent += new Action(this.onSignInSucceededEventListener);
		this.lockedMissionDialog = GameObject.Find("LockedMissionDialog");
		this.sound_buttonClick = Resources.Load("Sound/Button Click2", typeof(AudioClip)) as AudioClip;
		// The click sound source is added to this object at runtime and stays silent until played:
		// it has no autoplay and no loop, and plays at full volume.
		this.audio_button = base.transform.gameObject.AddComponent<AudioSource>();
		this.audio_button.clip = this.sound_buttonClick;
		this.audio_button.playOnAwake = false;
		this.audio_button.Stop();
		this.audio_button.loop = false;
		this.audio_button.volume = 1f;
		this.audio_button.rolloffMode = AudioRolloffMode.Linear;
		this.ratingDialog = GameObject.Find("RatingDialog").gameObject;
		this.ratingDialog.SetActive(false);
		// A rateus value of 1 shows the rating dialog and disables the main buttons. A value of 2
		// is reset to 0 below.
		if (PlayerPrefs.GetInt("rateus", 0) == 1 && PlayerPrefs.GetInt("rateus", 0) != -1)
		{
			this.ratingDialog.SetActive(true);
			this.ratingDialog.SendMessage("showRateUs", base.gameObject);
			this.EnableButtons(false);
		}
		if (PlayerPrefs.GetInt("rateus", 0) == 2)
		{
			PlayerPrefs.SetInt("rateus", 0);
		}
		// This writes all preference changes made above in one save.
		PlayerPrefs.Save();
	}

	public void EnableButtons(bool val)
	{
		// Only Play, More and Store are toggled here, so RateUs and Privacy stay active.
		GameObject.Find("PlayButton").GetComponent<DialogButton>().SetActive(val);
		GameObject.Find("MoreButton").GetComponent<DialogButton>().SetActive(val);
		GameObject.Find("StoreButton").GetComponent<DialogButton>().SetActive(val);
	}

	public void GameCenterButton_OnClickListener(GameObject obj)
	{
		this.PlayButtonSound();
		// When the user is already signed in, nothing happens. Otherwise sign-in starts, and
		// onSignInSucceededEventListener opens achievements once the event fires.
		if (!GooglePlayCenterWrapper.isSignedIn())
		{
			GooglePlayCenterWrapper.beginSignIn();
			Debug.Log("Unity ***  Signing In ");
		}
	}

	public void onSignInSucceededEventListener()
	{
		this.PlayButtonSound();
		GooglePlayCenterWrapper.showAcievements();
	}

	private void AchievementButton_OnClickListener(GameObject sender)
	{
		this.PlayButtonSound();
		if (GooglePlayCenterWrapper.isSignedIn())
		{
			GooglePlayCenterWrapper.showAcievements();
			Debug.Log(" Unity *** showLeaderboard   ");
		}
		else
		{
			GooglePlayCenterWrapper.beginSignIn();
			Debug.Log("Unity ***  Signing In ");
		}
	}

	private void missionSelectionButton_OnClickListener(GameObject sender)
	{
		this.PlayButtonSound();
		int tagging = sender.GetComponent<DialogButton>().Tagging;
		// GetInt returns 0 for a missing key, so unseen missions count as locked. For example,
		// index 1 with Tagging 1 reads l1m1, which Start sets to 1, so that mission becomes
		// selectable.
		if (PlayerPrefs.GetInt("l" + this.index + "m" + tagging) == 1)
		{
			GameConstants.levelNo = this.index;
			this.selectedMission.GetComponent<DialogButton>().Normal();
			sender.GetComponent<DialogButton>().Selected();
			this.selectedMission = sender;
		}
		else
		{
			sender.GetComponent<DialogButton>().Normal();
			this.lockedMissionDialog.SetActive(true);
			// Every object tagged Button is disabled while the locked dialog shows, and
			// lockedMissionOkButton_OnClickListener re-enables them all.
			GameObject[] buttons = GameObject.FindGameObjectsWithTag("Button");
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].gameObject.GetComponent<DialogButton>().SetActive(false);
			}
		}
	}

	public void lockedMissionOkButton_OnClickListener(GameObject sender)
	{
		this.PlayButtonSound();
		GameObject[] buttons = GameObject.FindGameObjectsWithTag("Button");
		this.lockedMissionDialog.SetActive(false);
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].gameObject.GetComponent<DialogButton>().SetActive(true);
		}
	}

	public void RateusButton_OnClickListener(GameObject sender)
	{
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			ConsoliPELDERIXUtills.showExitAd();
		}
	}

	private void playButton_OnClickListener(GameObject obj)
	{
		this.sceneSwitcher.LoadLevelSelectionScene(this.sceneSwitcher.GetMainMenuScene());
		this.PlayButtonSound();
	}

	private void GameStartButton_OnClickListener(GameObject sender)
	{
		this.PlayButtonSound();
		// The chosen level is stored as Level{index}, so index 2 gives Level2. It is saved before
		// WeaponSelectionScene loads so the choice persists.
		PlayerPrefs.SetString("selectedLevel", "Level" + this.index);
		PlayerPrefs.Save();
		Application.LoadLevel("WeaponSelectionScene");
	}

	private void storeButton_OnClickListener(GameObject sender)
	{
		this.sceneSwitcher.LoadWeaponSelectionScene(this.sceneSwitcher.GetMainMenuScene());
		this.PlayButtonSound();
	}

	private void moreButton_OnClickListener(GameObject obj)
	{
		this.PlayButtonSound();
		Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
	}

	private void fblikeButton_OnClickListener(GameObject sender)
	{
		this.PlayButtonSound();
		Application.OpenURL("https://www.facebook.com/ExampleGameStudio");
	}

	private void feedbackButton_OnClickListener(GameObject obj)
	{
		this.PlayButtonSound();
		this.SendFeedbackMail();
	}

	public void SendFeedbackMail()
	{
		ConsoliPELDERIXUtills.SendEmail("Dinosaur Hunt - Deadly Assault V2.1");
	}

	private void PrivacyPolicyButtonClicked(GameObject sender)
	{
		Application.OpenURL("http://gamestudio.example/privacy/");
	}

	private void PlayButtonSound()
	{
	}

	private AudioClip sound_mainMenu;

	private AudioClip sound_buttonClick;

	private AudioSource audio_button;

	private GameObject ratingDialog;

	private DialogButton button_likeit;

	private DialogButton button_notnow;

	private DialogButton button_bug;

	private GameObject lockedMissionDialog;

	public GameObject[] briefArray;

	private GameObject selectedMission;

	private TextMesh text_cash;

	private TextMesh text_rank;

	private SceneSwitcher sceneSwitcher;

	/// <summary>
	/// This is the current level number used in mission keys and in selectedLevel, starting at 1.
	/// </summary>
	private int index = 1;

	private int missionIndex = 1;

	private static bool isAppLaunch = true;
}
