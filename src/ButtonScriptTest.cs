/*
 * Draws a textured GUI button with a transparent background at 78% across and 24% down.
 */
using UnityEngine;

public class ButtonScriptTest : MonoBehaviour {

	public Texture2D textureImg;

	// Use this for initialization
	void Start () {

	}

	void OnGUI() {
		GUI.backgroundColor = new Color(1f,1f,1f,0f);

		
		GUI.Button (new Rect (Screen.width*0.78f, Screen.height*0.24f, 100, 50), textureImg);
		
	}

}
