/*
 * Gives an enemy a colour-based health pool and handles its death. On death it adds a kill to the
 * GameMangaer on "_Scripts", spawns a pooled explosion and a coin that match its colour, and
 * removes either itself or its parent MainObj. The colour flags are read once in Start. If several
 * flags are set, the last one checked (Blue) decides Lives and the explosion name.
 */
using UnityEngine;

public class SimpleEnemy : MonoBehaviour {

	public GameObject KillScore;
	public GameObject Coin;
	public GameObject MainObj;
	public bool itsChild;
	public int MegaBlastPower;
	public float Lives = 10f;
	public float speed = 1f;
	public bool SpawnCoin;

	public bool Green;
	public bool Yellow;
	public bool Red;
	public bool Violet;
	public bool Blue;

	public float[] Live;
	private string ExplName;

	void Start () 
	{

		// A stored power of 0, meaning nothing was saved, falls back to 1, so every MegaBlast hit
		// removes at least one life.
		MegaBlastPower=PlayerPrefs.GetInt("MegaBombPower");
		
		if(MegaBlastPower==0)
		{
			MegaBlastPower=1;
		}
		KillScore = GameObject.Find("_Scripts").gameObject;
		if(Green)
		{
			Lives=Live[0];
			ExplName="ExplG";
		}
		if(Yellow)
		{
			Lives=Live[1];
			ExplName="ExplY";
		}
		if(Red)
		{
			Lives=Live[2];
			ExplName="ExplR";
		}
		if(Violet)
		{
			Lives=Live[3];
			ExplName="ExplV";
		}
		if(Blue)
		{
			Lives=Live[4];
			ExplName="ExplB";
		}

	}


	void Update () 
	{
		// Death is only handled while the game runs at normal speed, so an enemy that reaches zero
		// lives during a pause is removed after the game resumes.
		if(Time.timeScale>0.9f)
		{
			if(Lives<=0)
			{
				KillScore.GetComponent<GameMangaer>().kills++;
				SmartPool.Spawn(ExplName).transform.position = transform.position;
				if(SpawnCoin)
				{
					if(Green)
					{
						SmartPool.Spawn("Coin").transform.position = transform.position;
					}
					if(Yellow)
					{
						SmartPool.Spawn("Coin2").transform.position = transform.position;
					}
					if(Red)
					{
						SmartPool.Spawn("Coin3").transform.position = transform.position;
					}
					if(Violet)
					{
						SmartPool.Spawn("Coin4").transform.position = transform.position;
					}
					if(Blue)
					{
						SmartPool.Spawn("Coin5").transform.position = transform.position;
					}
				}

				// With itsChild set, the whole MainObj goes, taking this object and its siblings
				// with it.
				if(!itsChild)
				{
					Destroy(gameObject);
				}
				else if(itsChild)
				{
					Destroy(MainObj);
				}

			}
		}
	}


	void OnTriggerEnter(Collider other) 
	{
		if(other.CompareTag("MegaBlast"))
		{
			Lives -= MegaBlastPower;
		}

		// A KilingBox removes the enemy without counting a kill or dropping a coin.
		if(other.CompareTag("KilingBox"))
		{
			if(!itsChild)
			{
				Destroy(gameObject);
			}
			else if(itsChild)
			{
				Destroy(MainObj);
			}

		}


	}




}
