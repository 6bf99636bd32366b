using UnityEngine;

public class DeerAnimator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Kinematic from the start, so physics never moves the body.
		this.gameObject.rigidbody.isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
