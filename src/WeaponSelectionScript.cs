/*
 * Runs the weapon store screen: one slot, held in index, has its model, label highlight and power
 * bar shown at a time, and the label buttons, next and previous move it. Ownership lives in
 * PlayerPrefs keys "weapon" plus the slot number (1 means owned), cash in totalcash and the chosen
 * slot in selectedWeapon. Buying with cash goes through WeaponUnlockButton_OnClick; the unlock-all
 * purchase goes through the in-app purchase call, whose three callbacks clear
 * GameConstants.purchasingWeapon. Leaving by play or back copies the slot in lastSelectedIndex
 * into GameConstants before loading the next scene.
 */
using UnityEngine;

public class WeaponSelectionScript : MonoBehaviour, IGSSInAppPurchases
{
	public enum WeaponType
	{
		Rifle = 0,
		Dragonov = 1,
		Hawk = 2,
		MK11 = 3,
		Mini = 4
	}

	private AudioClip buttonClick;

	private GameObject selectButton;

	private GameObject selectedButton;

	private GameObject backButton;

	/// <summary>
	/// Per-slot models; weaponsLabelButtons and powerBarsArray use the same slot order, and each
	/// label's child 0 is turned on only for the shown slot.
	/// </summary>
	public GameObject[] weaponsArray;

	private Camera cam;

	public AudioClip music_background;

	public GameObject[] weaponsLabelButtons;

	public GameObject[] powerBarsArray;

	/// <summary>
	/// Only its Length is read, as the wrap limit in nextButton_OnClickListener.
	/// </summary>
	private WeaponType[] weapons = new WeaponType[5]
	{
		WeaponType.Rifle,
		WeaponType.Dragonov,
		WeaponType.Hawk,
		WeaponType.MK11,
		WeaponType.Mini
	};

	/// <summary>
	/// Cash price per slot, shown by checkSelectedWeapon and taken by WeaponUnlockButton_OnClick.
	/// </summary>
	private int[] priceArray = new int[5] { 950, 4500, 14500, 29000, 49000 };

	/// <summary>
	/// This and weaponKillPowerArray are copied into GameConstants for lastSelectedIndex when the
	/// screen is left.
	/// </summary>
	private int[] weaponPointsArray = new int[5] { 2, 2, 2, 3, 3 };

	private int[] weaponKillPowerArray = new int[5] { 13, 13, 10, 10, 10 };

	/// <summary>
	/// Slot currently on display, owned or not.
	/// </summary>
	private int index;

	private int unlockedIndex;

	private int limit;

	/// <summary>
	/// Slot applied when the screen is left; it differs from index while an unowned slot is on
	/// display.
	/// </summary>
	private int lastSelectedIndex;

	private AudioClip sound_buttonClick;

	private AudioSource audio_button;

	private GameObject GunPassButton;

	private GameObject UnlockAllButton;

	private GameObject LOCKED;

	private GameObject BuyButton;

	private GameObject GunPassBuyButton;

	private GameObject RestoreButton;

	private GameObject VideoButton;

	private GameObject notEnoughCoinsDialog;

	private GameObject obj_Buy;

	private GameObject obj_Cost;

	private TextMesh text_Cost;

	private TextMesh text_total_cash;

	private TextMesh text_rank;

	/// <summary>
	/// Cleared when any slot flag is 0; while true the gun pass controls are kept hidden.
	/// </summary>
	private bool isUnlockAll;

	private int totalCash;

	private int totalRank;

	/// <summary>
	/// Slot last picked with a label button; made the selected slot after a cash buy.
	/// </summary>
	private int lockedWeaponNum;

	private SceneSwitcher sceneSwitcher;

	private void Awake()
	{
		// Unsubscribed in OnDestroy, so a screen that is gone takes no reward.
		ConsoliAds.onRewardedVideoAdShownEvent += incentivizeUsers;
		// Start reads these text fields, so they are looked up before it runs.
		text_total_cash = GameObject.Find("text_total_cash").GetComponent<TextMesh>();
		text_rank = GameObject.Find("text_total_rank").GetComponent<TextMesh>();
	}

