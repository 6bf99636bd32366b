using UnityEngine;

public class MainMenuTouchScript : MonoBehaviour {
	
	
	public Transform mainCamera;
	private bool isTouched;
	private Touch touch2Watch;
	public int invertPitch = 1;
	public float rotationSpeed = 10.0F;
	private float rotationX;
	private float rotationY;

	
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount > 0) 
		{
			//watch the finger's movement this frame
			touch2Watch = Input.GetTouch(0);
			isTouched = true;
		}
		
		// isTouched ends up true exactly while at least one finger is down, since it clears as
		// soon as the touch count drops to zero.
		if (isTouched && Input.touchCount == 0) 
		{
			isTouched = false;    //reset when fingers lifted
		}
		
		if (isTouched)
		{ 
			
			print("dkdkdkkdkdkdkd1");
			
			// With invertPitch 1 the two negations cancel, so a drag of 20 px at speed 10 and 0.02
			// s adds 4 degrees to rotationX.
			rotationX -= touch2Watch.deltaPosition.x * -invertPitch * rotationSpeed * Time.deltaTime;
			rotationY -= touch2Watch.deltaPosition.y * -invertPitch * rotationSpeed * Time.deltaTime;
			rotationY = Mathf.Clamp(rotationY, -10.0F, 10.0F);

			
			// Horizontal drag drives the Y angle and vertical drag drives the Z angle, while X
			// stays fixed.
			mainCamera.eulerAngles = new Vector3(0.643066404461286f, rotationX, rotationY);
				
			print("dkdkdkkdkdkdkd");
		}
	}
	
}
