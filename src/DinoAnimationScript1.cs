/*
 * Queues every clip numToPlay[j] times with cross-fades in a single pass. With isLoop set, it
 * waits until the whole queue has played and then queues everything again, with no exit condition.
 */
using UnityEngine;
using System.Collections;

public class DinoAnimationScript1 : MonoBehaviour {
	public string[] animations;
	public int[] numToPlay;
	private AnimationState anim;
	public bool isLoop;
	// Use this for initialization
	void Start () {
		setAnimation();
	
	}

	void setAnimation()
	{
		for(int j=0;j<animations.Length;j++)
		{

			int playNum=numToPlay[j];
			for(int i=0;i<playNum;i++)
			{
				animation.CrossFadeQueued(animations[j]);
			}
		}
		if(isLoop)
		{
			StartCoroutine(recallAnimations());
		}
	}

	IEnumerator recallAnimations()
	{
		do
		{
			yield return null;
		}while (animation.isPlaying);
		setAnimation();
	}
}
