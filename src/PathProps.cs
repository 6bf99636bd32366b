using UnityEngine;

public class PathProps : MonoBehaviour {

	/// <summary>
	/// These values are set from the Inspector, and this class holds no behaviour of its own.
	/// </summary>
	public float movementSpeed;
	public float rotationSpeed;

	// Use this for initialization
	void Start () {
	}
}
