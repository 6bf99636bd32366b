/*
 * Each GUI pass draws a background texture and a button texture at x = 80, with sizes and
 * positions scaled through Utils.getX and Utils.getY.
 */
using UnityEngine;

public class Demo : MonoBehaviour {
	public Texture2D background;
	public Texture2D button;
	void Start () {
	}
		
	void OnGUI() {
		GUI.DrawTexture(new Rect(0,0,Utils.getX(background.width),Utils.getY(background.height)),background);
		GUI.DrawTexture(new Rect(Utils.getX(80),0,Utils.getX(button.width),Utils.getY(button.height)),button);

	}
}
