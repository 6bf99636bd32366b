/*
 * Runs a looping loading animation on this object's first three children and, after a 0.2 second
 * wait, loads the scene named in GameConstants.sceneToLoad. Start launches both coroutines by
 * name, and the animation coroutine restarts itself on each pass.
 */
using UnityEngine;

public class LoadingForGame : MonoBehaviour
{
	void Start()
	{
		base.StartCoroutine("animateLoadingBlocks");
		base.StartCoroutine("replaceScene");
	}

	private System.Collections.IEnumerator replaceScene()
	{
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel(GameConstants.sceneToLoad);
	}

	private System.Collections.IEnumerator animateLoadingBlocks()
	{
		float time = 0.6f;
		// The child is taken before blockNum advances, so blockNum cycles 0, 1, 2, 0 and the
		// object needs at least three children. Each pass scales one block to 2.8 over 0.6 s and
		// starts settling it back after 0.3 s.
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
		yield return new WaitForSeconds(time / 2f);
		base.StartCoroutine("animateLoadingBlocks");
	}

	private int blockNum;
}
