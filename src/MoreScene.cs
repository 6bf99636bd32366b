/*
 * Runs a store screen that shows the saved cash total and unlocked level count, and wires the back
 * button and each child of offerButtons to click handlers. An offer click raises
 * GameConstants.purchasingWeapon and starts a purchase through PELDERIXInAppPurchases, with this
 * object receiving the result callbacks. On success the matching cash amount is added in
 * PlayerPrefs and the label is refreshed. Success, failure and cancel all clear the purchasing
 * flag.
 */
using UnityEngine;

public class MoreScene : MonoBehaviour, IGSSInAppPurchases
{
	
	
	private AudioClip buttonClick;
	
	private GameObject backButton;
	
	private Camera cam;
	
	public AudioClip music_background;
	
	public  GameObject offerButtons;
	
	int index = 0;
	
	private int[] offersArray = {950, 4500, 14500, 29000, 49000};
	
	// Sound
	private AudioClip sound_buttonClick;
	private AudioSource audio_button;
	
	private TextMesh text_total_cash;
	private TextMesh text_rank;
	
	private int totalCash;
	private int totalRank;
	
	private SceneSwitcher sceneSwitcher;
	
	void Awake()
	{

		
		text_total_cash = GameObject.Find("text_total_cash").GetComponent<TextMesh>();
		text_rank = GameObject.Find("text_total_rank").GetComponent<TextMesh>();
	}
	
	// Use this for initialization
	void Start () 
	{
		sceneSwitcher=GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		text_total_cash.gameObject.SetActive(true);
		text_rank.gameObject.SetActive(true);
		
		
		totalCash = PlayerPrefs.GetInt("totalcash");
		text_total_cash.text = totalCash.ToString("n0");
		
		
		totalRank = PlayerPrefs.GetInt("rank");
		// The rank label shows the unlockedlevels value, falling back to 1 when that key was never
		// saved.
		text_rank.text = (PlayerPrefs.GetInt("unlockedlevels",1))+"";
		
		cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		backButton = GameObject.Find("Back Btn");
		backButton.GetComponent<DialogButton>().TouchDown_Click_Event += backButton_OnClickListener;
		
		// Load button click sound
		sound_buttonClick = (AudioClip) Resources.Load("Sound/Button Click2", typeof(AudioClip));
		// Created at runtime with autoplay and looping off, so it only sounds when PlayButtonSound
		// is called.
		audio_button = gameObject.AddComponent<AudioSource>();	
		audio_button.clip = sound_buttonClick;
		audio_button.playOnAwake = false;
		audio_button.Stop();
		audio_button.loop = false;
		audio_button.volume = 1.0f;
		audio_button.rolloffMode = AudioRolloffMode.Linear;
		
		for (int i = 0; i < offerButtons.transform.childCount; i++) 
		{
			GameObject offerbtn = offerButtons.transform.GetChild(i).gameObject;
			offerbtn.GetComponent<DialogButton>().TouchDown_Click_Event += offerButton_OnClick;
		}
		
		
		
	}
	
	
	public void offerButton_OnClick(UnityEngine.GameObject sender)
	{
		Debug.Log ("offerButton_OnClick "+GameConstants.purchasingWeapon);
		GameConstants.purchasingWeapon = true;
		// The button's Tagging number is appended to the offer prefix to form the product id; for
		// example, Tagging 2 yields the id that PurchaseSuccessful credits with 10000.
		int index =sender.GetComponent<DialogButton>().Tagging;
		PELDERIXInAppPurchases.PurchaseItem(InAppIds.OFFER+index,this);
	}
	
	public void PurchaseSuccessful(string Id)
	{
		Debug.Log (Id +" Successfully Purchased");
		// Ids 1 to 4 add 5000, 10000, 25000 and 50000; any other id adds nothing but still
		// refreshes the label and clears the flag.
		if(Id.Equals(InAppIds.OFFER+"1"))
		{
			PlayerPrefs.SetInt("totalcash",PlayerPrefs.GetInt("totalcash",0)+5000);
		}
		
		else if(Id.Equals(InAppIds.OFFER+"2"))
		{
			PlayerPrefs.SetInt("totalcash",PlayerPrefs.GetInt("totalcash",0)+10000);
		}
		
		else if(Id.Equals(InAppIds.OFFER+"3"))
		{
			PlayerPrefs.SetInt("totalcash",PlayerPrefs.GetInt("totalcash",0)+25000);
		}
		
		else if(Id.Equals(InAppIds.OFFER+"4"))
		{
			PlayerPrefs.SetInt("totalcash",PlayerPrefs.GetInt("totalcash",0)+50000);
		}
		
		
		// Reread from PlayerPrefs so the label matches the stored total; "n0" adds group
		// separators with no decimals.
		totalCash = PlayerPrefs.GetInt("totalcash");
		text_total_cash.text = totalCash.ToString("n0");
		GameConstants.purchasingWeapon = false;
	}
	
	public void PurchaseFailed(string Id, string errorMessage)
	{
		Debug.Log (Id +" Purchase Failed "+errorMessage);
		GameConstants.purchasingWeapon = false;
	}
	
	public void PurchaseCanceled(string  Id)
	{
		Debug.Log (Id +" Purchase Canceled");
		GameConstants.purchasingWeapon = false;
	}
	
	public void backButton_OnClickListener(GameObject sender) 
	{
		PlayButtonSound();
		sceneSwitcher.LoadWeaponSelectionScene(sceneSwitcher.GetMoreScene() );
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android) 
		{
			// Android reports its back key as Escape; a null sender is passed because the listener
			// never reads it.
			backButton_OnClickListener(null);
		}
		
	}
	
	
	void PlayButtonSound()
	{
		audio_button.PlayOneShot(sound_buttonClick);
	}
}
