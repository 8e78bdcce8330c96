/*
 * Spawns one random bonus prefab at x 9.7 and a random y between -4 and 4 each time a SpawnTime
 * countdown ends and CanSpawn is set.
 */
using UnityEngine;

public class BonusSpawn : MonoBehaviour 
{
    public GameObject[] Bonus;
    public float timer;
    public float SpawnTime;
    public bool CanSpawn;
    public bool spawned;
    private int bonusIndex;
    private float ySpawn;
	void Start () 
    {
        timer = SpawnTime;
	}
	void Update () 
    {
        // The countdown runs only at normal time scale and keeps clearing CanSpawn, so only a
        // CanSpawn set after the countdown reaches zero triggers a spawn.
        if (Time.timeScale == 1 && timer > 0)
        {
            timer = timer - Time.deltaTime;
            CanSpawn = false;
        }else if (timer <= 0)
        {
            spawned = false;
        }
        if(CanSpawn && spawned == false && timer <= 0)
        {
            bonusIndex = Random.Range(0,Bonus.Length);
            ySpawn = Random.Range(-4f,4f);
            Instantiate(Bonus[bonusIndex],new Vector3(9.7f,ySpawn, 0),Quaternion.identity);
            timer = SpawnTime;
            spawned = true;
            CanSpawn = false;
        }
	}
}
