/*
 * Keeps a marker facing the camera, scales it with distance and places it at a fixed height above
 * the root's first child.
 */
using UnityEngine;

public class HealthLook : MonoBehaviour 
{
    private Camera mainCamera;
    private float camX;
    public float yOffset;
    public float sizeOffset;

	void Start () 
    {
        mainCamera = GameObject.Find("Main Camera").camera;
        camX = mainCamera.transform.localEulerAngles.y;
	}
	
	// Update is called once per frame
	void Update () 
    {
        //x rotation
        float camOffset = mainCamera.transform.localEulerAngles.y - camX;

        transform.LookAt(mainCamera.transform);

        //scale

        float baseSize = sizeOffset;
        float dist = (Camera.main.transform.position - transform.position).magnitude;
        // Scale grows linearly with distance, so the on-screen size stays roughly constant; for
        // example, sizeOffset 20 at distance 40 gives scale 2. sizeOffset must be nonzero.
        transform.localScale = new Vector3(dist / baseSize, dist / baseSize, dist / baseSize);
        //position / offset
        float yOffs = transform.root.GetChild(0).localPosition.y + yOffset;
        transform.localPosition = new Vector3(transform.localPosition.x, yOffs, transform.localPosition.z);



    }
}
