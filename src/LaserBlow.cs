/*
 * Two timers count down only while the time scale is exactly 1. The first hides the sprite and the
 * second destroys the whole object.
 */
using UnityEngine;

public class LaserBlow : MonoBehaviour {

	public float timer, timerForSound;
	public GameObject LaserBlowSprite;
	

	void Start () {
	
	}
	
	void Update () {
	 if(Time.timeScale == 1){
                timer -= Time.deltaTime;
                timerForSound -= Time.deltaTime;
                     if (timer <= 0)
                        { LaserBlowSprite.SetActive(false); }
                    if (timerForSound <= 0)
                        { Destroy (gameObject); }}
	}
}
