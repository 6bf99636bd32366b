/*
 * Loops two menu bars by swapping their x positions. moveBars tweens bar1 to x 23.30661 and bar2
 * to x 31.5 over 4 s. Each finished tween calls resetBars on this object, which snaps the bars to
 * the opposite x values and calls moveBars again.
 */
using System.Collections;
using UnityEngine;

public class MainMenuAnimations : MonoBehaviour
{
	private void Start()
	{
		this.moveBars();
	}

	private void moveBars()
	{
		float time = 4f;
		print("moving");
		Hashtable hashtable = new Hashtable();
		hashtable.Add("x", 23.30661f);
		hashtable.Add("time", time);
		hashtable.Add("delay", this.delay);
		hashtable.Add("oncomplete", "resetBars");
		hashtable.Add("oncompletetarget", base.gameObject);
		iTween.MoveTo(this.bar1, hashtable);
		hashtable.Clear();
		hashtable.Add("x", 31.5f);
		hashtable.Add("time", time);
		hashtable.Add("delay", this.delay);
		hashtable.Add("oncomplete", "resetBars");
		hashtable.Add("oncompletetarget", base.gameObject);
		iTween.MoveTo(this.bar2, hashtable);
	}

	private void resetBars()
	{
		this.bar1.transform.position = new Vector3(31.5f, this.bar1.transform.position.y, this.bar1.transform.position.z);
		this.bar2.transform.position = new Vector3(23.30661f, this.bar2.transform.position.y, this.bar2.transform.position.z);
		// The first cycle waits 0.9 s before moving, and every later cycle waits 1.75 s.
		this.delay = 1.75f;
		this.moveBars();
	}

	public GameObject bar1;

	public GameObject bar2;

	private float delay = 0.9f;
}
