/*
 * Plays the object's clips in order, repeating animations[i] numToPlay[i] times and wrapping back
 * to the start. With isLoop set, a coroutine waits for each playback to end and plays the next
 * one. The loop stops once a slow-motion bullet is active, the parent is tagged Hitted, or the
 * DeerMovementScript on "deer movement" reports deersAlerted.
 */
using UnityEngine;
using System.Collections;

public class DinoAnimationScript : MonoBehaviour {
	public string[] animations;
	public int[] numToPlay;
	private AnimationState anim;
  	public bool isLoop;
 	
    int currentAnimNum;
	int animRepeatTime=1;
	bool isReverse;
	bool startedRunning;
	
	void Start () {
		animRepeatTime=numToPlay[currentAnimNum];
		setAnimation();
	}

    void setAnimation()
    {
        
        // With numToPlay {2,1}, Start sets the counter to 2, giving clip0 (1 left), clip0 (0
        // left), then a move to clip1 with a count of 1, then a wrap back to clip0 with a count of
        // 2.
        if (animRepeatTime == 0)
        {
            if(currentAnimNum<animations.Length-1)
                currentAnimNum++;
            else
                currentAnimNum = 0;
            animRepeatTime = numToPlay[currentAnimNum];
        }
        gameObject.animation.Play(animations[currentAnimNum]);
        animRepeatTime--;
        if (isLoop)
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
        if (GameConstants.isSlowMotionBullet==false && transform.parent.tag!="Hitted" &&  GameObject.Find("deer movement").GetComponent<DeerMovementScript>().deersAlerted==false)
            setAnimation();
    }
}
