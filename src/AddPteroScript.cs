/*
 * Keeps objects tagged "Deer" topped up to onScreenNum by cloning dinoPrefab at the spawn
 * position.
 */
using UnityEngine;

public class AddPteroScript : MonoBehaviour
{
    public int onScreenNum;
    public int totalNumberOfDinos;
    public Transform spawn;
    public GameObject dinoPrefab;
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        int howmanydinos = GameObject.FindGameObjectsWithTag("Deer").Length;
        // At most one clone is made per frame, so a shortfall of three takes three frames to fill.
        if (howmanydinos < onScreenNum)
        {
            GameObject dino = Instantiate(dinoPrefab, spawn.position, Quaternion.identity) as GameObject;
        }

    }
}
