/*
 * Runs a boss built from separate part objects. On start it shows the intact parts, hides their
 * damaged versions and the guns, and turns off the collider of Parts[5]. Each frame it slides left
 * while x is at least 5, and turns on all five guns once it is below 5. BossMeteorPart scripts on
 * the parts take Lives down one at a time. At one life Parts[5] becomes hittable. At zero the boss
 * drifts down-left while StartNewLevel pays coins, advances the level in the shared GameMangaer
 * and PlayerPrefs, sets the next boss distance and destroys this object.
 */
using System.Collections;
using UnityEngine;

public class BossMeteor : MonoBehaviour
{
	public GameObject[] Parts;
	public GameObject[] PartsDamaged;
	public GameObject[] Guns;
	public GameMangaer GM;
	public GameObject Expl;
	public  int Lives;
	public bool green;
	public bool yellow;
	public bool red;
	public bool violet;
	public bool blue;
	public AudioClip ExplSound;
	private bool dead;
	
	private void Start()
	{
		GM = GameObject.Find("_Scripts").GetComponent<GameMangaer>();
		
		Expl.SetActive(false);
		PartsDamaged[0].SetActive(false);
		PartsDamaged[1].SetActive(false);
		PartsDamaged[2].SetActive(false);
		PartsDamaged[3].SetActive(false);
		PartsDamaged[4].SetActive(false);
		PartsDamaged[5].SetActive(false);
		
		Parts[0].SetActive(true);
		Parts[1].SetActive(true);
		Parts[2].SetActive(true);
		Parts[3].SetActive(true);		
		Parts[4].SetActive(true);
		Parts[5].SetActive(true);
		Parts[6].SetActive(true);
		
		Guns[0].SetActive(false);
		Guns[1].SetActive(false);
		Guns[2].SetActive(false);
		Guns[3].SetActive(false);
		Guns[4].SetActive(false);
		
		// Parts[5] stays unhittable until FixedUpdate sees Lives at exactly 1.
		Parts[5].GetComponent<Collider>().enabled = false;
	}
	
	IEnumerator StartNewLevel()
	{
		GetComponent<AudioSource>().PlayOneShot(ExplSound);
		Expl.SetActive(true);
		
		// Each colour flag that is set adds its own reward, so two set flags add both. DoubleCoins
		// 1 doubles every amount (red pays 700 or 1400), and any other value pays nothing.
		if (GM.DoubleCoins == 0)
		{
			if (green) {GM.Coins += 300;}
			if (yellow) {GM.Coins += 500;}
			if (red) {GM.Coins += 700;}
			if (violet) {GM.Coins += 900;}
			if (blue) {GM.Coins += 1200;}
		}
		
		else if (GM.DoubleCoins == 1)
		{
			if (green) {GM.Coins += 600;}
			if (yellow) {GM.Coins += 1000;}
			if (red) {GM.Coins += 1400;}
			if (violet) {GM.Coins += 1800;}
			if (blue) {GM.Coins += 2400;}
		}
		
		yield return new WaitForSeconds (2f);
		GM.CurrentLevel++;
		PlayerPrefs.SetInt("CurrentLevel", GM.CurrentLevel);
		
		// For example, distance 1000 places the next boss somewhere from 1500 to 1700.
		GM.DistanceToBoss = Random.Range(GM.distance + 500f,GM.distance + 700f);
		GM.BossFight = false;
		// The coroutine runs on GM, so it keeps going after this object is destroyed three seconds
		// later.
		GM.StartCoroutine(GM.NextStage());
		
		yield return new WaitForSeconds(3f);
		Destroy(gameObject);
	}
	
	private void FixedUpdate()
	{
		if (Lives == 1)
		{
			Parts[5].GetComponent<Collider>().enabled = true;
		}
	}
	
	void Update()
	{
		if (transform.position.x >= 5f)
		{
			transform.Translate(Vector3.left * Time.deltaTime * 1.5f);
		}
		else if (transform.position.x <= 5f)
		{
			// Below x 5 this branch runs every frame, so the guns are switched on again each
			// frame.
			Guns[0].SetActive(true);
			Guns[1].SetActive(true);
			Guns[2].SetActive(true);
			Guns[3].SetActive(true);
			Guns[4].SetActive(true);
		}
		
		if (Lives == 0)
		{
			transform.Translate(Vector3.down * Time.deltaTime * 1.5f);
			transform.Translate(Vector3.left * Time.deltaTime * 1.5f);
			// Lives stays 0 over many frames, and dead makes sure StartNewLevel is started only
			// once.
			if(!dead)
			{
				StartCoroutine(StartNewLevel());
				dead = true;
			}
		}
	}
}
