using UnityEngine;

public class CustomPath : MonoBehaviour {

	// waypoints
	public Vector3[] paths;
	
	// lerp value
	private float t;
	public GameObject pathObject;

	// Use this for initialization
	void Start () {	

		// Waypoints are the children's world positions in child order, taken once at start, so
		// moving the children later has no effect.
		paths=new Vector3[pathObject.transform.childCount];

		for(int i=0;i<pathObject.transform.childCount;i++){
			
			Debug.Log(pathObject.transform.GetChild(i).position);
			paths[i]=pathObject.transform.GetChild(i).position;
		}
	}

	// Update is called once per frame
	void Update () {	
		// move object on smooth path using MoveOnPath()
		transform.position=Spline.MoveOnPath(paths,transform.position,ref t,40f,100f,EasingType.Linear,false,false);
	}
}
