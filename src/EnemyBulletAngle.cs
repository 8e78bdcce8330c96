/*
 * An enemy projectile fired at a fixed slope set by Angle. It freezes under timeScale 0.9, resumes
 * at exactly 1 and is despawned by the same tags as EnemyBullet.
 */
using UnityEngine;

public class EnemyBulletAngle : MonoBehaviour 
{
	public float speed = 1;
	public bool moving;
	public float Angle;
	public float Rotate;
	
	public GameObject laserBlow;
	public  int BulletDamage = 1;
	
	void Start () 
	{
		// The velocity is (-1, Angle, 0) scaled by speed and ignores the object's rotation. Angle
		// 0.5 with speed 4 gives (-4, 2, 0), which is faster than speed alone.
		GetComponent<Rigidbody>().velocity = new Vector3(-1, Angle, 0) * speed;
		// This rotation turns only the sprite and does not change the flight path.
		transform.Rotate (0f, 0f, Rotate);
		moving = true;
	}
	
	private void FixedUpdate()
	{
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
			// Resuming rebuilds the same sloped velocity, so the direction survives a pause.
			GetComponent<Rigidbody>().velocity = new Vector3(-1, Angle, 0) * speed;
			moving =true;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Plain"))
		{	
			Instantiate (laserBlow, transform.position, Quaternion.identity);
			SmartPool.Despawn(gameObject);
		}
		
		if(other.gameObject.CompareTag("Shield"))
		{
			Instantiate (laserBlow, transform.position, Quaternion.identity);
			SmartPool.Despawn(gameObject);
		}
		
		if (other.gameObject.CompareTag("KilingBox") || other.gameObject.CompareTag("MegaBlast") ) 
		{
			SmartPool.Despawn(gameObject);
		}
	}
}
