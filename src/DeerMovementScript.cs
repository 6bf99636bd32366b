/*
 * Moves the objects in deers through a startle-and-flee sequence driven by iTween, with an
 * optional first walk for the objects in moveDeers. moveDeers[i] is paired with movePos[i], and
 * deers[i] with fleePoint[i]. The startDeerRunning message starts the sequence: a reaction
 * animation plays, then each runner is tweened to its flee point while Update steers it. When a
 * runner arrives it either attacks, where the first arrival knocks the FPS player over and fails
 * the mission, or counts as fled, and the mission fails once every unhit runner has fled. Objects
 * tagged "Hitted" are skipped at each step.
 */
using UnityEngine;
using System.Collections;

public class DeerMovementScript : MonoBehaviour {
	public GameObject[] deers;
	public Transform[] fleePoint;
	public bool doAlert;
	bool isRunnning;
	public GameObject[] moveDeers;
	public Vector3[] movePos;
	public bool canMove;
	public bool canLookTo;
	int fleedDeersNum;
	public bool canAttack;
	[HideInInspector]
	public bool deersAlerted;
	GameObject bloodSplatter;
	public float walkSpeed=4f;
	// Use this for initialization
	void Start () {
		// Start needs a scene object named "blood splatter" and hides it until showBlood turns it
		// on.
		bloodSplatter=GameObject.Find("blood splatter");

		bloodSplatter.SetActive(false);
		
		if(canMove)
		{
			StartCoroutine(startMoving(2f));
			
		}
	}
	/// <summary>
	/// The travel time is the distance from this script's own transform to the target, divided by
	/// walkSpeed. For example, 20 units at the default speed of 4 gives a linear tween of 5 s.
	/// </summary>
	IEnumerator startMoving(float delay)
	{

		yield return new WaitForSeconds(delay);
		for(int i=0;i< moveDeers.Length;i++)
		{

			GameObject deer=moveDeers[i];
			deer.transform.GetChild(0).animation.Stop();
			deer.transform.GetChild(0).animation.Play("WalkLoop");
			Vector3 pos=movePos[i];
			float dist=Vector3.Distance(this.transform.position,pos);
			float speed=walkSpeed;
			float tym = dist / speed;

			// Each tween's oncomplete calls stopWalking on this object, and that method switches
			// every moveDeers entry to idle, so the first tween to finish sets the idle clip on
			// all walkers.
			iTween.MoveTo(deer,iTween.Hash("position",pos,"time",tym,"easetype",iTween.EaseType.linear,"oncomplete","stopWalking","oncompletetarget",this.gameObject)); 

		}//for
		
	}
	void stopWalking()
	{

		for(int i=0;i< moveDeers.Length;i++)
		{
			GameObject deer=moveDeers[i];
			deer.transform.GetChild(0).animation.Stop();
			deer.transform.GetChild(0).animation.Play("idle");
		}
	}

	/// <summary>
	/// Clears doAlert and sets deersAlerted, which DinoAnimationScript reads to end its clip loop,
	/// then starts the startle and flee coroutine.
	/// </summary>
	void startDeerRunning()
	{
		doAlert = false;
		deersAlerted=true;
		Debug.Log("agagagagagagagaggagaagaggaagagagag");
		StartCoroutine(startRunning());
	}

	IEnumerator startRunning()
	{
		yield return new WaitForSeconds(0.5f);
		float delay=0f;
		for(int i=0;i< deers.Length;i++)
		{
			GameObject deer=deers[i];

			// Objects still playing WalkLoop are left alone in both passes, along with objects
			// that have been hit.
			if(deer.tag!="Hitted" && !deer.transform.GetChild(0).animation.IsPlaying("WalkLoop"))
			{
				deer.transform.GetChild(0).animation.Stop();
				iTween.Stop(deer);
				if(deer.name=="TRexPrefab")
				{
					deer.transform.GetChild(0).animation.Play("roarThreat");
					// Needs an AudioSource on the object and a clip at that Resources path.
					deer.transform.audio.clip=Resources.Load("Sound/Dino Roar",typeof(AudioClip)) as AudioClip;
					deer.transform.audio.Play();
					// delay is overwritten for each matching object, so the flee pass waits for
					// the last reacting object's value: 5 s for TRexPrefab, or the length of the
					// Surprised clip for any other object.
					delay=5f;
				}else{
					deer.transform.GetChild(0).animation.Play("Surprised");
					delay = deer.transform.GetChild(0).animation["Surprised"].length;
				}
			}
		}

		yield return new WaitForSeconds(delay);
		// Setting this flag lets Update begin steering the runners.
		isRunnning = true;
		for(int i=0;i< deers.Length;i++)
		{
			GameObject deer=deers[i];
			if(deer.tag!="Hitted" && !deer.transform.GetChild(0).animation.IsPlaying("WalkLoop"))
			{
				deer.transform.GetChild(0).animation.Stop();
				if(deer.name=="TRexPrefab" || deer.name=="Tiranosaurus")
				{
					deer.transform.GetChild(0).animation["WalkLoop"].speed=1.9f;
					deer.transform.GetChild(0).animation.Play("WalkLoop");
				}else if(deer.name=="Velociraptor" || deer.name=="Velociraptor") {
					deer.transform.GetChild(0).animation.Play("RunWithAttack");
				}else{
					deer.transform.GetChild(0).animation.Play("RunLoop");
				}

				// Flee time is distance divided by speed. On level 4 the speed is 580, elsewhere
				// 400, so 800 units takes 2 s at 400. The distance is again measured from this
				// script's transform.
				Vector3 pos=fleePoint[i].position;
				float dist=Vector3.Distance(this.transform.position,pos);
				float speed;
				if(GameConstants.levelNo==4)
					speed=580f;
				else
					speed=400f;

				float tym = dist / speed;

				iTween.MoveTo(deer,iTween.Hash("position",pos,"time",tym,"easetype",iTween.EaseType.linear));
			
			

				// The runner is treated as arrived exactly when its tween time has elapsed, and
				// only then does it attack or count as fled.
				float delayForAttack=tym;

				if(canAttack)
				{
					StartCoroutine(attackAnim(delayForAttack,deer));
				}else{
					StartCoroutine(deerFleed(delayForAttack));
				}
			}
		}
	}

