/*
 * Slides a station in from the right until x drops below 5, then reacts to flags its parts set.
 * StationShield hides the shield, and StationLive marks the station destroyed. Once destroyed, it
 * drifts down and to the left and runs StartNewLevel exactly once, guarded by dead. That coroutine
 * plays the explosions, awards coins by colour, advances and saves the level, sets the next boss
 * distance, ends the boss fight, starts GM.NextStage and destroys the station five seconds later.
 */
using UnityEngine;
using System.Collections;

public class Station : MonoBehaviour {

	public bool 	StationShield;
	public bool 	StationLive;
	public GameMangaer GM;
	public GameObject Shield;
	public bool 	ok;
	public ParticleSystem[] Expl;
	public bool 	green;
	public bool 	yellow;
	public bool 	red;
	public bool 	violet;
	public bool 	blue;
	public AudioClip ExplSound;
	bool dead;



	void Start () 
	{
		GM = GameObject.Find("_Scripts").GetComponent<GameMangaer>();

		// Expl must hold at least five systems; they stay paused until the station is destroyed.
		Expl[0].particleSystem.Pause();
		Expl[1].particleSystem.Pause();
		Expl[2].particleSystem.Pause();
		Expl[3].particleSystem.Pause();
		Expl[4].particleSystem.Pause();
	}


	IEnumerator StartNewLevel()  
	{
		Expl[0].particleSystem.Play();
		Expl[1].particleSystem.Play();
		Expl[2].particleSystem.Play();
		Expl[3].particleSystem.Play();
		Expl[4].particleSystem.Play();
		audio.PlayOneShot(ExplSound);

		// DoubleCoins 1 doubles the award, so a blue station gives 500 normally and 1000 doubled;
		// any other value awards nothing.
		if(GM.DoubleCoins==0)
		{
			if(green)
			{
				GM.Coins+=100;
			}
			if(yellow)
			{
				GM.Coins+=200;
			}
			if(red)
			{
				GM.Coins+=300;
			}
			if(violet)
			{
				GM.Coins+=400;
			}
			if(blue)
			{
				GM.Coins+=500;
			}
		}
		else if(GM.DoubleCoins==1)
		{
			if(green)
			{
				GM.Coins+=200;
			}
			if(yellow)
			{
				GM.Coins+=400;
			}
			if(red)
			{
				GM.Coins+=600;
			}
			if(violet)
			{
				GM.Coins+=800;
			}
			if(blue)
			{
				GM.Coins+=1000;
			}
		}


		yield return new WaitForSeconds(2);
		
		GM.CurrentLevel++;
		
		PlayerPrefs.SetInt("CurrentLevel",GM.CurrentLevel);
		
		// The next boss is placed 500 to 700 units beyond the current distance.
		GM.DistanceToBoss = Random.Range(GM.distance+500f,GM.distance+700f);
		
		GM.BossFight = false;
		
		GM.StartCoroutine(GM.NextStage());
		
		yield return new WaitForSeconds(5);
		
		Destroy(gameObject);
	}




	void Update () 
	{
		if(Time.timeScale==1)
		{


			if(transform.position.x>=5)
			{
				transform.Translate(Vector3.left*Time.deltaTime*2);
			}
			
			
			else if(transform.position.x<=5)
			{
			}
			
			if(StationShield)
			{
				Shield.SetActive(false);
			}
			if(StationLive)
			{
				ok=true;
			}
			
			if(ok)
			{
				transform.Translate(Vector3.down*Time.deltaTime*1.5f);
				transform.Translate(Vector3.left*Time.deltaTime*1.5f);
				
				
				if(!dead)
				{
					StartCoroutine(StartNewLevel());
					dead=true;
				}
			}
				
			

		}

	}




}
