/*
 * Tweens pteroprefab to pteroDest's position over 14 seconds when the scene starts, then enables
 * pteroprefab's TestMove component through the tween's oncomplete callback on this object.
 */
using UnityEngine;

public class MainMenuDinoAnimations : MonoBehaviour
{
	private void Start()
	{
		this.playPteroAnim();
	}

	private void playPteroAnim()
	{
		iTween.MoveTo(this.pteroprefab.gameObject, iTween.Hash("position", this.pteroDest.position, "time", 14, "oncomplete", "enableMov", "oncompletetarget", base.gameObject));
	}

	private void enableMov()
	{
		this.pteroprefab.GetComponent<TestMove>().enabled = true;
	}

	private void playTriAnim()
	{
	}

	private void Update()
	{
	}

	public Transform pteroprefab;

	public Transform pteroDest;

	public Transform triceratopsPrefab;

	public Transform triceratopsDest;

	private float pAnimTime;

	private float tAnimTime;
}
