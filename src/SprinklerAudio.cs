/*
 * A left press plays the start sound and schedules the loop to begin when the start clip ends.
 * Release stops the start sound and fades the loop out.
 */
using UnityEngine;
using System.Collections;

public class SprinklerAudio : MonoBehaviour {
	
	
	public float fadeSpeed;
	public AudioSource audioStart;
	public AudioSource audioLoop;
	
	// Update is called once per frame
	

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			audioStart.Play();
			// Stops any fade still running so that it can't lower the volume that is reset to 1
			// next.
			StopCoroutine("FadeOut");
			audioLoop.volume = 1f;
			audioLoop.PlayDelayed(audioStart.clip.length);
		} 
		
		if (Input.GetMouseButtonUp (0)) {
			audioStart.Stop();
			StartCoroutine("FadeOut");
		}
	}
	
	IEnumerator FadeOut() {
		while (audioLoop.volume>0) {
			// With fadeSpeed 0.5, full volume reaches 0 in about 2 seconds.
			audioLoop.volume-=fadeSpeed*Time.deltaTime;
			yield return null;
		}
	}
}
