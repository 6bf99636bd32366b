/*
 * Holds inspector-set minimum and maximum camera offsets for the X and Y axes.
 */
using UnityEngine;

public class CameraParams : MonoBehaviour {

	public float minCamOffsetX;
	public float maxCamOffsetX;
	
	public float minCamOffsetY;
	public float maxCamOffsetY;

	// Use this for initialization
	void Start () {
	
	}
	
	
}
