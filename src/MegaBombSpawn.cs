/*
 * Mega bomb pickup that drifts left while time runs. Touching the plane or coin taker plays the
 * pickup effect and sound, then destroys it after a second. The killing box destroys it
 * immediately.
 */
using UnityEngine;
using System.Collections;

public class MegaBombSpawn : MonoBehaviour {
	public float speed = 0.035f;	
	public AudioClip MegaBombSound;
	public GameObject MegaBombModel;
	
	public string ParticleName;
	
	void Update () {
		
		// Movement stops whenever the time scale is at or below 0.9.
		if (Time.timeScale > 0.9f){
			transform.Translate(speed*-1,0,0);	
		}
	}
	
	private IEnumerator Collect(){
		// Disabling the collider first prevents repeat pickups while the sound finishes.
		collider.enabled = false;
		MegaBombModel.SetActive(false);
		audio.PlayOneShot(MegaBombSound);
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.CompareTag("Plain")){
			SmartPool.Spawn(ParticleName).transform.position = transform.position;
			StartCoroutine(Collect());
		}
		if(other.CompareTag("CoinTaker")){
			SmartPool.Spawn(ParticleName).transform.position = transform.position;
			StartCoroutine(Collect());
		}
		if(other.CompareTag("KilingBox")){
			Destroy(gameObject);	
		}
	}
	
}
