/*
 * Tracks the health of one boss1 part. PlayerBullet hits take 1 and MegaBlast hits take the stored
 * MegaBombPower. At zero the sprite turns red and boss1.BossParts drops once.
 */
using UnityEngine;

public class BossPart : MonoBehaviour 
{
	public float Live;
	public boss1 MainScr;
	
	private bool Destroied;
	private  int MegaBlastPower;
	
	void Start ()
	{
		MegaBlastPower = PlayerPrefs.GetInt("MegaBombPower");
	}
	
	void Update ()
	{
		if (!Destroied && Live <= 0f)
		{
			GetComponent<SpriteRenderer>().color = Color.red;
			MainScr.BossParts--;
			Destroied = true;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("PlayerBullet"))
		{
			Live -= 1;
		}
		
		if (other.CompareTag("MegaBlast"))
		{
			Live -= MegaBlastPower;
		}
	}
}
