/*
 * Plays this object's audio on the first frame and then again every 19 seconds.
 */
using UnityEngine;

public class TRexRoarSound : MonoBehaviour {
	
	float t;
	void Update () {		
		if(t<=0){
			audio.Play();
			t= 19f;
		}
		else{
		t-= 1f*Time.deltaTime;
		}
	}
}