	private void Start()
	{
		sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		// Slot 0 is marked owned each time the screen starts.
		PlayerPrefs.SetInt("weapon0", 1);
		VideoButton = GameObject.Find("VideoStore");
		if (PlayerPrefs.GetInt("unlock_all") == 1)
		{
			isUnlockAll = true;
		}
		// index and lastSelectedIndex both start at the saved slot, 0 when the key is missing.
		index = (lastSelectedIndex = PlayerPrefs.GetInt("selectedWeapon"));
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(value: true);
		obj_Buy = GameObject.Find("text_Buy");
		obj_Cost = GameObject.Find("text_Cost");
		text_Cost = obj_Cost.GetComponent<TextMesh>();
		text_total_cash.gameObject.SetActive(value: true);
		text_rank.gameObject.SetActive(value: true);
		totalCash = PlayerPrefs.GetInt("totalcash");
		// n0 adds group separators and no decimals, e.g. 12345 as 12,345 in a culture that groups
		// with commas.
		text_total_cash.text = totalCash.ToString("n0");
		totalRank = PlayerPrefs.GetInt("rank");
		// The rank label shows unlockedlevels, 1 when unset, rather than the value read into
		// totalRank.
		text_rank.text = string.Empty + PlayerPrefs.GetInt("unlockedlevels", 1);
		// Recomputed from the per-slot flags below, replacing the unlock_all reading above: any
		// slot with flag 0 clears it.
		isUnlockAll = true;
		for (int i = 0; i < weaponsArray.Length; i++)
		{
			weaponsArray[i].SetActive(value: false);
			if (PlayerPrefs.GetInt("weapon" + i) == 0)
			{
				isUnlockAll = false;
			}
		}
		powerBarsArray[index].SetActive(value: true);
		for (int i = 0; i < weaponsLabelButtons.Length; i++)
		{
			// Each label button reports its slot through DialogButton.Tagging to the shared
			// handler.
			weaponsLabelButtons[i].GetComponent<DialogButton>().TouchDown_Click_Event += WeaponSelectionButton_OnClick;
		}
		weaponsArray[index].SetActive(value: true);
		limit = weaponsArray.Length;
		cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		backButton = GameObject.Find("BackButton");
		UnlockAllButton = GameObject.Find("UnlockAll");
		GunPassButton = GameObject.Find("GunPassButton");
		// One-off 0.9 second punch of the gun pass button's scale by iTween.
		iTween.PunchScale(GunPassButton, iTween.Hash("x", GunPassButton.transform.localScale.x + 1f, "y", GunPassButton.transform.localScale.y + 1f, "time", 0.9f));
		LOCKED = GameObject.Find("Locked");
		LOCKED.SetActive(value: false);
		UnlockAllButton.SetActive(value: false);
		if (isUnlockAll)
		{
			GunPassButton.SetActive(value: false);
		}
		BuyButton = GameObject.Find("BuyButton");
		BuyButton.GetComponent<DialogButton>().TouchDown_Click_Event += WeaponUnlockButton_OnClick;
		GunPassBuyButton = GameObject.Find("GunpassBuyButton");
		GunPassBuyButton.SetActive(value: false);
		GunPassBuyButton.GetComponent<DialogButton>().TouchDown_Click_Event += BuyAllWeapons_OnClick;
		VideoButton.GetComponent<DialogButton>().TouchDown_Click_Event += Video_OnClickListener;
		GunPassButton.GetComponent<DialogButton>().TouchDown_Click_Event += GunPassButton_OnClickListener;
		backButton.GetComponent<DialogButton>().TouchDown_Click_Event += backButton_OnClickListener;
		GameObject.Find("MoreButton").GetComponent<DialogButton>().TouchDown_Click_Event += MoreCashButton_OnClickListener;
		sound_buttonClick = (AudioClip)Resources.Load("Sound/Button Click2", typeof(AudioClip));
		// PlayButtonSound plays through this source, so the handlers rely on Start having run.
		audio_button = base.transform.gameObject.AddComponent<AudioSource>();
		audio_button.clip = sound_buttonClick;
		audio_button.playOnAwake = false;
		audio_button.Stop();
		audio_button.loop = false;
		audio_button.volume = 1f;
		audio_button.rolloffMode = AudioRolloffMode.Linear;
		GunPassBuyButton.SetActive(value: false);
		if (isUnlockAll)
		{
			text_Cost.gameObject.SetActive(value: false);
			obj_Buy.gameObject.SetActive(value: false);
			BuyButton.SetActive(value: false);
			GunPassBuyButton.SetActive(value: false);
		}
		PlayerPrefs.Save();
		// Buy button and cost text start hidden whatever the ownership;
		// WeaponSelectionButton_OnClick shows them for an unowned slot.
		BuyButton.SetActive(value: false);
		text_Cost.gameObject.SetActive(value: false);
		RestoreButton = GameObject.Find("RestoreButton");
		RestoreButton.SetActive(value: false);
		notEnoughCoinsDialog = GameObject.Find("NotEnoughCoinsDialog");
		notEnoughCoinsDialog.GetComponentInChildren<DialogButton>().TouchDown_Click_Event += OkButton_OnClick;
		// The dialog is found and its OK button wired before it is hidden, since GameObject.Find
		// only returns active objects.
		notEnoughCoinsDialog.SetActive(value: false);
	}

