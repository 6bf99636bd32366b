/*
 * A plain dialog object drawn with immediate-mode GUI. The constructor loads its textures and
 * button skins from Resources and centres the dialog rectangle. Show and Hide only flip isShown.
 * Nothing appears unless a host calls OnGUI on every GUI pass, and the two buttons raise the Sure
 * and Later events.
 */
using UnityEngine;

public class RateUsDialog  {
	
	public delegate void OnClickEvent();
	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public event OnClickEvent RateUs_Button_Later_OnClick;
	
	GUISkin button_sure;
	GUISkin button_notNow;
	Texture2D dialog;
	Texture2D bg_transparent;
	public bool isShown = false;
	Rect rect ;
	
	public RateUsDialog (){
		dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Rateus", typeof(Texture2D));
		bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));
		button_sure = (GUISkin)Resources.Load("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
		button_notNow = (GUISkin)Resources.Load("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));
		
		// Centres the scaled size: if Utils.getX gives 400 on an 800 wide screen, x = 400 - 200 =
		// 200.
		rect = new Rect((Screen.width/2 - Utils.getX (dialog.width)/2), (Screen.height/2 - Utils.getY (dialog.height)/2),
				Utils.getX (dialog.width),Utils.getY(dialog.height));
		
	}
	
	
	public void Show(){
		isShown = true;
	}
	
	public void Hide(){
		isShown = false;
	}
	

	
	public void OnGUI(){
		if(isShown) {
			
			// The backdrop covers the whole screen and is drawn first, so the dialog sits on top
			// of it.
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), bg_transparent);
			GUI.DrawTexture (rect ,dialog);
			
			GUI.skin = button_sure;
			// Each button is sized from its skin's active background texture and placed at scaled
			// fixed coordinates.
			if(GUI.Button (new Rect(Utils.getX(210f), Utils.getY(305f),Utils.getX(button_sure.button.active.background.width),
				Utils.getY(button_sure.button.active.background.height)), string.Empty)){
					// Each event needs a subscriber before the dialog is shown, because invoking
					// an event that has none throws.
					RateUs_Button_Sure_OnClick();
				}
			GUI.skin = button_notNow;
			if(GUI.Button(new Rect(Utils.getX(450f), Utils.getY(305f),Utils.getX(button_notNow.button.active.background.width),
				Utils.getY(button_notNow.button.active.background.height)), string.Empty)){
					RateUs_Button_Later_OnClick();
				}
			
		}
	}
	
}
