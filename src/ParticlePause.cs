/*
 * Pauses the attached particle system while time is slowed below 0.9, and resumes it once the time
 * scale is exactly 1 again.
 */
using UnityEngine;

public class ParticlePause : MonoBehaviour {

	
	private bool paused;

	void Update () {	
		if(Time.timeScale < 0.9f){
			particleSystem.Pause();
			paused = true;
		}else if(Time.timeScale == 1 && paused){
			particleSystem.Play();
			paused = false;
		}
	}
}
