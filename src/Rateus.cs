/*
 * Controls a rate-us panel made of DialogButton objects that Start finds by name and hooks to
 * three handlers. showRateUs records the object that opened the panel. Each handler plays a click
 * sound and stores the "rateus" PlayerPrefs value, which is -1 after liking and 0 otherwise. It
 * then sends EnableButtons to that object and deactivates the panel. showRateUs must run before
 * any button is pressed, because the handlers use senderObj.
 */
using UnityEngine;

public class Rateus : MonoBehaviour {

	
	public GameObject senderObj ;

	AudioSource audio_button;
	AudioClip sound_buttonClick;
	
	// Use this for initialization
	void Start () {
		// The AudioSource is added at runtime, so the object needs none in the scene.
		audio_button = transform.gameObject.AddComponent<AudioSource>();
		sound_buttonClick = (AudioClip) Resources.Load("Sound/Button Click2", typeof(AudioClip));
		
		// GameObject.Find returns only active objects, so the three buttons must be active when
		// Start runs.
		GameObject.Find ("button_likeit").GetComponent<DialogButton>().TouchDown_Click_Event +=  new System.Action<GameObject>(likeItButton_OnClickListener);
		GameObject.Find ("button_notnow").GetComponent<DialogButton>().TouchDown_Click_Event +=  new System.Action<GameObject>(notNowButton_OnClickListener);
		GameObject.Find ("button_bug").GetComponent<DialogButton>().TouchDown_Click_Event +=  new System.Action<GameObject>(bugButton_OnClickListener);
	}
	
	public void showRateUs (GameObject sender_){
		this.senderObj = sender_;
	}
	
	public void likeItButton_OnClickListener (GameObject sender){
		PlayButtonSound();
		
		PlayerPrefs.SetInt("rateus", -1); //Already Rated
		PlayerPrefs.Save();
		
		// The store review URL comes from ConsoliAds.Instance.RateUsURL.
		Application.OpenURL(ConsoliAds.Instance.RateUsURL()); //Method to redirecting to review page
		
		senderObj.SendMessage("EnableButtons", true);
		// The panel is deactivated last, after the sender has re-enabled its buttons.
		gameObject.SetActive(false);
			
	}
	
	public void notNowButton_OnClickListener (GameObject sender){
		PlayButtonSound();
		
		senderObj.SendMessage("EnableButtons", true);
		PlayerPrefs.SetInt("rateus", 0); //No record of rateus
		PlayerPrefs.Save();
		
		gameObject.SetActive(false);
	}
	
	public void bugButton_OnClickListener (GameObject sender){
		PlayButtonSound();
		
		senderObj.SendMessage("EnableButtons", true);
		// Sends the feedback mail before the "rateus" value is reset to 0.
		SendFeedbackMail();
		PlayerPrefs.SetInt("rateus", 0); //No record of rateus
				PlayerPrefs.Save();
		gameObject.SetActive(false);
	}
	
	private void PlayButtonSound(){
		audio_button.PlayOneShot (sound_buttonClick);
	}
	
	
	public void SendFeedbackMail(){
		ConsoliGSSUtills.SendEmail("Dinosaur Hunt - Deadly Assault V2.1");
	
	}
}
