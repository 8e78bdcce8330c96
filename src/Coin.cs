/*
 * A pickup that drifts left each frame when CoinSpawn is set. While the GameMangaer magnet is on
 * and the "Planes" object is within range, it glides toward it. Touching a Plain- or
 * CoinTaker-tagged collider spawns a particle, turns off the collider and sprite, plays a sound
 * and removes the coin after one second. A KilingBox removes it at once.
 */
using UnityEngine;
using System.Collections;

public class Coin : MonoBehaviour 
{
	public float speed  = 0.035f;
	public bool CoinSpawn; 
	public AudioClip CoinTaker;
	public GameObject CoinSprite;
	public string ParticleName;
	
	private GameObject GM;
	private GameObject Plain;
	private bool MagnetOn;
	
	public Vector3 Distance;
	public float MagnetPower;
	public float DD;
	
	void Start () 
	{
		GM = GameObject.Find("_Scripts").gameObject;
		Plain = GameObject.Find("Planes").gameObject;
		MagnetPower = PlayerPrefs.GetFloat("MagnetPower");
		// An unset MagnetPower reads as 0 and falls back to 8. The value is compared with the
		// squared distance, so 8 means a radius of about 2.83 units.
		if (MagnetPower == 0)
		{
			MagnetPower = 8;
		}
	}
	
	void FixedUpdate () 
	{
		MagnetOn =  GM.GetComponent<GameMangaer>().MagnetOn;
		Distance = Plain.transform.position - transform.position;
		DD = Distance.sqrMagnitude;
	}
	
	void Update () 
	{
		if (Time.timeScale > 0.9f)
		{
			// With CoinSpawn false and the magnet off, the coin does not move.
			if (CoinSpawn && !MagnetOn)		
			{
				transform.Translate(speed * -1, 0, 0);
			}
			
			else if (MagnetOn)
			{
				if (Distance.sqrMagnitude <= MagnetPower)
				{	
					// Each frame closes 7.5% of the remaining gap. At 2 units away the coin moves
					// 0.15 units.
					transform.position = Vector3.Lerp(transform.position,Plain.transform.position, 0.075f);
				}
				
				else if (Distance.sqrMagnitude >= MagnetPower)
				{
					transform.Translate(speed * -1, 0, 0);
				}
			}
		}
	}
	
	IEnumerator Collect()
	{
		GetComponent<Collider>().enabled = false;
		CoinSprite.SetActive(false);
		GetComponent<AudioSource>().PlayOneShot(CoinTaker);
		yield return new WaitForSeconds(1f);
		Destroy(gameObject);
		SmartPool.Despawn(gameObject);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Plain"))
		{
			SmartPool.Spawn(ParticleName).transform.position = transform.position;
			StartCoroutine(Collect());
		}
		
		if (other.CompareTag("CoinTaker"))
		{
			SmartPool.Spawn(ParticleName).transform.position = transform.position;
			StartCoroutine(Collect());
		}
		
		if (other.CompareTag("KilingBox"))
		{
			Destroy (gameObject);
		}
	}
}
