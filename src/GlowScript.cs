using UnityEngine;

/// <summary>
/// Pulses the object's material alpha down and up at speed units per second, forcing its color to
/// white.
/// </summary>
public class GlowScript : MonoBehaviour 
{
    private bool fadeOut = true;
    public float speed;

	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The switch to fading in happens only once alpha has gone below zero, so each turn
        // overshoots slightly.
        if (renderer.material.color.a < 0)
        {
            fadeOut = false;
        }
        else if (renderer.material.color.a >= 1)
        {
            fadeOut = true;
        }

        if (fadeOut)
        {
            renderer.material.color = new Color(1,1,1 , renderer.material.color.a - speed * Time.deltaTime);
        }
        else
        {
            renderer.material.color = new Color(1, 1, 1, renderer.material.color.a + speed * Time.deltaTime);
        }
	}
}
