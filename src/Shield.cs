/*
 * Moves a shield pickup left each frame and removes it on contact. A Plain or CoinTaker collider
 * spawns the named SmartPool particle at the pickup and runs Collect. Collect disables the
 * collider and model, plays the sound, and destroys the object one second later. A KilingBox
 * collider destroys it at once.
 */
using UnityEngine;
using System.Collections;

public class Shield : MonoBehaviour {
	public float speed = 0.035f;
	public AudioClip ShieldSound;
	public GameObject ShieldModel;
	public string ParticleName;
	// Update is called once per frame
	void Update () {
		// The step is per frame, not scaled by deltaTime, and movement stops whenever timeScale is
		// 0.9 or lower.
		if (Time.timeScale > 0.9f)
		     transform.Translate (speed * -1, 0, 0);
	}


	IEnumerator Collect()
	{
		// Disabling the collider first stops further triggers during the one-second wait.
		collider.enabled = false;
		ShieldModel.SetActive (false);
		audio.PlayOneShot (ShieldSound);
		yield return new WaitForSeconds (1.0f);
		Destroy (gameObject);
	}

	void OnTriggerEnter (Collider other) {
		
		if (other. CompareTag ("Plain"))
		{
			SmartPool.Spawn(ParticleName).transform.position = transform.position;
			StartCoroutine (Collect ());
		}
		if (other. CompareTag ("CoinTaker"))
		{
			SmartPool.Spawn(ParticleName).transform.position = transform.position;
			StartCoroutine (Collect ());
		}
		if(other.CompareTag("KilingBox"))
		{
			Destroy (gameObject);
		}
	}
}
