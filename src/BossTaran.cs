/*
 * A boss that moves left until x is 5 and fires Guns[0]. Guns[1] and Guns[2] join as Lives falls.
 * Every Timer seconds it runs a "Taran" charge: its own colliders, RotateEnemy, MoveEnemy and guns
 * switch off, and TaranCol is switched on. While Time.timeScale is not exactly 1, animations
 * freeze and no timer, movement or check advances. At zero Lives it shuts its guns, drifts
 * down-left and runs the same reward and next-level sequence as BossMeteor through the shared
 * GameMangaer.
 */
using System.Collections;
using UnityEngine;

public class BossTaran : MonoBehaviour
{
	public float Lives;
	public GameMangaer GM;
	public MoveEnemy ME;
	public RotateEnemy RE;
	public GameObject[] Guns;
	public GameObject TaranCol;
	public float Timer;
	
	public float liveperc;
	public float onG2;
	public float onG3;
	
	public ParticleSystem[] expl;
	
	private bool dead;
	private float time;
	private bool taran;
	public float animtime;
	
	public bool green;
	public bool yellow;
	public bool red;
	public bool violet;
	public bool blue;
	
	public AudioClip ExplSound;
	
	void Start()
	{
		GM = GameObject.Find("_Scripts").GetComponent<GameMangaer>();
		TaranCol.GetComponent<Collider>().enabled = false;
		Guns[0].SetActive(false);
		Guns[1].SetActive(false);
		Guns[2].SetActive(false);
		// The gun thresholds scale with the starting Lives. With 200 lives, liveperc is 2, Guns[1]
		// opens below 140 and Guns[2] opens below 80.
		liveperc = Lives / 100;
		onG2 = liveperc * 70;
		onG3 = liveperc * 40;
		
		expl[0].GetComponent<ParticleSystem>().Pause();
		expl[1].GetComponent<ParticleSystem>().Pause();
		expl[2].GetComponent<ParticleSystem>().Pause();
	}
	
	IEnumerator StartNewLevel()
	{	
		GetComponent<AudioSource>().PlayOneShot(ExplSound);
		
		expl[0].GetComponent<ParticleSystem>().Play();
		expl[1].GetComponent<ParticleSystem>().Play();
		expl[2].GetComponent<ParticleSystem>().Play();
		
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
		
		GM.DistanceToBoss = Random.Range(GM.distance + 500f,GM.distance + 700f);
		GM.BossFight = false;
		GM.StartCoroutine(GM.NextStage());
		
		yield return new WaitForSeconds(3f);
		Destroy(gameObject);
	}
	
	IEnumerator StartTaran()
	{
		TaranCol.GetComponent<Collider>().enabled = true;
		Guns[0].SetActive(false);
		Guns[1].SetActive(false);
		Guns[2].SetActive(false);
		GetComponent<Animation>().Play("Taran");
		yield return new WaitForSeconds(2f);
	}
	
	void Update()
	{
		// Setting speed to 0 while paused or slowed keeps the charge animation in step with the
		// frozen timers below.
		if (Time.timeScale != 1f)
		{
			foreach(AnimationState state in GetComponent<Animation>()) 
			{
				state.speed = 0f;
			}
		}
		
		else if (Time.timeScale == 1f)
		{
			foreach(AnimationState state in GetComponent<Animation>()) 
			{
				state.speed = 1f;
			}
		}
		
		if (Time.timeScale == 1f)
		{
			// time counts unpaused seconds since the last charge ended and is compared with Timer.
			time += Time.deltaTime;
			
			// While taran is true these guns stay off, because StartTaran disabled them.
			if (Lives < onG2 && !taran)
			{
				Guns[1].SetActive(true);
			}
			
			if (Lives < onG3 && !taran)
			{
				Guns[2].SetActive(true);
			}
			
			if (Lives <= 0f)
			{
				Guns[0].SetActive(false);
				Guns[1].SetActive(false);
				Guns[2].SetActive(false);
				transform.Translate(Vector3.down * Time.deltaTime * 1.5f);
				transform.Translate(Vector3.left * Time.deltaTime * 1.5f);
				// Lives stays at or below 0 over many frames, and dead makes sure StartNewLevel is
				// started only once.
				if(!dead)
				{
					StartCoroutine(StartNewLevel());
					dead = true;
				}
			}
			
			if (transform.position.x >= 5f && !taran)
			{
				transform.Translate(Vector3.left * Time.deltaTime * 2f);
			}
			else if (transform.position.x <= 5f && !taran && !dead)
			{
				Guns[0].SetActive(true);
			}
			
			
			// taran blocks a second start and keeps the approach movement and gun activation above
			// from running during the charge.
			if (time >= Timer && !dead && !taran)
			{
				foreach (Collider col in GetComponents<Collider>())
				{
					col.enabled = false;
				}
				
				RE.enabled = false;
				ME.enabled = false;
				StartCoroutine(StartTaran());
				taran = true;
			}
			
			if (taran)
			{
				// animtime measures the charge and is independent of the 2-second wait inside
				// StartTaran.
				animtime += Time.deltaTime;
			}
			
			// After 8.5 unpaused seconds of charge, only the guns that match current health come
			// back. For example, health above onG2 brings back Guns[0] alone. Colliders and
			// movement scripts are re-enabled, and both counters restart from 0.
			if (animtime >= 8.5 && !dead)
			{
				Guns[0].SetActive(true);
				if (Lives < onG2)
				{
					Guns[1].SetActive(true);
				}
				if (Lives < onG3)
				{
					Guns[2].SetActive(true);
				}
				time = 0;
				GetComponent<Animation>().Stop();
				taran = false;
				foreach (Collider col in GetComponents<Collider>())
				{
					col.enabled = true;
				}
				RE.enabled = true;
				ME.enabled = true;
				animtime = 0;
			}
		}
	}
}
