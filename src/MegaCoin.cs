/*
 * Mega coin pickup with the same drift and collection flow as the other pickups. Its coin value is
 * added by the plane's own trigger handler.
 */
using UnityEngine;
using System.Collections;

public class MegaCoin : MonoBehaviour {

	public float speed = 0.035f;
	
	
	public AudioClip MegaCoinSound;
	public GameObject MegaCoinModel;
	
	public string ParticleName;
	
	void Update () {
		
		// Moves a fixed amount per frame, not per second.
		if (Time.timeScale > 0.9f){
			transform.Translate(speed*-1,0,0);	
		}
	}
	
	private IEnumerator Collect(){
		// The object stays alive for one second after the model hides, so the one-shot sound can
		// play.
		collider.enabled = false;
		MegaCoinModel.SetActive(false);
		audio.PlayOneShot(MegaCoinSound);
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
