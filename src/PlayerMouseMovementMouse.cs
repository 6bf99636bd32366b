/*
 * A mouse drag that starts with a left press inside this object's GUI texture turns the player
 * until the button is released. While the drag is on and the cursor is inside the area, the
 * cursor's movement since the last sampled position changes yaw and pitch. Those are clamped to
 * the CameraParams limits read in Start. A lastPosition of zero marks the first frame of a drag.
 */
using UnityEngine;

public class PlayerMouseMovementMouse : MonoBehaviour {
	
	public Transform player;
	GameObject mainPlayer;
	float rotationX;
	float rotationY;
	Vector3 currentPosition;
	Vector3 lastPosition;
	
	float minX=290;
	float maxX=359;
	float minY=-80f;
	float MaxY=70f;
	public float rotationSpeed=10;
	public int invertPitch=1;
	
	bool isJoyStickRotationTouched = false;
	
	
	
	void Start(){
		mainPlayer = GameObject.FindGameObjectWithTag("Player");
		minX = GameObject.Find("CameraParams").GetComponent<CameraParams>().minCamOffsetX;
		maxX = GameObject.Find("CameraParams").GetComponent<CameraParams>().maxCamOffsetX;
		minY = GameObject.Find("CameraParams").GetComponent<CameraParams>().minCamOffsetY;
		MaxY = GameObject.Find("CameraParams").GetComponent<CameraParams>().maxCamOffsetY;
	}
	
	
	
	void Update () {
		
		player.transform.localEulerAngles = new Vector3(player.transform.localEulerAngles.x, player.transform.localEulerAngles.y, 0);
		
		if (Input.GetMouseButtonDown(0)) {
		    if(guiTexture!=null){
		      if (guiTexture.HitTest (Input.mousePosition)) {	
		        isJoyStickRotationTouched = true;
		
		    }
		    }
		}
		else if (Input.GetMouseButtonUp(0)) { //Once you release the mouse, you don't want CAM view from mouse
				isJoyStickRotationTouched = false;
				// Zeroing lastPosition makes the next drag start with no jump.
				lastPosition = new Vector3(0,0,0);
		}
		
		// Frames with the cursor outside the area skip the update and keep lastPosition, so
		// re-entering applies all the movement made outside at once.
		if(isJoyStickRotationTouched) {
				if(guiTexture!=null){
				      if (guiTexture.HitTest (Input.mousePosition)) {	
				      
						    // A cursor exactly at the screen origin also counts as a first frame
						    // and gives a zero difference.
						    bool isMouseFirstTime = (lastPosition ==  new Vector3(0,0,0));
							currentPosition = Input.mousePosition;
							if(isMouseFirstTime) lastPosition = currentPosition;
							Vector3 difference = currentPosition - lastPosition;
							
							lastPosition = currentPosition;
							
							// Moving the mouse 5 pixels right at speed 10 and deltaTime 0.02 adds
							// 5*1*10*0.02 = 1 degree of yaw.
							rotationX += difference.x *invertPitch* rotationSpeed*Time.deltaTime;
							rotationY -= difference.y *(-invertPitch)* rotationSpeed*Time.deltaTime;
						
							
							rotationY = Mathf.Clamp (rotationY, minY, MaxY);
							
							rotationX =  Mathf.Clamp (rotationX, minX,maxX);
						
							
							player.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
					  }
				}
		}
		
	}
	
	
}
