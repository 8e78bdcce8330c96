/*
 * While CanSpawn is true and no boss fight is on, places one enemy set or one meteor at SpawnPoint
 * and then clears CanSpawn. Something else must set CanSpawn again before the next wave appears.
 * Separately, when CanSpawnBoss is set, it picks a boss prefab from a window of BossSets chosen by
 * level and clears the flag. The level is copied from GM.CurrentLevel every frame.
 */
using UnityEngine;

public class SpawnEnemy : MonoBehaviour {

	public GameMangaer GM;
	public GameObject SpawnPoint;
	public GameObject BossSP;
	public GameObject[] EnemySetsEasy;
	public GameObject[] EnemyAll;
	public GameObject[] BossSets;
	public GameObject[] Meteorits;
	public bool CanSpawn;
	public bool CanSpawnBoss;
	public bool PrepareForBoss;
	public int level;
	public int random;


	void Start () 
	{
		CanSpawnBoss=false;
		CanSpawn=true;
	}


	void Update () 
	{
		level = GM.CurrentLevel;

		if(CanSpawn)
		{
			if(!GM.BossFight)
			{
				if(Time.timeScale==1)
				{
					// The draw is 0..99, so values 31..99 (69 of 100) pick an enemy set and 0..30
					// (31 of 100) pick a meteor.
					random = Random.Range(0,100);


					if(random>30)
					{
						if(level<=5)
						{
							// Integer Random.Range excludes its upper bound, so levels up to 5
							// draw only from entries 0..28.
							Instantiate(EnemySetsEasy[Random.Range(0,29)],SpawnPoint.transform.position,Quaternion.identity);
							CanSpawn=false;
						}
						else if(level>5 && level<=10)
						{
							// Levels 6 to 10 draw from entries 0..99, so EnemySetsEasy needs at
							// least 100 entries.
							Instantiate(EnemySetsEasy[Random.Range(0,100)],SpawnPoint.transform.position,Quaternion.identity);
							CanSpawn=false;
						}

						else if(level>10 && level<=20)
						{
							Instantiate(EnemySetsEasy[Random.Range(0,EnemySetsEasy.Length)],SpawnPoint.transform.position,Quaternion.identity);
							CanSpawn=false;
						}

						else if(level>20)
						{
							// Past level 20 the pool switches from EnemySetsEasy to EnemyAll.
							Instantiate(EnemyAll[Random.Range(0,EnemyAll.Length)],SpawnPoint.transform.position,Quaternion.identity);
							CanSpawn=false;
						}
					}
					else if(random<=30)
					{
						Instantiate(Meteorits[Random.Range(0,Meteorits.Length)],SpawnPoint.transform.position,Quaternion.identity);
						CanSpawn=false;
					}
				}
			}
		}



		if(CanSpawnBoss)
		{
			// Level 1 always gets the first boss. Higher bands slide a window forward; for
			// example, level 50 draws index 5..8 and level 90 draws index 9..13.
			if(level==1)
			{
				Instantiate(BossSets[0],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}
			else if(level>1 && level<=20)
			{
				Instantiate(BossSets[Random.Range(0,4)],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}
			else if(level>20 && level<=40)
			{
				Instantiate(BossSets[Random.Range(0,9)],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}
			else if(level>40 && level<=60)
			{
				Instantiate(BossSets[Random.Range(5,9)],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}
			else if(level>60 && level<=80)
			{
				Instantiate(BossSets[Random.Range(5,14)],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}
			else if(level>80 && level<=100)
			{
				Instantiate(BossSets[Random.Range(9,14)],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}
			else if(level>100 && level<=120)
			{
				Instantiate(BossSets[Random.Range(9,19)],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}
			else if(level>120 && level<=140)
			{
				Instantiate(BossSets[Random.Range(14,19)],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}
			else if(level>140 && level<=160)
			{
				Instantiate(BossSets[Random.Range(14,24)],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}
			else if(level>160)
			{
				// Past level 160 the draw is index 19..23, so BossSets must hold at least 24
				// prefabs. A level of 0 or below matches no branch, and CanSpawnBoss then stays
				// set.
				Instantiate(BossSets[Random.Range(19,24)],BossSP.transform.position,Quaternion.identity);
				CanSpawnBoss=false;
			}

		}



	}
}
