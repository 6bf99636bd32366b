using UnityEngine;

public class FadeInAudio : MonoBehaviour
{
   public float fade;
	// Use this for initialization
	void Awake () {
        // Silences all audio before the first frame, so sound starts at zero and rises as fade is
        // raised.
        AudioListener.volume = 0;
	}
	
	// Update is called once per frame
	void Update () {
        AudioListener.volume = fade;
	}
}
