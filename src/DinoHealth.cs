/*
 * A health bar whose x scale shrinks by a fixed step on each hit. The step is sized so the bar
 * empties after health / gunPower hits. The bar's parent is hidden at start and again 0.7 s after
 * each hit.
 */
using UnityEngine;
using System.Collections;

public class DinoHealth : MonoBehaviour {
	public float xAxis;
	public int health;
	float healthDecVal;
	float localX;
	Camera mainCamera;
	float camX;

	// Use this for initialization
	void Start () {
		mainCamera=GameObject.Find("Main Camera").camera;
		camX=mainCamera.transform.localEulerAngles.y;
		localX=transform.localEulerAngles.y;
		float power=GameObject.FindGameObjectWithTag("FPS").GetComponent<FPS>().gunPower;
		// For example, health 100 with gunPower 25 gives div = 4, so a bar with x scale 2 loses
		// 0.5 per hit.
		float div=health/power;
		healthDecVal=transform.localScale.x/div;
		transform.parent.gameObject.SetActive(false);
	}
	public void reduceHealth(int gunPower)
	{
		// Any step that would reach or pass zero sets the width to exactly 0 instead.
		if(transform.localScale.x-healthDecVal>0f)
		{
			transform.localScale-=Vector3.right*healthDecVal;
		}else{
			transform.localScale=new Vector3(0f,transform.localScale.y,transform.localScale.z);
		}
		health-=gunPower;
		StartCoroutine(hideHealth());
	}

	IEnumerator hideHealth()
	{
		yield return new WaitForSeconds(0.7f);
		transform.parent.gameObject.SetActive(false);
	}
}
