/*
 * Shows the same cycling three-block loading animation on this object's children and, after a 2
 * second wait, loads the scene named in GameConstants.sceneToLoad. Both coroutines start by name
 * in Start.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine("animateLoadingBlocks");
		base.StartCoroutine("replaceScene");
	}

	private System.Collections.IEnumerator replaceScene()
	{
		yield return new WaitForSeconds(2f);
		Application.LoadLevel(GameConstants.sceneToLoad);
	}

	private System.Collections.IEnumerator animateLoadingBlocks()
	{
		float time = 0.6f;
		Transform child = base.transform.GetChild(this.blockNum);
		System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
		hashtable.Add("x", 2.8);
		hashtable.Add("y", 2.8);
		hashtable.Add("time", time);
		hashtable.Add("easetype", iTween.EaseType.easeInOutBack);
		iTween.ScaleTo(child.gameObject, hashtable);
		float settledScale = 1.917323f;
		iTween.ScaleTo(child.gameObject, iTween.Hash("x", settledScale, "y", settledScale, "time", time, "delay", time / 2f, "easetype", iTween.EaseType.easeInOutBack));
		if (this.blockNum == 2)
		{
			this.blockNum = 0;
		}
		else
		{
			this.blockNum++;
		}
		iTween.ScaleTo(child.gameObject, iTween.Hash("x", settledScale, "y", settledScale, "time", time, "delay", time / 2f, "easetype", iTween.EaseType.easeInOutBack));
		// The coroutine restarts after 0.3 s while each tween lasts 0.6 s, so consecutive blocks
		// overlap in a rolling wave: block 0 starts at 0.0 s, block 1 at 0.3 s and block 2 at 0.6
		// s.
		yield return new WaitForSeconds(time / 2f);
		base.StartCoroutine("animateLoadingBlocks");
	}

	/// <summary>
	/// Index of the child animated on the next pass, kept in the range 0 to 2.
	/// </summary>
	private int blockNum;
}
