/*
 * Moves this object at a constant rate to triDest's position over 13 seconds with iTween, then
 * destroys it.
 */
using UnityEngine;

public class TriMainMenuAnimation : MonoBehaviour {
	
	
	public Transform triDest;
	
	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("position", triDest.position, "easetype", iTween.EaseType.linear,
			"time",13,"oncomplete", "arrived"));
 		 
	}
	
	void arrived(){
		Destroy(gameObject);		
	}
	

}
