/*
 * Lets this object be dragged sideways with the mouse, with its x clamped between 25.5 and 29.4
 * and its y and z kept. Input is ignored while rateDialog is active. It needs a collider to get
 * OnMouse events.
 */
using UnityEngine;

public class Scroller : MonoBehaviour {

	public GameObject rateDialog;
	Vector3 startingPoint;
	private  Vector3 screenPoint;
	private  Vector3 offset;
	
	
	Vector3 scanPos;
	Vector3 diff;
	public Camera cam;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
		void OnMouseDown(){
		if(rateDialog.activeSelf) return;
		scanPos = transform.position;
		screenPoint = cam.WorldToScreenPoint(scanPos);
    // The offset keeps the grabbed point under the cursor instead of snapping the object's centre
    // to it.
    offset = scanPos -  cam.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}
	
	void OnMouseDrag(){
		if(rateDialog.activeSelf) return;
		
		  Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
  		Vector3 curPosition = cam.ScreenToWorldPoint(curScreenPoint) + offset;
  		
  		transform.position = new Vector3(Mathf.Clamp(curPosition.x, 25.5f, 29.4f), transform.position.y, transform.position.z);
  	
  		// Recomputing the offset from the clamped position makes the object move back as soon as
  		// the drag reverses after passing a limit.
  		OnMouseDown();
	}
}
