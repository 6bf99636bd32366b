using UnityEngine;

public class ItweenMoveTest : MonoBehaviour 
{
    private float percentage; //This is how the movement is drived over time
    private Vector3[] path;

    public AudioClip sound_helicopterFallingDown;
    private bool isHeliCollided;

	void Start () 
    {
        //grab the points from the path object
        path = iTweenPath.GetPath("helipath");
	}
	
	/// <summary>
	/// Progress stops while paused or game over, but the look-ahead turn still runs.
	/// </summary>
	void Update () 
    {
        if (!GameConstants.isGamePaused && !GameConstants.isGameOver)
        {
            //this puts the object on the path
            iTween.PutOnPath(transform.gameObject, path, percentage);
            // here we increment the percentage
            percentage += 0.00002f;
        }
        // lookAhead feature
        transform.LookAt(iTween.PointOnPath(path, percentage + 0.1f));
        //reset if needed
        if (percentage >= 1) percentage = 0;
    }

    void OnCollisionEnter(Collision collision)
    {
        // The flag plays the crash sound only on the first collision.
        if (!isHeliCollided)
        {
            this.audio.Play();
            isHeliCollided = true;
        }
    }
}
