/*
 * Turns this object to face cam every frame.
 */
using UnityEngine;

public class BillboardMoon : MonoBehaviour {

	public GameObject cam;

	void Update () {
		
		transform.LookAt (cam.transform);
	}
}
