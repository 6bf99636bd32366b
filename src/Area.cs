/*
 * Spawns enemies on a repeating timer along the child iTweenPath routes, then tracks them until
 * they are hit. Start collects the "Paths" children and clones the "Timer"-tagged object as the
 * wave timer. On each timer toggle, while the game isn't over and a player is set, Update spawns a
 * wave on distinct paths and rerolls the next delay between timerValueMin and timerValueMax. Hit
 * enemies are dropped from enemyArray and destroyed later, and Pause, Resume and ClearArea pass
 * through to the timer and tracked enemies.
 */
using UnityEngine;
using System.Collections;

public class Area : MonoBehaviour {

    public enum AreaType { EnemyWithGUN,EnemyWithBazzuka};
    public AreaType areaType;
	public int maxEnemyCount=1;
	public int maxEnemy_at_a_Time=1;
    /// <summary>
    /// Last index returned by getPathNum; reset to -1 after each wave.
    /// </summary>
    private int prevNum=-1;
	
	public float timerValueMin=5;
	public float timerValueMax=10;

    private FPS player;
	private iTweenPath[] paths;

	private Transform enemyGameObject;
	private Transform pathGameObject;

	private GameObject prefab_timer;
	
	private ArrayList enemyArray;

	public GameObject enemy_prefab;

    public GameObject previous_enemy_prefab;
	private int random;

    private float time;
	private Timer enemyGenerationTimer;

    /// <summary>
    /// Path indices used in the current wave; a draw landing on one of them skips that slot instead
    /// of retrying.
    /// </summary>
    private ArrayList busyPathArray;
    // Use this for initialization
    void Start()
    {

        pathGameObject = transform.FindChild("Paths");
        enemyGameObject = transform.FindChild("EnemyObject");
        enemyArray = new ArrayList();
        busyPathArray = new ArrayList();

        prefab_timer = GameObject.FindGameObjectWithTag("Timer");
        int totalPaths = pathGameObject.childCount;
        paths = new iTweenPath[totalPaths];

        for (int i = 0; i < totalPaths; i++)
        {
            iTweenPath path = pathGameObject.GetChild(i).GetComponent<iTweenPath>();
            paths[i] = path;
        }
        enemyGenerationTimer = CreateTimer(2);
        enemyGenerationTimer.StartTimer();
    }
    /// <summary>
    /// No waves are spawned until this is called, because Update requires a non-null player.
    /// </summary>
    public void SetPlayer(FPS p)
    {
        player = p;
    }

	public void ClearArea(){

        // Runs backwards because each entry is removed inside the loop.
        for (int i = enemyArray.Count - 1; i >= 0; i--)
        {
			GameObject go = (GameObject)enemyArray [i];
			Enemy e = go.GetComponent<Enemy>();
			e.HitMe();
			enemyArray.Remove(go);
            Destroy(go,4);
		}
	}

	public void Pause(){
		enemyGenerationTimer.pause ();

        for (int i = 0; i < enemyArray.Count; i++)
        {
            GameObject go = (GameObject)enemyArray[i];
			Enemy e = go.GetComponent<Enemy>();
            e.Pause();
        }
	}

	public void Resume(){

		enemyGenerationTimer.resume ();

        for (int i = 0; i < enemyArray.Count; i++)
        {
            GameObject go = (GameObject)enemyArray[i];
            Enemy e = go.GetComponent<Enemy>();
            e.Resume();
        }
	}

	// Update is called once per frame
	void Update () {
		if (!GameConstants.isGameOver) {
		
				if (enemyGenerationTimer.Toggle () && player != null) {

						busyPathArray.Clear ();

						// Counts attempts, not spawns: with maxEnemy_at_a_Time 3 and two draws
						// hitting the same path, only two enemies appear. It also stops once
						// enemyArray holds maxEnemyCount.
						for (int onScreenEnemy = 0; onScreenEnemy < maxEnemy_at_a_Time && enemyArray.Count < maxEnemyCount; onScreenEnemy++) {
				
					random = getPathNum ();
					if (!busyPathArray.Contains (random)) {
                        GameObject go = (GameObject)Instantiate(enemy_prefab, enemy_prefab.transform.position, Quaternion.identity);
						Enemy e = go.GetComponent<Enemy> ();
						e.SetArea (transform.GetComponent<Area> ());
						e.SetType (areaType);
						e.SetPathPoints (iTweenPath.GetPath (paths [random].name));
						e.SetPathNo (random);
						if (paths [random].gameObject.GetComponent<Speed> () != null) {
							e.speed = paths [random].gameObject.GetComponent<Speed> ().speed;
						}
						enemyArray.Add (go);
						busyPathArray.Add (e.GetPathNo ());
					}
		
				}
			
				prevNum=-1;
				enemyGenerationTimer.SetTimeDuration(Random.Range (timerValueMin, timerValueMax));
			}

			for (int i=0; i<enemyArray.Count; i++) {

					GameObject go =(GameObject) enemyArray [i];
					Enemy e = go.GetComponent<Enemy> ();

					if (e.isHit == true) {
							busyPathArray.Remove (e.GetPathNo ());
							enemyArray.Remove (go);
						// Head hits stay for 6 seconds before destruction, other hits for 2.
						if(e.isHitInHead){
							Destroy (go, 6);
						}else{
							Destroy (go, 2);
						}
					}
			}
		}
	}

	/// <summary>
	/// Draws an index in [0, paths.Length); if it equals prevNum it returns a second draw unchecked
	/// and leaves prevNum unchanged.
	/// </summary>
	private int getPathNum(){

		
		int pathIndex=Random.Range (0, paths.Length);
		
		if(prevNum == pathIndex){
			return Random.Range (0, paths.Length);
		}else{
			prevNum=pathIndex;
			return pathIndex;
		}
	}

	
	/// <summary>
	/// Clones the timer object found in Start and sets its duration to delay_; Start passes 2.
	/// </summary>
	private Timer CreateTimer(int delay_){
          
		GameObject timerHolder = (GameObject) Instantiate (prefab_timer,Vector3.zero, Quaternion.identity);
		Timer t = (Timer)timerHolder.GetComponent ("Timer");
		t.SetTimeDuration (delay_);
		return t;
	}
}
