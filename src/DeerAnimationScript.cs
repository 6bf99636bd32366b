/*
 * Relays animation events from this child to its parent's Enemy component, when that component
 * exists.
 */
using UnityEngine;

public class DeerAnimationScript : MonoBehaviour {
	private Enemy deer;

	// Use this for initialization
	void Start () {
		deer = this.transform.parent.GetComponent<Enemy> ();
	}
	

	public void DeerAnimationEvent(int animIndex){
		if (deer != null) {
						deer.DeerAnimationEvent (animIndex);
				} 
		}


}
