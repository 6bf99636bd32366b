using UnityEngine;

/// <summary>
/// Holds a speed value only. Nothing in this class reads it.
/// </summary>
public class Speed : MonoBehaviour {
	
	public float speed = 0.00015f;
	// Use this for initialization
	void Start () {

	}
	

}
