/*
 * Moves the object along -transform.right through its Rigidbody. Its velocity is zeroed while
 * timeScale is under 0.9 and restored at exactly 1, and a KilingBox destroys it.
 */
using UnityEngine;

public class DestryClone : MonoBehaviour 
{
	public float speed;
	public GameObject SE;
	public bool moving;
	public bool test;
	
	void Start () 
	{
		moving = true;
		SE = GameObject.Find("_Scripts").gameObject;
		GetComponent<Rigidbody>().velocity = transform.right * -speed;
	}
	
	void Update () 
	{
		if (Time.timeScale<0.9f && moving)
		{
			GetComponent<Rigidbody>().velocity = transform.right * 0;
			moving = false;
		}
		if (Time.timeScale == 1f)
		{
			MoveAgain();
		}
	}
	
	private void MoveAgain()
	{
		if (!moving)
		{
			GetComponent<Rigidbody>().velocity = transform.right * -speed;
			moving = true;
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag("KilingBox"))
		{
			Destroy(gameObject);
		}
		
		// Reaching a SpawnEnemy trigger switches enemy and bonus spawning on _Scripts back on.
		// This is skipped when test is set or when SpawnEnemy is preparing for a boss.
		if (other.CompareTag("SpawnEnemy") && !test && !SE.GetComponent<SpawnEnemy>().PrepareForBoss)
		{
			SE.GetComponent<SpawnEnemy>().CanSpawn = true;
			SE.GetComponent<BonusSpawn>().CanSpawn = true;
		}
	}
}
