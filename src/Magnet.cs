/*
 * Collectible that drifts left while the game runs. Touching the plane or its coin taker spawns a
 * pooled particle, hides the model, plays a sound and destroys it a second later. The killing box
 * removes it at once.
 */
using UnityEngine;
using System.Collections;

public class Magnet : MonoBehaviour {
	public float speed;

	public AudioClip MagnetSound;
	public GameObject MegnetModel;

	public string ParticleName;
	
	void Start () {

	}
	
	void Update () {
	
		if (Time.timeScale > 0.9f){
			// Speed is applied per frame and not scaled by deltaTime.
			transform.Translate(speed*-1,0,0);	
		}
	}
	
	private IEnumerator Collect(){
		// Turning the collider off first stops further triggers from collecting it again during
		// the one-second wait.
		collider.enabled = false;
		MegnetModel.SetActive(false);
		audio.PlayOneShot(MagnetSound);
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
