/*
 * Measures time since a start point in Time.timeSinceLevelLoad minus the total time spent paused,
 * and reports through Toggle each time another timeDelay interval has passed. Elapsed values
 * refresh only while started and not paused; otherwise the last computed value is returned, which
 * is -1 before the first start.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	private int toggleCounter;

	private double start = -1;
	private double startTime= -1;
	private double seconds = -1;
	public bool isStarted = false;
	public bool isPaused = false;
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;

	private float timeDelay = 0;

	public void ResetTimer(){
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
		toggleCounter = 0;
	}

	public void ResetToggleCounter(){
		toggleCounter = 0;
	}

	public void Stop(){
		ResetTimer ();
		isPaused = false;
		isStarted = false;
	}

	public int GetToggleCount(){
		return toggleCounter;
	} 
	public void StartTimer(){
		if (isStarted) {
			return;
		}
		ResetTimer ();
		startTime = 0;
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
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;

	}
	public void SetTimeDuration(float t){
		timeDelay = t;
	}

	public float GetTimeDuration(){
		return timeDelay;
	}

	/// <summary>
	/// Moving start later lowers the elapsed time; if start would pass the current time, ResetTimer
	/// runs, which also clears isStarted.
	/// </summary>
	public void Increment(float t){
		start = start + t;
		if (start > Time.timeSinceLevelLoad) {
			ResetTimer ();

		}
	}
	public void Decrement (float t){
		start = start - t;
		if (start < 0) {
			ResetTimer ();
		}
	}
	public int GetElapsedTime(){
		if (!isPaused && isStarted) { 		
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}

		return (int)seconds;
	}

	public float GetElapsedSeconds(){
		if (!isPaused && isStarted) { 		
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}

		return (float)seconds;
	}

	public bool Toggle(){
		if (!isPaused && isStarted) { 		
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			// With timeDelay 2, Toggle is true at elapsed 2.3, then not until 4.3, since startTime
			// moves to each hit.
			if (seconds - startTime >= timeDelay) {
				startTime = seconds;
				toggleCounter++;
				return true;
			} 
			return false;
		}

		return false;
	}
}
