using UnityEngine;

public class FireAudio : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
    {
        // Volume tracks the particle start alpha at double strength, e.g. alpha 0.3 gives volume
        // 0.6.
        this.audio.volume = this.particleSystem.startColor.a * 2;
	}
}
