/*
 * Turns the player transform from a touch that lands inside this object's GUI texture, with yaw
 * and pitch clamped to limits read from the CameraParams object at start. Each Update first clears
 * roll. It then applies the drag of the touch saved on the previous frame, and then rescans the
 * touches to choose the one to watch next frame. SetViewAngle shares rotationX and rotationY with
 * the touch path, so both kinds of input add up under the same clamps.
 */
using UnityEngine;

public class PlayerMouseMovement : MonoBehaviour {
	
	public Transform player;
	GameObject mainPlayer;
	float rotationX;
	float rotationY;
	Vector3 currentPosition;
	Vector3 lastPosition;
	/// <summary>
	/// These defaults are replaced in Start by the CameraParams values.
	/// </summary>
	float minX=290;
	float maxX=359;
	float minY=-80f;
	float MaxY=70f;
	public float rotationSpeed=10;
	public int invertPitch=1;
	bool isJoyStickRotationTouched = false;
	
	//Multi touch
	Touch touchToWatch ;
	
	
	
	void Start(){
		mainPlayer = GameObject.FindGameObjectWithTag("Player");
		// This rectangle is the area that HitTest checks in Update.
		guiTexture.pixelInset= new Rect(Utils.getX(-478.39f), Utils.getY(-240.3f), Utils.getX(730f), Utils.getY(483.8f));
		
		minX = GameObject.Find("CameraParams").GetComponent<CameraParams>().minCamOffsetX;
		maxX = GameObject.Find("CameraParams").GetComponent<CameraParams>().maxCamOffsetX;
		minY = GameObject.Find("CameraParams").GetComponent<CameraParams>().minCamOffsetY;
		MaxY = GameObject.Find("CameraParams").GetComponent<CameraParams>().maxCamOffsetY;
	}
	
	
	
	void Update () {
		
		// A paused game returns before the roll reset, so nothing about the transform changes
		// while paused.
		if(GameConstants.isGamePaused==true) return;
		
		player.transform.localEulerAngles = new Vector3(player.transform.localEulerAngles.x, player.transform.localEulerAngles.y, 0);
		if(GameConstants.isGameOver) return;
		
		// touchToWatch is the copy saved at the end of the previous Update, so its phase and delta
		// lag one frame behind.
		if(isJoyStickRotationTouched && touchToWatch.phase == TouchPhase.Moved) {
			// With invertPitch 1, a 10 pixel drag to the right at speed 10 and deltaTime 0.02 adds
			// 10*1*10*0.02 = 2 degrees of yaw.
			rotationX -= touchToWatch.deltaPosition.x*-invertPitch*rotationSpeed*Time.deltaTime;
			rotationY -= touchToWatch.deltaPosition.y*-invertPitch*rotationSpeed*Time.deltaTime;
			
				
			rotationY = Mathf.Clamp (rotationY, minY, MaxY);
			
			rotationX =  Mathf.Clamp (rotationX, minX,maxX);
		
			
		    player.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
		}
		
		if (Input.touchCount>0) {
			
			
			bool isTouched = false;
			Touch watcher =new Touch();
			// If several touches hit the area, the one with the highest index is kept.
			for(int i=0; i < Input.touchCount; i++) {
				if(guiTexture!=null){
				
					if(guiTexture.HitTest(Input.GetTouch(i).position)) {
				    isTouched= true;
				    watcher = Input.GetTouch(i);
					}
				}
			}
			
			if(!isTouched) {
				isJoyStickRotationTouched = false;
				return;
			}
			else {
				isJoyStickRotationTouched = true;
				touchToWatch = watcher;
			
			}
		
		
		}
		if(Input.touchCount==0) isJoyStickRotationTouched = false;
	}
	
	
	
	public void SetViewAngle(Vector2 angle){
		rotationX += angle.x*invertPitch;
		// Unlike the touch path, a positive angle.y lowers rotationY when invertPitch is 1.
		rotationY += angle.y*(-invertPitch);
		rotationY = Mathf.Clamp (rotationY, minY, MaxY);
		rotationX =  Mathf.Clamp (rotationX, minX,maxX);
			
		player.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
	}
}
