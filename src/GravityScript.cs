/*
 * Keeps an object resting on ground tagged "Dirt" by casting a ray straight down each frame and
 * nudging the object up or down at speed units per second. A living object moves only when
 * canUseGravity is set. When isDead is set, the ray origin is shifted by deadOriginOffset instead.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour
{
    public float range = 10f;

    public float speed = 15f;

    public float originOffsetY;

    public Vector3 deadOriginOffset;

    public bool isDead;

    public bool canUseGravity;

    // Use this for initialization
      void Start()
    {
    
    }
    
    // Update is called once per frame
     void Update()
    {
        RaycastHit hit;
        // This value is passed as the raycast layer mask, so only colliders on layers whose bits
        // are set here are hit.
        int value = 512;

        // The ray starts range plus originOffsetY above the pivot and is range long. With range 10
        // and no offset, it covers the span from 10 above the pivot down to the pivot.
        Vector3 origin = new Vector3(transform.position.x, transform.position.y + range + originOffsetY, transform.position.z);

        if (!isDead && canUseGravity)
        {
            Debug.DrawRay(origin, Vector3.down * range);

            if (Physics.Raycast(origin, transform.TransformDirection(Vector3.down), out hit, range, value))
            {
                if (hit.transform.tag == "Dirt" )
                {
                    float distance = (origin.y - hit.distance);
                    // Dirt closer than range minus 0.5 lies more than 0.5 above the end of the
                    // ray, so the object rises. A hit in the last 0.5 leaves it still, giving a
                    // band where it neither rises nor falls.
                    if (hit.distance < (range - 0.5))
                    {
                        transform.Translate(Vector3.up * speed * Time.deltaTime);
                    }
                }
            }
            else
            {
                origin = new Vector3(transform.position.x, transform.position.y + range + originOffsetY, transform.position.z);
                // When there is no ground within the ray, the object sinks; Translate moves along
                // local axes, like the local down used for the ray.
                if (!Physics.Raycast(origin, transform.TransformDirection(Vector3.down), out hit, range, value))
                {
                    transform.Translate(Vector3.down * speed * Time.deltaTime);
                }
            }
        }
        else if (isDead)
        {
            origin = new Vector3(transform.position.x + deadOriginOffset.x, transform.position.y + range + deadOriginOffset.y, transform.position.z + deadOriginOffset.z);
            Debug.DrawRay(origin, Vector3.down * range);

            if (Physics.Raycast(origin, transform.TransformDirection(Vector3.down), out hit, range, value))
            {
                if (hit.transform.tag == "Dirt")
                {
                    if (hit.distance < (range - 0.5))
                    {
                        transform.Translate(Vector3.up * speed * Time.deltaTime);
                    }
                    else
                    {
                        float distance = (origin.y - hit.distance);
                    }
                }
            }
            else
            {
                // This fallback ray applies only the y part of deadOriginOffset.
                origin = new Vector3(transform.position.x, transform.position.y + range + deadOriginOffset.y, transform.position.z);
                if (!Physics.Raycast(origin, transform.TransformDirection(Vector3.down), out hit, range, value))
                {
                    transform.Translate(Vector3.down * speed * Time.deltaTime);
                }
            }
        }
    }
}
