/*
 * Moves this object with iTween between randomly chosen children of the object named Paths. When a
 * move completes it calls setToTarget again, so the object keeps heading for whatever target is
 * current. In Update, once the look-at has finished and the object is within 70 units, a new
 * target is picked with that path's PathProps speeds and the object turns to face it. Retargeting
 * and new moves are skipped while GameConstants.isSlowMotionBullet is set. dinoIsDead and
 * lastBulletFired stop the running tweens.
 */
using UnityEngine;

public class TestMove : MonoBehaviour {
	
	GameObject[] paths;
	GameObject target;
	int targetNum=-1;
	int prevTargetNum=-1;
	
	bool canRotateToTarget = false;
	
	public float moveSpeed = 2.0f;
	public float rotationSpeed = 2.0f;
	
	// Use this for initialization
	void Start () {
		
		getPathArray();
		getTarget();
		
		
		setToTarget();
		rotateToTarget();
		
	}
	
	void getPathArray() {
		// The path order follows the child order under Paths.
		paths = new GameObject[GameObject.Find("Paths").transform.childCount];
		for(int i = 0; i<paths.Length; i++) {
			paths[i] = GameObject.Find("Paths").transform.GetChild(i).gameObject;	
		}
	}
	
	void getTarget() {
		
		int base_ = getTargetNum();
		targetNum = base_;
		target = paths[base_];
		
		
		
		if(targetNum == prevTargetNum) {
			print("targetNum == prevTargetNum");
			Time.timeScale = 0.1f;
		}
		
		// Each target's PathProps sets the speeds for the next move and turn.
		moveSpeed = target.GetComponent<PathProps>().movementSpeed;
		rotationSpeed = target.GetComponent<PathProps>().rotationSpeed;
		
		prevTargetNum = targetNum;
	
	}
	
	void Update () {
		
		if(GameConstants.isSlowMotionBullet==false){
		if(Vector3.Distance(target.transform.position,transform.position) <= 70.0f && canRotateToTarget) {
			getTarget();
			rotateToTarget();
		}
		}
		
	}
	
	void setToTarget() {
		if(GameConstants.isSlowMotionBullet==false){
		// The oncomplete callback restarts the move toward the current target, which forms the
		// movement loop.
		iTween.MoveTo(gameObject, iTween.Hash("position", target.transform.position, "speed", moveSpeed, "easetype", iTween.EaseType.easeInOutSine, 
			"oncomplete", "setToTarget", "oncompletetarget", this.gameObject));
		}
		
	}
	
	void rotateToTarget() {
		// Clearing the flag keeps Update from retargeting every frame while in range, until
		// resetRotateFlag runs when the look-at ends.
		canRotateToTarget = false;
		iTween.LookTo(this.gameObject, iTween.Hash("looktarget", target.transform.position, "speed", rotationSpeed, "oncomplete", "resetRotateFlag"));
	}
	
	void resetRotateFlag() {
		canRotateToTarget = true;	
	}
	
	/// <summary>
	/// Draws again until the index differs from the current target, which needs at least two
	/// children under Paths to end.
	/// </summary>
	int getTargetNum() {
		int base_ = Random.Range(0, paths.Length);
		if(targetNum == base_) return getTargetNum();
		
		return base_;
	}
	

	
	
	void dinoIsDead(){		
		iTween.Stop(gameObject);
		
		transform.GetChild(0).animation.Play("Death");
		Vector3 deadDest = new Vector3(transform.position.x, 0, transform.position.z);
		// Drops the object straight down to y 0 at speed 70 and then calls runDropDownAnimation.
		iTween.MoveTo(gameObject, iTween.Hash("position", deadDest, "speed", 70,"easetype", iTween.EaseType.easeInSine,
		"oncomplete", "runDropDownAnimation"));
		
	}
	
	void lastBulletFired(){
		print("aaaa cout  =  "+gameObject.name);
		iTween.Stop(gameObject);
		// Slows the first child's fly animation to a tenth of normal speed.
		transform.GetChild(0).animation["fly"].speed = 0.1f;
	}

}
