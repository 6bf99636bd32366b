/*
 * Steers a bullet at a target enemy and plays the kill sequence when it arrives. setTargetObject
 * supplies the target and looks up the FPS player by the selected weapon name. FixedUpdate aims,
 * accelerates while unpaused and raycasts forward, and that raycast or a "DeerCollider" collision
 * calls CollisionDetected. That marks a head hit, plays sounds and a blood effect, animates
 * "HeadshotText", removes the visible meshes and pulls the camera back. Four seconds later,
 * EnableFiring re-arms the player and destroys the bullet.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour {

	public Camera cam2;
	Camera cam;
	GameObject targetEnemy;
	
	/// <summary>
	/// Set on the first hit so the raycast and collision paths run CollisionDetected only once.
	/// </summary>
	bool isDestroyMe=false;
	
	/// <summary>
	/// Grows by 0.8 each physics step while moving, so after 10 steps it is 2 + 8 = 10.
	/// </summary>
	float speed=2f;
	
	AudioSource audio_fire;
	AudioClip sound_headHit;

    GameObject headHit;

    Quaternion bulletPreviousRotation;

	
	Component[] components;
	int totalComponents ;
	
	FPS player;
	// Use this for initialization
	void Start () {
		
		// Child 1 holds the follow camera; showCamera turns on children 1 and 2.
		cam= this.transform.GetChild (1).GetComponent<Camera> ();
		
		this.sound_headHit = (AudioClip)Resources.Load ("Sound/head hit", typeof(AudioClip));
		this.audio_fire = this.transform.gameObject.AddComponent<AudioSource> ();
		this.audio_fire.clip = this.sound_headHit;
		this.audio_fire.playOnAwake = false;
		this.audio_fire.Stop ();
		this.audio_fire.loop = false;
		this.audio_fire.volume = 1.0f;
		this.audio_fire.rolloffMode = AudioRolloffMode.Linear;
		
	}


	void FixedUpdate () {
		
	    if (!isDestroyMe && targetEnemy) {
			transform.LookAt (targetEnemy.transform);

			if (GameConstants.isGamePaused || GameConstants.isGameOver) {
				// Velocity is zeroed and speed is not increased, so flight resumes at the same
				// speed.
				rigidbody.velocity = transform.TransformDirection (new Vector3 (0, 0, 0));
			} else {
				rigidbody.velocity = transform.TransformDirection (new Vector3 (0, 0, speed));
				speed += 0.8f;
				RaycastHit hit;
				if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit)) {
					// hit.distance is truncated, so a hit 1.9 units away becomes 1 and triggers
					// the kill.
					int distance = (int)hit.distance;
			
					if (distance <= 1 && !isDestroyMe) {
						CollisionDetected ();
					}
				}
			}

		}
	}
	
	public void showCamera(){
		this.transform.GetChild (2).gameObject.SetActive (true);
		this.transform.GetChild (1).gameObject.SetActive (true);
        // Saved so CollisionDetected can restore the flight rotation after briefly looking at the
        // target.
        bulletPreviousRotation = this.transform.rotation;
	}

	public void setTargetObject(GameObject obj){
		targetEnemy = obj;
		player = GameObject.Find (GameConstants.SelectedWeaponName).gameObject.GetComponent<FPS> ();

	}


	void CollisionDetected (){

		isDestroyMe = true;

		audio.PlayOneShot (sound_headHit);
		
		this.transform.rigidbody.isKinematic = true;

        if (targetEnemy) { 
			this.transform.LookAt (targetEnemy.transform);
            this.transform.rotation = bulletPreviousRotation; //reset rotation
            this.transform.Translate(0, 0, -4);
			Enemy e=targetEnemy.transform.root.GetComponent<Enemy>();
			e.isHitInHead=true;
			e.HitMe();
				
			// Integer Random.Range excludes the maximum, so this loads EnemyDeathSound1 or
			// EnemyDeathSound2.
			AudioClip deathSound = (AudioClip)Resources.Load ("Sound/EnemyDeathSound"+Random.Range(1,3), typeof(AudioClip));
			audio.PlayOneShot(deathSound);

			GameObject hitEffect= (GameObject)Instantiate( Resources.Load("Models/BulletImpacts/Resources/effects/impactBlood"),targetEnemy.transform.position,Quaternion.identity);
			hitEffect.transform.GetChild(0).GetComponent<ParticleSystem>().playbackSpeed=0.4f;
			hitEffect.transform.LookAt(this.transform);
			hitEffect.particleSystem.Play();
			Destroy(hitEffect,3);
            headHit = GameObject.Find("HeadshotText").gameObject;
			iTween.FadeTo(headHit, iTween.Hash("alpha", 0, "amount", 1));
			iTween.MoveTo(headHit, iTween.Hash("delay", 0.1F,"y", headHit.transform.position.y+2, "time",3));
				iTween.FadeTo(headHit, iTween.Hash("delay",0.0F, "alpha", 1, "amount", 0));
				
	    }
	    // Visible parts go now, while this object stays alive until EnableFiring finishes.
	    Destroy (this.transform.GetChild (2).gameObject);
		MeshRenderer[] meshRenderers = this.transform.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i <meshRenderers.Length; i++) {
			Destroy(meshRenderers[i].gameObject);
		}
		StartCoroutine(EnableFiring());

		// Pulls the camera 25 units back along its own axis and aims it at the enemy, if there is one.
		cam.transform.Translate (0, 0, -25);
		if (targetEnemy)
			cam.transform.LookAt(targetEnemy.transform);

	}


	void OnCollisionEnter(Collision collision){
		
		Debug.Log ("COllision Enter ");
		if (!isDestroyMe && collision.collider.tag == "DeerCollider") {
			CollisionDetected ();
		} else if(!isDestroyMe){

		}
		
	}
	
	IEnumerator EnableFiring()
	{
		// The player only gets firing back after this pause, which lets the kill camera play out.
		yield return new WaitForSeconds(4);
		if (player) {
			player.SetFireEnable (true);
			player.MissionSuccessfull();
		
		}
		Destroy (this.transform.gameObject);
		
	}
}
