/*
 * Moves one animated enemy along an iTween path, reacts to being shot, and plays its death
 * sequence. Start caches the model's child rigidbodies and colliders, the player's weapon and a
 * timer. While play is active, Update advances pathPercentage each frame; otherwise it sets
 * animation speed for pause or slow motion from the GameConstants flags. HitMe counts the kill
 * once, then chains runDeathAnim, makeHimDead and, for names containing "Ptero",
 * runDropDownAnimation, which destroys the object. SetPathPoints must supply paths before the
 * RunLoop branch of Update reads it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class Enemy : MonoBehaviour {
    /// <summary>
    /// These are the child Rigidbodies; HitMe makes each one non-kinematic so physics takes over
    /// the body.
    /// </summary>
    protected Component[] components;
    protected Component[] colliders;

    protected Area area;
	protected FPS player;
	public GameObject weapon;

	public float fireRate = 0.1f;

	public bool isHeadshotLocked;
    public bool displayStats;

    /// <summary>
    /// Set by the first hit or when the path is finished; it stops path movement and makes HitMe,
    /// decreaseHealth and SetPathPoints do nothing.
    /// </summary>
    public bool isHit;
    public bool isHitInHead;
    
	protected float nextFire;

	protected int health = 6;
	public float speed = 0.0015f;

    //path movement
    private int pointCount = 6;
    private float pathLength = 20.0f;
    private float pointDeviation = 3f;
    /// <summary>
    /// Position along paths as a 0 to 1 fraction, passed to iTween and clamped at 1.
    /// </summary>
    private float pathPercentage;
    public int pathNo_;
    public Vector3[] paths;

    protected GameObject prefab_timer;

    protected Timer shootingTimer;

    protected AudioClip sound_fire;

    protected AudioSource audio_helihit;

    protected Area.AreaType areaType;

    private int subPathNum = 0;

    private Vector3[] selectedPath;
    /// <summary>
    /// Set when Update freezes animations for a pause, so the next active frame puts their speed
    /// back to 1.
    /// </summary>
    private bool wasPaused = false;

    public enum CurrentAnimation {RunLoop, IdleAnimation1, IdleAnimation2, Eating,WalkLoop, None};
    public CurrentAnimation currentAnimation_;

    public int tag;

    private Vector3[] path;
    private Vector3 rootPosition;

    private bool isBulletHit = false;
	/// <summary>
	/// Static and shared by every Enemy: each Start overwrites it with its own model, so
	/// resumeAnimations acts only on the enemy that started last.
	/// </summary>
	private static Transform deer;
    private Vector3 deerPos;


    private void Start()
    {
        // Child 0 is the animated model used throughout; child 1 is the enemy camera.
        deer = this.transform.GetChild(0);
        prefab_timer = GameObject.FindGameObjectWithTag("Timer");
        // The selected weapon object must exist in the scene, because its FPS component is read
        // next.
        weapon = GameObject.Find(GameConstants.SelectedWeaponName + "");
        player = weapon.GetComponent<FPS>();
        components = transform.GetComponentsInChildren<Rigidbody>();
        colliders = transform.GetComponentsInChildren<SphereCollider>();
        // Must come after prefab_timer is found, as CreateTimer clones it.
        shootingTimer = CreateTimer(1);
    }

    public string GetAnimation()
    {
        return transform.GetChild(0).animation.clip.name;
    }

    private void OnDrawGizmos()
    {
        if (path != null)
            if (path.Length > 0)
                iTween.DrawPath(path);
    }

    private void PlaceCharacter()
    {

        RaycastHit hit = new RaycastHit();
        if(Physics.Raycast(this.transform.GetChild(0).position, Vector3.down, out hit))
        {
        }
    }

    public void EnableEnemyCamera()
    {
        this.transform.GetChild(1).gameObject.SetActive(true);
    }

	public void HitMe()
    {
		// The guard makes each enemy count as one kill however many times it is hit.
		if(!isHit) {

            isHit = true;
            GameConstants.totalKills++;
            PlayerPrefs.SetInt("TotalKills",GameConstants.totalKills);
            PlayerPrefs.Save();
            player.SetTotalKills(GameConstants.totalKills);
            int count = components.Length;
            
            // StartCoroutine runs runDeathAnim up to its first yield at once, so in both branches
            // its slow-motion check sees the flag before it is cleared here.
            if(this.transform.GetChild(0).animation.IsPlaying("RunLoop"))
            {
                //die while running
                deerPos = transform.GetChild(0).position;
                StartCoroutine(runDeathAnim(0.0f));
                this.audio.Play();

                isBulletHit = true;
            }
            else
            {
                //normal hit

                deerPos = this.transform.GetChild(0).position;

                this.transform.GetChild(0).animation.Stop();
                isBulletHit = true;
                this.audio.Play();
                this.transform.GetChild(0).GetComponent<GravityScript>().isDead = true;
                StartCoroutine(runDeathAnim(0.1f));

                GameConstants.isSlowMotionBullet = false;
            }

            // Every child rigidbody is released to physics; the zero force adds no push.
            for (int i = 0; i < count; i++)
            {
                components[i].rigidbody.isKinematic = false;
                components[i].rigidbody.AddForce(0, 0, 0);
            }
		}
	}

    /// <summary>
    /// A kill made during a slow-motion bullet sets gameComplete, which every enemy's Update
    /// checks. After the delay it stops iTween motion, plays Death, and waits 1.5 s before
    /// makeHimDead for names containing "TRex", 0.1 s otherwise.
    /// </summary>
    IEnumerator runDeathAnim(float delay)
    {
        if (GameConstants.isSlowMotionBullet)
        {
            GameConstants.gameComplete = true;
        }

        GameConstants.isSlowMotionBullet = false;

        yield return new WaitForSeconds(delay);
        iTween.Stop(this.gameObject);

        this.transform.GetChild(0).animation.Stop();
        this.transform.GetChild(0).animation.Play("Death");

        if (this.transform.name.Contains("TRex"))
        {
            StartCoroutine( makeHimDead(1.5f));
        }
        else
        {
            StartCoroutine(makeHimDead(0.1f));
        }

    }


    /// <summary>
    /// For a "Ptero", fall time is the distance to the object tagged Dirt over 895, so 179 units
    /// gives 0.2 s; pitch and roll are zeroed before the drop. Gravity is then turned on for the
    /// model if its GravityScript allows.
    /// </summary>
    IEnumerator makeHimDead(float delay)
    {
        yield return new WaitForSeconds(delay);

        if (this.transform.name.Contains("Ptero"))
        {

            float distance = Vector3.Distance(GameObject.FindGameObjectWithTag("Dirt").transform.position, transform.position);
            distance = Mathf.Abs(distance);

            float speed = 895.0f;
            float t = distance / speed;


            transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, 0);
            StartCoroutine(runDropDownAnimation(t));
        }

        if( transform.GetChild(0).GetComponent<GravityScript>().canUseGravity)
        if (transform.GetChild(0).rigidbody != null)
        {
            transform.GetChild(0).rigidbody.useGravity = true;
        }
    }

    /// <summary>
    /// Plays the crash, removes GravityScript and destroys the whole enemy 2 seconds later.
    /// </summary>
    IEnumerator runDropDownAnimation(float delay)
    {
        
        yield return new WaitForSeconds(delay);
        
        this.transform.GetChild(0).animation.Play("deadAndCrash");
        DestroyObject(this.transform.GetChild(0).gameObject.GetComponent<GravityScript>());
        DestroyObject(this.gameObject, 2f);
        
    }

    IEnumerator donWithAnim(float delay)
    {
        yield return new WaitForSeconds(delay);
        DestroyObject(this.transform.GetChild(0).GetComponent<Animation>());
    }

    /// <summary>
    /// Indices 1 and 2 do the same work: clear slow motion, play Death and mark the bullet hit;
    /// other values are ignored, and isHit is not set.
    /// </summary>
    public void DeerAnimationEvent(int animIndex)
    {
        if(animIndex == 1)
        {
            deerPos = this.transform.GetChild(0).position;

            GameConstants.isSlowMotionBullet = false;

            this.transform.GetChild(0).animation.Stop();
            this.transform.GetChild(0).animation.Play("Death");
            isBulletHit = true;
        }
        else if(animIndex == 2)
        {

            GameConstants.isSlowMotionBullet = false;
            deerPos = this.transform.GetChild(0).position;
            this.transform.GetChild(0).animation.Stop();
            this.transform.GetChild(0).animation.Play("Death");
            isBulletHit = true;
        }
    }

    void Update()
    {
      
        // Movement needs all of: not hit, not paused, not over, firing enabled and no objective
        // showing.
        if (isHit == false && GameConstants.isGamePaused == false && GameConstants.isGameOver == false && GameConstants.isFireEnabled && !GameConstants.isShowingObjective)
        {
            if (currentAnimation_ == CurrentAnimation.RunLoop)
            {
                // Faces a point 0.1 ahead on the path, then steps by (speed + 0.025) per second;
                // with the default speed of 0.0015 that is 0.0265, about 38 seconds for the whole
                // path.
                transform.LookAt( iTween.PointOnPath(paths, pathPercentage +0.1f));
                iTween.PutOnPath(this.gameObject, paths, pathPercentage);
                pathPercentage = pathPercentage + (speed + 0.025f) * Time.deltaTime;

                // Reaching the end marks the enemy as hit, which stops it and makes later shots do
                // nothing.
                if (pathPercentage >= 1f)
                {
                    pathPercentage = 1.0f;
                    isHit = true;
                }

                if (wasPaused)
                {
                    wasPaused = false;
                    foreach (AnimationState state in this.transform.GetChild(0).animation)
                    {
                        state.speed = 1f;
                    }
                }

            }

            PlaceCharacter();
        }
        else if (!GameConstants.isShowingObjective && GameConstants.isFireEnabled && GameConstants.isGamePaused)
        {
            
            // Freezes every animation state and records the pause so speeds are restored on
            // resume.
            foreach (AnimationState state in this.transform.GetChild(0).animation)
            {
                state.speed = 0f;
            }

            wasPaused = true;
        }
        else if (GameConstants.isSlowMotionBullet)
        {
            // Slow-motion bullets play the enemy at a tenth of normal speed.
            foreach (AnimationState state in this.transform.GetChild(0).animation)
            {
                state.speed = 0.1f;
            }
        }
        else if (!GameConstants.isGameOver) { 
            // Outside game over, any other case plays animations at normal speed.
            foreach (AnimationState state in this.transform.GetChild(0).animation)
            {
                state.speed = 1.0f;
            }
        }
        // Runs whatever the flags above say, so once the game is complete, running enemies not
        // tagged "Hitted" keep moving along their path.
        if (GameConstants.gameComplete)
        {
            print("game completed " +transform.tag);
            if (currentAnimation_ == CurrentAnimation.RunLoop && (transform.tag != "Hitted"))
            {
                transform.LookAt(iTween.PointOnPath(paths, pathPercentage + 0.1f));
                iTween.PutOnPath(this.gameObject, paths, pathPercentage);
                pathPercentage = pathPercentage + (speed + 0.025f) * Time.deltaTime;

                if (pathPercentage >= 1f)
                {
                    pathPercentage = 1.0f;
                    isHit = true;
                }

                if (wasPaused)
                {
                    wasPaused = false;
                    foreach (AnimationState state in this.transform.GetChild(0).animation)
                    {
                        state.speed = 1f;
                    }
                }

            }

            PlaceCharacter();
        }
    }







    /// <summary>
    /// Acts only on the shared static model, not on every enemy.
    /// </summary>
    public static void resumeAnimations()
    {

        foreach (AnimationState state in deer.animation)
        {
            state.speed = 1f;
        }

    }




    /// <summary>
    /// Moves linearly at speed 10 to paths[subPathNum], and iTween calls moveDeer again on arrival;
    /// with 3 points it moves to points 0 and 1, then point 2 ends in destroyDeer.
    /// </summary>
    public void moveDeer()
    {
        int pathsize = paths.Length;
        print("path size is "+pathsize);
		string temp = "moveDeer";
		// The move to the last point calls destroyDeer when it completes.
		if (subPathNum == pathsize-1)
		{
			temp = "destroyDeer";
		}
		Vector3 sub_path = paths[subPathNum++];
        iTween.MoveTo(this.gameObject, iTween.Hash("position", sub_path, "speed", 10f, "easetype", iTween.EaseType.linear, "oncomplete", temp, "oncompletetarget", this.gameObject));
    }

    public void destroyDeer()
    {
        GameObject.Destroy(this.gameObject, 0);
    }

    //--------------------
    //Enemy Settings
    //--------------------
    public Area.AreaType GetType() { return areaType; }
    public void SetType(Area.AreaType t) { areaType = t; }
    public void SetArea(Area a) { area = a; }
    public Area GetArea() { return area; }
    public void SetPlayer(FPS p) { player = p; }
    public FPS GetPlayer() { return player; }
    public int GetHealth() { return health; }
    /// <summary>
    /// Subtracts the weapon's kill power only before a hit; health starts at 6 and is not clamped,
    /// so it can go below zero.
    /// </summary>
    public void decreaseHealth()
    {
        if (!isHit)
        {
            health -= GameConstants.SelectedWeaponKillPower;
        }
        
    }
    /// <summary>
    /// Ignored once hit; keeps the given array, not a copy, and activates the enemy.
    /// </summary>
    public void SetPathPoints(Vector3[] p)
    {
        print("SetPathPoints");
        if (!isHit)
        {
          
                paths = p;
                this.gameObject.SetActive(true);

        }
    }
   
    public void SetPathNo(int pno)
    {
        pathNo_ = pno;
    }
    public int GetPathNo()
    {
        return pathNo_;
    }
    public void Pause()
    {
    }
    public void Resume()
    {
    }

   
    /// <summary>
    /// Clones the Timer prefab at the origin and sets its duration in the given units.
    /// </summary>
    private Timer CreateTimer(int delay_)
    {
        GameObject t = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        Timer tim = (Timer)t.GetComponent("Timer");
        tim.SetTimeDuration(delay_);
        return tim;
    }
}
