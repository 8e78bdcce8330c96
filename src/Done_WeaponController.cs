/*
 * Fires the shot prefab from shotSpawn every fireRate seconds after the first delay, and plays the
 * attached audio with each shot.
 */
using UnityEngine;

public class Done_WeaponController : MonoBehaviour
{
	public GameObject shot;
	public Transform shotSpawn;
	public float fireRate;
	public float delay;

	void Start ()
	{
		InvokeRepeating ("Fire", delay, fireRate);
	}
	
	void Fire ()
	{
        Instantiate(shot, shotSpawn.position, shotSpawn.rotation);
        audio.Play();
	}
}
