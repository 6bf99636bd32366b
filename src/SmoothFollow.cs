using UnityEngine;

/// <summary>
/// Moves to the target's x and z, keeps its own current height, and looks at the target.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	
	// The target we are following
	public Transform target;
	public float X;
	public float Y ;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	public void SetTarget(Transform target_){

		target = target_;
		// Jumps to the target right away instead of starting from the old position.
		transform.position = target.position;
	}
	/// <summary>
	/// LateUpdate runs after targets move in Update, so the camera uses their final position for
	/// the frame.
	/// </summary>
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
		

		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y+X;
		float wantedHeight = target.position.y+height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);


		// Place the camera at the target position
		transform.position = target.position;

		// Set the height of the camera
		transform.position = new Vector3 (transform.position.x, currentHeight, transform.position.z);

		// Always Look at the target
		transform.LookAt (target);

	}
	
}