	private void Update()
	{
		// On Android the back key closes the cash dialog if it is open, otherwise leaves the
		// screen the way the back button does.
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			if (notEnoughCoinsDialog != null && notEnoughCoinsDialog.activeSelf)
			{
				OkButton_OnClick(null);
			}
			else
			{
				backButton_OnClickListener(null);
			}
		}
	}

	public void Video_OnClickListener(GameObject sender)
	{
		// The 500-cash reward for a watched video arrives through incentivizeUsers, subscribed in
		// Awake.
		ConsoliPELDERIXUtills.showAd(4);
	}

	public void showRecommendedGun(int gunNum)
	{
		// The handler takes the slot from the button's Tagging, so gunNum only chooses which
		// button is passed.
		WeaponSelectionButton_OnClick(weaponsLabelButtons[gunNum]);
	}

	public void GunPassButton_OnClickListener(GameObject sender)
	{
		if (GunPassBuyButton)
		{
			GunPassBuyButton.SetActive(value: true);
		}
		// Hides the shown slot's model and highlight, shows the unlock-all panel, then starts the
		// purchase at once.
		weaponsArray[index].SetActive(value: false);
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(value: false);
		UnlockAllButton.SetActive(value: true);
		PlayButtonSound();
		obj_Cost.gameObject.SetActive(value: false);
		obj_Buy.gameObject.SetActive(value: true);
		Debug.Log("Buy All Weapons ");
		LOCKED.SetActive(value: false);
		BuyButton.SetActive(value: false);
		BuyAllWeapons_OnClick(base.gameObject);
	}

	public void BuyAllWeapons_OnClick(GameObject sender)
	{
		PlayButtonSound();
		// Blocks the buy and back buttons until a purchase callback resets it.
		GameConstants.purchasingWeapon = true;
		PELDERIXInAppPurchases.PurchaseItem(InAppIds.UNLOCKALL, this);
	}

	/// <summary>
	/// Marks every slot owned and saves unlock_all; index and lastSelectedIndex stay as they were.
	/// </summary>
	public void PurchaseSuccessful(string Id)
	{
		Debug.Log(Id + " Successfully Purchased");
		GameConstants.purchasingWeapon = false;
		isUnlockAll = true;
		for (int i = 0; i < weaponsArray.Length; i++)
		{
			PlayerPrefs.SetInt("weapon" + i, 1);
		}
		PlayerPrefs.SetInt("unlock_all", 1);
		PlayerPrefs.Save();
		if (LOCKED)
		{
			LOCKED.SetActive(value: false);
		}
		GunPassButton.SetActive(value: false);
		UnlockAllButton.SetActive(value: false);
		BuyButton.SetActive(value: false);
	}

	/// <summary>
	/// Failure and cancel only log and release the purchase lock; the screen stays as the gun pass
	/// click left it.
	/// </summary>
	public void PurchaseFailed(string Id, string errorMessage)
	{
		Debug.Log(Id + " Purchase Failed " + errorMessage);
		GameConstants.purchasingWeapon = false;
	}

	public void PurchaseCanceled(string Id)
	{
		Debug.Log(Id + " Purchase Canceled");
		GameConstants.purchasingWeapon = false;
	}

	public void ShowInsufficientPointDialog()
	{
		// While the dialog is up the model, highlights and other buttons are put away;
		// OkButton_OnClick turns them back on.
		notEnoughCoinsDialog.SetActive(value: true);
		weaponsArray[index].SetActive(value: false);
		LOCKED.SetActive(value: false);
		for (int i = 0; i < weaponsLabelButtons.Length; i++)
		{
			weaponsLabelButtons[i].GetComponent<DialogButton>().SetActive(value: false);
			weaponsLabelButtons[i].transform.GetChild(0).gameObject.SetActive(value: false);
		}
		backButton.GetComponent<DialogButton>().SetActive(value: false);
		BuyButton.GetComponent<DialogButton>().SetActive(value: false);
		if (!isUnlockAll)
		{
			GunPassButton.GetComponent<DialogButton>().SetActive(value: false);
			GunPassBuyButton.GetComponent<DialogButton>().SetActive(value: false);
			LOCKED.SetActive(value: false);
			UnlockAllButton.SetActive(value: false);
		}
	}

	/// <summary>
	/// Buys the weapon in the current slot. With too little cash it shows the insufficient-cash
	/// dialog.
	/// </summary>
	public void WeaponUnlockButton_OnClick(GameObject sender)
	{
		// Does nothing while an in-app purchase is pending.
		if (GameConstants.purchasingWeapon)
		{
			return;
		}
		obj_Cost.gameObject.SetActive(value: true);
		Debug.Log("WeaponUnlockButton_OnClick");
		BuyButton.SetActive(value: true);
		// Example: 4,000 cash on slot 1 (price 4,500) opens the dialog; 5,000 cash leaves 500,
		// saved with the slot's flag set to 1.
		if (totalCash < priceArray[index])
		{
			PlayButtonSound();
			ShowInsufficientPointDialog();
			return;
		}
		totalCash -= priceArray[index];
		if (totalCash < 0)
		{
			totalCash = 0;
		}
		LOCKED.SetActive(value: false);
		BuyButton.SetActive(value: false);
		obj_Cost.SetActive(value: false);
		PlayerPrefs.SetInt("totalcash", totalCash);
		PlayerPrefs.SetInt("weapon" + index, 1);
		PlayerPrefs.Save();
		// Keeps the shared cash value in step with what was just saved.
		GameConstants.totalCash = PlayerPrefs.GetInt("totalcash", 0);
		text_total_cash.text = totalCash.ToString("n0");
		// The gun pass button goes away once every slot flag is 1.
		bool allOwned = true;
		for (int i = 0; i < weaponsArray.Length; i++)
		{
			if (PlayerPrefs.GetInt("weapon" + i) == 0)
			{
				allOwned = false;
			}
		}
		if (allOwned)
		{
			GunPassButton.SetActive(value: false);
		}
		text_Cost.text = "0";
		// The saved selection comes from lockedWeaponNum, which WeaponSelectionButton_OnClick
		// sets; next and previous leave it unchanged.
		lastSelectedIndex = lockedWeaponNum;
		PlayerPrefs.SetInt("selectedWeapon", lastSelectedIndex);
		PlayButtonSound();
	}

	public void OkButton_OnClick(GameObject sender)
	{
		notEnoughCoinsDialog.SetActive(value: false);
		// Restores what ShowInsufficientPointDialog hid, then checkedLockedStatus shows Locked
		// again if the slot is still unowned.
		weaponsArray[index].SetActive(value: true);
		for (int i = 0; i < weaponsLabelButtons.Length; i++)
		{
			weaponsLabelButtons[i].GetComponent<DialogButton>().SetActive(value: true);
			weaponsLabelButtons[i].transform.GetChild(0).gameObject.GetComponent<DialogButton>().SetActive(value: true);
			weaponsLabelButtons[i].transform.GetChild(0).gameObject.GetComponent<DialogButton>().SetActive(value: true);
		}
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(value: true);
		backButton.GetComponent<DialogButton>().SetActive(value: true);
		BuyButton.GetComponent<DialogButton>().SetActive(value: true);
		if (!isUnlockAll)
		{
			GunPassButton.GetComponent<DialogButton>().SetActive(value: true);
			GunPassBuyButton.GetComponent<DialogButton>().SetActive(value: true);
			LOCKED.SetActive(value: false);
		}
		checkedLockedStatus();
		PlayButtonSound();
	}

	public void WeaponSelectionButton_OnClick(GameObject sender)
	{
		// Buy button and cost are shown first and hidden again below when the new slot is owned.
		BuyButton.SetActive(value: true);
		obj_Cost.SetActive(value: true);
		if (GunPassBuyButton)
		{
			GunPassBuyButton.SetActive(value: false);
		}
		// The old slot's highlight, model and power bar are hidden before index is replaced, since
		// afterwards that slot is no longer known.
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(value: false);
		weaponsArray[index].SetActive(value: false);
		powerBarsArray[index].SetActive(value: false);
		index = sender.GetComponent<DialogButton>().Tagging;
		lockedWeaponNum = index;
		// An owned slot becomes the selection right away, in memory only; it reaches GameConstants
		// when the screen is left.
		if (PlayerPrefs.GetInt("weapon" + index) == 1)
		{
			BuyButton.SetActive(value: false);
			obj_Cost.SetActive(value: false);
			lastSelectedIndex = index;
		}
		weaponsArray[index].SetActive(value: true);
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(value: true);
		powerBarsArray[index].SetActive(value: true);
		PlayButtonSound();
		checkSelectedWeapon();
	}

	/// <summary>
	/// Makes the shown slot the selection and writes it to PlayerPrefs at once.
	/// </summary>
	public void selectButton_OnClickListener()
	{
		selectedButton.SetActive(value: true);
		selectButton.SetActive(value: false);
		lastSelectedIndex = index;
		PlayButtonSound();
		PlayerPrefs.SetInt("selectedWeapon", lastSelectedIndex);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Uses lastSelectedIndex, not index, so an unowned slot on display is not taken into the game.
	/// Returns to level selection when that was the previous scene, otherwise to the main menu.
	/// </summary>
	public void playButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		PlayerPrefs.SetString("Selected Gun", weaponsArray[lastSelectedIndex].name);
		GameConstants.SelectedWeaponName = weaponsArray[lastSelectedIndex].name;
		GameConstants.SelectedWeaponPoints = weaponPointsArray[lastSelectedIndex];
		GameConstants.SelectedWeaponKillPower = weaponKillPowerArray[lastSelectedIndex];
		Debug.Log("Selected " + GameConstants.SelectedWeaponName);
		if (sceneSwitcher.prevSceneName == "LevelSelectionGUI")
		{
			sceneSwitcher.LoadLevelSelectionScene(sceneSwitcher.GetWeaponSelectionScene());
		}
		else
		{
			sceneSwitcher.LoadMainMenuScene(sceneSwitcher.GetWeaponSelectionScene());
		}
	}

	public void MoreCashButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		sceneSwitcher.LoadMoreScene(sceneSwitcher.GetWeaponSelectionScene());
	}

	public void backButton_OnClickListener(GameObject sender)
	{
		// Ignored while a purchase is pending; otherwise shows an ad and leaves through the play
		// path, so the selection is applied either way.
		if (!GameConstants.purchasingWeapon)
		{
			ConsoliPELDERIXUtills.showAd(1);
			playButton_OnClickListener(null);
		}
	}

	public void nextButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		weaponsArray[index].SetActive(value: false);
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(value: false);
		// Wraps around: from slot 4 to 0 here, and from 0 to the last slot in
		// previousButton_OnClickListener.
		index++;
		if (index >= weapons.Length)
		{
			index = 0;
		}
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(value: true);
		weaponsArray[index].SetActive(value: true);
		checkSelectedWeapon();
	}

	public void previousButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		weaponsArray[index].SetActive(value: false);
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(value: false);
		index--;
		if (index < 0)
		{
			index = weaponsArray.Length - 1;
		}
		weaponsLabelButtons[index].transform.GetChild(0).gameObject.SetActive(value: true);
		weaponsArray[index].SetActive(value: true);
		checkSelectedWeapon();
	}

	public void checkedLockedStatus()
	{
		// Unity's object check skips this once Locked is destroyed; the banner is shown only for a
		// slot whose flag is 0 or unset.
		if (LOCKED)
		{
			LOCKED.SetActive(value: false);
			if (PlayerPrefs.GetInt("weapon" + index, 0) == 0)
			{
				LOCKED.SetActive(value: true);
			}
		}
	}

	public void checkSelectedWeapon()
	{
		// Example: unowned slot 2 shows 14,500; an owned slot shows 0.
		if (PlayerPrefs.GetInt("weapon" + index) == 0)
		{
			text_Cost.text = priceArray[index].ToString("n0");
		}
		else
		{
			text_Cost.text = "0";
		}
		checkedLockedStatus();
		UnlockAllButton.SetActive(value: false);
	}

	/// <summary>
	/// Hides every buy control and moves the restore button to where the gun pass button sits.
	/// </summary>
	public void weaponUnlockedAfterPurchase()
	{
		LOCKED.SetActive(value: false);
		BuyButton.SetActive(value: false);
		GunPassButton.SetActive(value: false);
		GunPassBuyButton.SetActive(value: false);
		obj_Buy.SetActive(value: false);
		obj_Cost.SetActive(value: false);
		RestoreButton.transform.position = GunPassButton.transform.position;
	}

	private void PlayButtonSound()
	{
		// PlayOneShot lets quick clicks overlap instead of cutting each other off.
		audio_button.PlayOneShot(sound_buttonClick);
	}

	/// <summary>
	/// Rewarded-video payout of 500 cash, written to PlayerPrefs and kept in the totalCash field.
	/// </summary>
	public void incentivizeUsers()
	{
		// Starts from the saved total rather than the field, so 1,200 saved becomes 1,700 in both.
		int cash = PlayerPrefs.GetInt("totalcash");
		cash += 500;
		PlayerPrefs.SetInt("totalcash", cash);
		totalCash = cash;
		sceneSwitcher.updateCash();
	}

	private void OnEnable()
	{
		// Reloads cash each time the object is enabled, so a total changed elsewhere is used by
		// the next purchase check.
		totalCash = PlayerPrefs.GetInt("totalcash");
	}

	private void OnDestroy()
	{
		ConsoliAds.onRewardedVideoAdShownEvent -= incentivizeUsers;
	}

	private void OnApplicationPause(bool pause)
	{
	}

	private void OnApplicationResume()
	{
	}

	private void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}
}
