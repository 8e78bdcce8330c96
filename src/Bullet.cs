/*
 * A player projectile handled through SmartPool. Its damage comes from PlayerPrefs and it moves
 * along transform.right at speed. Its velocity is zeroed while timeScale is under 0.9 and restored
 * at exactly 1. On a trigger hit with an enemy, station, meteor, boss shield or boss, it despawns,
 * spawns the NumLazerHit effect at its position and subtracts its damage from any known health
 * component on the hit collider. A KillPlin hit only despawns it.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	public float speed = 1;
	
	public float BulletDamage;
	public GameObject laserBlow;
	public bool secondBullet;
	public bool moving;
	
	public string NumPlainBullet;
	public string NumLazerHit;
	
	void Start () {
		// With NumPlainBullet "2" the key is "GunPower2". A missing key reads as 0, giving no
		// damage.
		BulletDamage = PlayerPrefs.GetFloat("GunPower" + NumPlainBullet);
		
		GetComponent<Rigidbody>().velocity = transform.right * speed;
		if (!secondBullet)
		{
			transform.Rotate (0f, 0f, 0f);
			moving = true;
		}
	}
	
	private void FixedUpdate()
	{
		// moving records that the velocity was zeroed, so MoveBullet restores it just once when
		// timeScale returns to 1. Between 0.9 and 1 neither branch changes anything.
		if (Time.timeScale<0.9f && moving)
		{
			GetComponent<Rigidbody>().velocity = transform.right * 0;
			moving = false;
		}
		if (Time.timeScale == 1f)
		{
			MoveBullet();
		}
	}
	
	private void MoveBullet ()
	{
		if(!moving)
		{
			GetComponent<Rigidbody>().velocity = transform.right * speed;
			moving =true;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Enemy"))
		{
			SmartPool.Despawn(gameObject);
			SmartPool.Spawn(NumLazerHit).transform.position = transform.position;
			// Hitting an Enemy with no SimpleEnemy component still consumes the bullet without
			// dealing damage.
			if (other.GetComponent<SimpleEnemy>() != null)
			{
				other.GetComponent<SimpleEnemy>().Lives -= BulletDamage;
			}
		}
		else if(other.gameObject.CompareTag("Station"))
		{
			SmartPool.Despawn(gameObject);
			SmartPool.Spawn(NumLazerHit).transform.position = transform.position;
			if (other.GetComponent<StationPart>() != null)
			{
				other.GetComponent<StationPart>().Lives -= BulletDamage;
			}
			if (other.GetComponent<StationMainPart>() != null)
			{
				other.GetComponent<StationMainPart>().Lives -= BulletDamage;
			}
		}
		else if (other.gameObject.CompareTag("Meteor"))
		{
			SmartPool.Despawn(gameObject);
			SmartPool.Spawn(NumLazerHit).transform.position = transform.position;
			other.GetComponent<Meteorit>().Lives -= BulletDamage;
		}
		else if (other.CompareTag("BossShield"))
		{
			SmartPool.Despawn(gameObject);
			SmartPool.Spawn(NumLazerHit).transform.position = transform.position;
		}
		else if (other.CompareTag("Boss"))
		{
			// Each boss health type is checked in turn, so a collider carrying several of them
			// takes the damage on each.
			SmartPool.Despawn(gameObject);
			SmartPool.Spawn(NumLazerHit).transform.position = transform.position;
			if (other.GetComponent<BossPart>() != null)
			{
				other.GetComponent<BossPart>().Live -= BulletDamage;
			}
			if (other.GetComponent<Boss3Part>() != null)
			{
				other.GetComponent<Boss3Part>().Live -= BulletDamage;
			}
			if (other.GetComponent<BossMeteorPart>() != null)
			{
				other.GetComponent<BossMeteorPart>().Lives -= BulletDamage;
			}
			
			if (other.GetComponent<BossTaran>() != null)
			{
				other.GetComponent<BossTaran>().Lives -= BulletDamage;
			}
			
			if (other.GetComponent<BossLazerPart>() != null)
			{
				other.GetComponent<BossLazerPart>().Lives -= BulletDamage;
			}
		}
		else if (other.gameObject.CompareTag("KillPlin")) 
		{
			// This despawns the bullet without a hit effect.
			SmartPool.Despawn(gameObject);
		}
	}
}
