/*
 * An enemy projectile aimed at the Plain-tagged object when it starts. It freezes under timeScale
 * 0.9, resumes at exactly 1 and is despawned by the same tags as EnemyBullet.
 */
using UnityEngine;

public class EnemyBulletSA : MonoBehaviour 
{
	public GameObject laserBlow;
	public  int BulletDamage = 1;
	public bool moving;
	public GameObject Target;
	public Vector3 dir;
	public float speed = 1;
	
	void Start () 
	{
		Target = GameObject.FindGameObjectWithTag("Plain");
		// The direction is fixed at spawn, so a target that moves afterwards is not followed.
		dir = Target.transform.position - transform.position;
		dir = dir.normalized;
		// AddForce in its default force mode is applied for only one physics step here, so the
		// launch speed depends on the body's mass and the fixed time step, not on speed alone.
		GetComponent<Rigidbody>().AddForce(dir * speed);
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
			// Resuming pushes along the original dir again, not toward the target's current
			// position.
			GetComponent<Rigidbody>().AddForce(dir * speed);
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
