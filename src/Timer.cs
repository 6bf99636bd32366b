using UnityEngine;

/// <summary>
/// Elapsed time is timeSinceLevelLoad minus start minus paused_seconds, all in seconds.
/// </summary>
public class Timer : MonoBehaviour {

	//------ Real Time Timer ----//
	public bool isStarted = false;
	public bool isPaused = false;
	
	double start = -1;
	double startTime = -1;
	double seconds = -1;
	
	double start_paused_seconds = -1;
	double paused_seconds = -1;
	
	float timeDelay = 0.0f;
	
	public void reset(){
		isStarted = false;
		start_paused_seconds = 0.0f;
		paused_seconds = 0.0f;
		isPaused = false;
		
		
		start = Time.timeSinceLevelLoad;  //If Game was paused once and Timer is reset, we need to get the updated Time.TimesinceLevelLoad, else the timer will start showing garbage value when STARTED after reset
		startTime = 0.0f;
	}
	
	public void Stop(){
		reset();
		isPaused = false;
		isStarted = false;
	}
	
	//Start of Real Time Timer
	public void StartTimer(){
		// Does nothing if the timer is already running.
		if(isStarted) return;
		reset();
		
		startTime = 0.0f;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	
	public void pause(){
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void resume(){
		isPaused = false;
		// Adds up every pause. Pausing from 10 to 13 adds 3.
		paused_seconds+= Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	public void SetTimeDuration(float t){ //Time that Timer's where you ideally want it to trigger
		timeDelay = t;
	}
	
	public void Increment(float t){ //Delay the Timer
		// Moving start later reduces elapsed time. If start passes the current time, the timer
		// resets and stops.
		start+=t;
		if(start > Time.timeSinceLevelLoad) reset();
	}
	
	public void Decrement(float t){
		start -=t;
		if(start<0.0f) reset();
	}
	
	public int GetElapsedTime(){
		// While paused or stopped, the last computed value is returned. Before the first running
		// read it is -1.
		if(!isPaused && isStarted) {seconds = Time.timeSinceLevelLoad - start - paused_seconds;}
		return (int)seconds;
	}
	
	public float GetElapsedSeconds(){
		if(!isPaused && isStarted) {	seconds = Time.timeSinceLevelLoad - start - paused_seconds;}
		return (float)seconds;
	}
	
	// if the end time hits, toggle shows true, if it has not hit, toggle shows false. 
	public bool Toggle(){
		if(!isPaused && isStarted) {
				seconds = Time.timeSinceLevelLoad - start- paused_seconds;
		
		// Fires each time timeDelay passes since the last true. With timeDelay 5 it is true near
		// 5, 10, 15.
		if(seconds - startTime >= timeDelay) {startTime = seconds; return true;}
		
		else return false;
		}
		
		else return false;
	}
	
	//--- End of Real Time Timer ----//
}