	/// <summary>
	/// After the delay, an unhit runner has its child Animation component disabled, which freezes
	/// its pose, and isRunnning and canLookTo are cleared, which stops all steering in Update.
	/// </summary>
	IEnumerator attackAnim(float delay,GameObject deer)
	{
		yield return new WaitForSeconds(delay);
		if(deer.tag!="Hitted")
		{
			deer.transform.GetChild(0).gameObject.GetComponent<Animation>().enabled=false;
			isRunnning=false;
			canLookTo=false;

			// Only the first arrival shows the blood and fails the mission.
			if(canAttack)
				StartCoroutine(showBlood(0f));
			canAttack=false;
		}
	}



	// Update is called once per frame
	void Update () {
		// Steering runs only while runners are fleeing and looking is allowed. It also pauses for
		// hit objects and while the game is paused.
		if(!isRunnning)
			return;
		if(!canLookTo)
			return;
		for(int i=0;i< deers.Length;i++)
		{
			GameObject deer=deers[i];
			

			if(deer.tag!="Hitted" && !GameConstants.isGamePaused)
			{
				Vector3 _direction = (fleePoint[i].position);
				// fleePoint[i] is a position, so subtracting the object's position gives the look
				// direction. A Slerp factor of 0.7 × deltaTime, about 0.012 per frame at 60 fps,
				// turns the object gradually.
				deer.transform.rotation = Quaternion.Slerp(deer.transform.rotation, Quaternion.LookRotation(_direction - deer.transform.position), 0.7f * Time.deltaTime);
			}
		}
	}
	/// <summary>
	/// Stops the iTween motion on every entry in deers, including hit ones, so runners halt where
	/// they are.
	/// </summary>
	void lastBulletFired()
	{
		for(int i=0;i< deers.Length;i++)
		{
			GameObject deer=deers[i];
			
			iTween.Stop(deer);
		}
	}

	/// <summary>
	/// Each arrival bumps fleedDeersNum, then the unhit objects are recounted. For example, with 3
	/// runners of which 1 is hit mid-flight, the unhit count is 2, so the second arrival calls
	/// gameOver.
	/// </summary>
	IEnumerator deerFleed(float delay)
	{
		yield return new WaitForSeconds(delay);
		fleedDeersNum++;
		int unhitDeersNum=0;
		for(int i=0;i< deers.Length;i++)
		{
			GameObject deer=deers[i];
			if(deer.tag!="Hitted")
			{
				unhitDeersNum++;
			}
		}
		print(fleedDeersNum+" fleed  j = "+unhitDeersNum);
		if(fleedDeersNum==unhitDeersNum )
		{
				gameOver();
		}
	}

	IEnumerator showBlood(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Over 2 s the root of the FPS-tagged object tilts 30° on z and moves to y 0.5. isAttacked
		// is set and playerGoAttacked is sent, the tagged transform is moved to the origin and the
		// blood is shown, then after 1.9 s MissionFailed is sent.
		GameObject go=GameObject.FindGameObjectWithTag("FPS").transform.root.gameObject;
		iTween.RotateTo(go,iTween.Hash("z",30f,"time",2f));
		iTween.MoveTo(go,iTween.Hash("y",0.5f,"time",2f));

		GameConstants.isAttacked=true;		
		GameObject.FindGameObjectWithTag("FPS").SendMessage("playerGoAttacked");
		GameObject.FindGameObjectWithTag("FPS").transform.position=Vector3.zero;
		bloodSplatter.SetActive(true);
		yield return new WaitForSeconds(1.9f);
		GameObject.FindGameObjectWithTag("FPS").SendMessage("MissionFailed");
		

	}

	/// <summary>
	/// Sends MissionFailed to the FPS-tagged object, which must exist.
	/// </summary>
	void gameOver()
	{
		GameObject.FindGameObjectWithTag("FPS").SendMessage("MissionFailed");
	}
}
