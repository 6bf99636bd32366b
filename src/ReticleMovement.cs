/*
 * Each frame casts a ray from the main camera through the mouse and moves this object to where the
 * ray meets an object named ground, at a fixed height of 5.
 */
using UnityEngine;

public class ReticleMovement : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit[] hits;
 	   	hits = Physics.RaycastAll (ray);
	    foreach (RaycastHit hit in hits) {
     	    if (hit.collider.name == "ground") {
   		        transform.position = new Vector3 (hit.point.x, 5f, hit.point.z);
   		    }
  		}

		
	}
}
